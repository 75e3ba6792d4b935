/*
 * A WinForms example that binds a two-option unit-system selector and two grouped radio lists to
 * in-memory DataTables. The lengths and weights lists share one units table and each filters it by
 * its own GroupType. Clicking the selector passes its selected value, which is a display column
 * name, to both lists so they relabel their options. Picking a unit writes the list's caption,
 * value and both unit names into a label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Obmelor;

namespace Obmelor.Example
{
    public class UnitsForm : Form
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private HorizonalRadioList unitSystem;
        private GroupRadioList lengths;
        private GroupRadioList weights;
        private Label choice;

        public UnitsForm()
        {
            InitializeComponent();

            // The pair's value is the display column that the lists show.
            DataTable systems = new DataTable();
            systems.Columns.Add("Name");
            systems.Columns.Add("Column");
            systems.Rows.Add("SI", "SIDisplayName");
            systems.Rows.Add("Imperial", "ImperialDisplayName");
            // The default "SIDisplayName" matches the column the lists first show, so the selector
            // and the labels agree at start.
            unitSystem.SetDataSource(systems, "Name", "Column", "SIDisplayName");

            DataTable units = new DataTable();
            units.Columns.Add("GroupType");
            units.Columns.Add("Value");
            units.Columns.Add("SIDisplayName");
            units.Columns.Add("ImperialDisplayName");
            units.Columns.Add("IsEnabled", typeof(bool));
            units.Rows.Add("Length", "1", "Millimetre", "Inch", true);
            units.Rows.Add("Length", "2", "Metre", "Foot", true);
            units.Rows.Add("Length", "3", "Kilometre", "Mile", true);
            units.Rows.Add("Length", "4", "Micrometre", "Thou", false);
            units.Rows.Add("Weight", "1", "Gram", "Ounce", true);
            units.Rows.Add("Weight", "2", "Kilogram", "Pound", true);
            units.Rows.Add("Weight", "3", "Tonne", "Ton", true);
            // Per the tests, rows whose IsEnabled is false are left out, so Micrometre never
            // appears; "2" preselects Metre.
            lengths.setDataSource(units, "Length", "SIDisplayName", "Value", "2");
            weights.setDataSource(units, "Weight", "SIDisplayName", "Value", "2");
        }

        private void unitSystem_OnRadioButtonClick(object sender, EventArgs e)
        {
            // SelectedValue here is a column name from the systems table, not a unit value.
            lengths.ChangeDisplayName(unitSystem.SelectedValue);
            weights.ChangeDisplayName(unitSystem.SelectedValue);
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the list's inner box (the tests assert this), so Parent is the
            // GroupRadioList; the cast fails if this handler is wired to anything else.
            GroupRadioList list = (GroupRadioList)((Control)sender).Parent;
            choice.Text = list.Text + ": " + list.SelectedCalculationValue + ", " + list.SelectedSIText + " / " + list.SelectedImperialText;
        }

        protected override void Dispose(bool disposing)
        {
            // The three custom lists are built with this container, so disposing it disposes them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.unitSystem = new HorizonalRadioList(this.components);
            this.lengths = new GroupRadioList(this.components);
            this.weights = new GroupRadioList(this.components);
            this.choice = new Label();
            this.SuspendLayout();
            // 
            // unitSystem
            // 
            this.unitSystem.Location = new System.Drawing.Point(12, 12);
            this.unitSystem.Size = new System.Drawing.Size(360, 50);
            this.unitSystem.Text = "Units";
            this.unitSystem.OnRadioButtonClick += new System.EventHandler(this.unitSystem_OnRadioButtonClick);
            // 
            // lengths
            // 
            this.lengths.Location = new System.Drawing.Point(12, 70);
            this.lengths.Size = new System.Drawing.Size(360, 90);
            this.lengths.Text = "Length";
            this.lengths._SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // weights
            // 
            this.weights.Direction = RadioDirection.Horizontal;
            this.weights.Location = new System.Drawing.Point(12, 168);
            this.weights.Size = new System.Drawing.Size(360, 50);
            this.weights.Text = "Weight";
            this.weights._SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // choice
            // 
            this.choice.AutoSize = true;
            this.choice.Location = new System.Drawing.Point(12, 228);
            // 
            // UnitsForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.unitSystem);
            this.Controls.Add(this.lengths);
            this.Controls.Add(this.weights);
            this.Controls.Add(this.choice);
            this.Text = "Obmelor example";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new UnitsForm());
        }
    }
}
