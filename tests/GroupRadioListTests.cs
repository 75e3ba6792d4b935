/*
 * xUnit tests for GroupRadioList, RadioListBox and HorizonalRadioList, each placing the control on
 * a Form before binding. A shared table helper supplies two groups and an IsEnabled column of a
 * chosen type. The tests read the inner RadioListBox to check which rows show, their order and the
 * selection. The HorizonalRadioList tests cover binding exactly two rows, state at click time and
 * clamping of Percentage.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obmelor;
using Xunit;

// WinForms under Mono is one UI, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obmelor.Tests
{
    public class GroupRadioListTests
    {
        // Rows of two groups, out of Value order, with one disabled row in "Length".
        private static DataTable Units(Type isEnabledType, object disabled)
        {
            DataTable table = new DataTable();
            table.Columns.Add("GroupType");
            table.Columns.Add("Value");
            table.Columns.Add("SIDisplayName");
            table.Columns.Add("ImperialDisplayName");
            table.Columns.Add("IsEnabled", isEnabledType);
            // DBNull in IsEnabled still shows the row, since "3" and "2" appear in every grouped
            // result.
            table.Rows.Add("Length", "3", "km", "mile", DBNull.Value);
            // This row's IsEnabled decides whether "1" is shown.
            table.Rows.Add("Length", "1", "mm", "inch", disabled);
            table.Rows.Add("Length", "2", "m", "foot", DBNull.Value);
            // A second group, picked out only by the overload that takes no group argument.
            table.Rows.Add("General", "9", "kg", "pound", DBNull.Value);
            return table;
        }

        private static GroupRadioList OnForm(Form form)
        {
            GroupRadioList list = new GroupRadioList { Size = new System.Drawing.Size(300, 120) };
            form.Controls.Add(list);
            return list;
        }

        private static RadioListBox Inner(GroupRadioList list)
        {
            // Assumes the inner RadioListBox is the first child control.
            return (RadioListBox)list.Controls[0];
        }

        private static string[] Values(ListBox box)
        {
            // Reads each item's ValueMember column as text, in display order.
            return box.Items.Cast<DataRowView>().Select(r => r[box.ValueMember].ToString()).ToArray();
        }

        [Fact]
        public void BindOptions()
        {
            using (Form form = new Form())
            {
                GroupRadioList list = OnForm(form);

                list.setDataSource(Units(typeof(bool), false), "Length", "SIDisplayName", "Value", "3");
                // "1" is dropped as disabled, and "2" comes before "3" although the table has them
                // the other way round, so grouped options are ordered by Value.
                Assert.Equal(new[] { "2", "3" }, Values(Inner(list)));
                Assert.Equal("3", list.SelectedValue);

                // Options are painted in the list's fore colour, which need not be a system colour.
                list.ForeColor = System.Drawing.Color.DarkBlue;
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(list.Width, list.Height))
                {
                    // Only checks that painting with a non-system colour does not throw.
                    Inner(list).DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, list.Width, list.Height));
                }

                // A string "False" disables the row just as a bool false does, and an empty
                // default leaves nothing selected (index -1).
                list.setDataSource(Units(typeof(string), "False"), "Length", "SIDisplayName", "Value", "");
                Assert.Equal(new[] { "2", "3" }, Values(Inner(list)));
                Assert.Equal(-1, Inner(list).SelectedIndex);

                // Without a group argument only the "General" row, "9", is shown.
                list.setDataSource(Units(typeof(bool), true), "SIDisplayName", "Value", "9");
                Assert.Equal(new[] { "9" }, Values(Inner(list)));

                DataTable noGroups = Units(typeof(bool), true);
                noGroups.Columns.Remove("GroupType");
                // With no GroupType column every row shows in table order ("3", "1", "2", "9"),
                // unsorted, unlike the grouped calls.
                list.setDataSource(noGroups, "Length", "SIDisplayName", "Value", "");
                Assert.Equal(new[] { "3", "1", "2", "9" }, Values(Inner(list)));

                // Binding null clears the items rather than throwing.
                list.setDataSource(null, "Length", "SIDisplayName", "Value", "");
                Assert.Empty(Inner(list).Items);
            }
        }

        [Fact]
        public void PickAndReadTheChoice()
        {
            using (Form form = new Form())
            {
                GroupRadioList list = OnForm(form);
                list.setDataSource(Units(typeof(bool), true), "Length", "SIDisplayName", "Value", "");
                // With no selection the calculation value is null.
                Assert.Null(list.SelectedCalculationValue);

                object sender = null;
                list._SelectedIndexChanged += (s, e) => sender = s;
                // Setting SelectedValue raises _SelectedIndexChanged with the inner box as sender,
                // which is what the example's handler relies on.
                list.SelectedValue = "2";

                Assert.Same(Inner(list), sender);
                Assert.Equal("2", list.SelectedValue);
                Assert.Equal("2", list.SelectedCalculationValue);
                Assert.Equal("m", list.SelectedSIText);
                Assert.Equal("foot", list.SelectedImperialText);
                // The selected row exposes the raw "Value" column.
                Assert.Equal("2", list.GetSelectedDataRow()["Value"]);
            }
        }

        [Fact]
        public void RelabelKeepsTheChoice()
        {
            using (Form form = new Form())
            {
                GroupRadioList list = OnForm(form);
                list.setDataSource(Units(typeof(bool), true), "Length", "SIDisplayName", "Value", "2");

                // Relabelling swaps the display column but keeps the Value ordering and the
                // current selection.
                list.ChangeDisplayName("ImperialDisplayName");

                RadioListBox inner = Inner(list);
                Assert.Equal(new[] { "inch", "foot", "mile" }, inner.Items.Cast<object>().Select(inner.GetItemText).ToArray());
                Assert.Equal("2", list.SelectedValue);
            }
        }

        [Fact]
        public void HorizontalPutsOptionsInOneRow()
        {
            using (Form form = new Form())
            {
                GroupRadioList list = OnForm(form);
                // A new list defaults to Vertical.
                Assert.Equal(RadioDirection.Vertical, list.Direction);

                list.Direction = RadioDirection.Horizontal;
                list.setDataSource(Units(typeof(bool), true), "Length", "SIDisplayName", "Value", "");

                Assert.Equal(RadioDirection.Horizontal, list.Direction);
                // In horizontal mode each option gets an equal share of the inner width; the three
                // enabled rows each take a third.
                Assert.Equal(Inner(list).Width / 3, Inner(list).ColumnWidth);
            }
        }

        [Fact]
        public void RemoveItemValueFromDataSource()
        {
            using (Form form = new Form())
            {
                DataTable table = new DataTable();
                table.Columns.Add("Name");
                table.Columns.Add("Code");
                table.Rows.Add("One", "1");
                table.Rows.Add("Two", "2");
                table.Rows.Add("Three", "3");
                RadioListBox box = new RadioListBox();
                form.Controls.Add(box);
                box.SetDataSource(table, "Name", "Code", "");

                // Removes the row whose Code is "2", so the later index 1 maps to "3".
                box.RemoveItemValueFromDataSource("2");
                Assert.Equal(new[] { "1", "3" }, Values(box));
                box.SelectedIndex = 1;
                Assert.Equal("3", box.GetSelectedDataRow()["Code"]);

                // An unknown value leaves the items unchanged and does not throw.
                box.RemoveItemValueFromDataSource("7");
                Assert.Equal(new[] { "1", "3" }, Values(box));
            }
        }
    }

    public class HorizonalRadioListTests
    {
        private static DataTable Systems()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Code");
            table.Rows.Add("SI", "si");
            table.Rows.Add("Imperial", "imp");
            return table;
        }

        [Fact]
        public void BindShowsAndChecksTheDefault()
        {
            using (Form form = new Form())
            {
                HorizonalRadioList pair = new HorizonalRadioList();
                form.Controls.Add(pair);
                pair.SetDataSource(Systems(), "Name", "Code", "imp");

                // The first two child controls are the radio buttons, in row order.
                RadioButton first = (RadioButton)pair.Controls[0], second = (RadioButton)pair.Controls[1];
                Assert.Equal(new[] { "SI", "Imperial" }, new[] { first.Text, second.Text });
                Assert.Equal("imp", pair.SelectedValue);
                Assert.True(second.Checked);
                Assert.False(first.Checked);

                pair.SelectedValue = "si";
                Assert.True(first.Checked);
                Assert.False(second.Checked);

                DataTable three = Systems();
                three.Rows.Add("Other", "x");
                // The pair holds exactly two options, so a third row throws
                // IndexOutOfRangeException.
                Assert.Throws<IndexOutOfRangeException>(() => pair.SetDataSource(three, "Name", "Code", ""));
            }
        }

        [Fact]
        public void ClickSelectsTheRowBeforeTheEvent()
        {
            using (Form form = new Form())
            {
                HorizonalRadioList pair = new HorizonalRadioList();
                form.Controls.Add(pair);
                pair.SetDataSource(Systems(), "Name", "Code", "");

                string seen = null;
                // The handler reads state during the event, proving SelectedValue and the row are
                // updated before it is raised.
                pair.OnRadioButtonClick += (s, e) => seen = pair.SelectedValue + "/" + pair.GetSelectedDataRow()["Name"];
                ((RadioButton)pair.Controls[1]).PerformClick();

                Assert.Equal("imp/Imperial", seen);
            }
        }

        [Fact]
        public void PercentageIsHeldWithinRangeAndSizesTheLeftButton()
        {
            using (Form form = new Form())
            {
                HorizonalRadioList pair = new HorizonalRadioList();
                form.Controls.Add(pair);
                pair.Percentage = 5;
                // Values below 10 are raised to 10.
                Assert.Equal(10, pair.Percentage);
                pair.Percentage = 95;
                // Values above 90 are lowered to 90.
                Assert.Equal(90, pair.Percentage);

                pair.Width = 300;
                // Inner width is the control width minus the truncated font size, ListBoxLeft and
                // 1; for example, with font size 8 and ListBoxLeft 0 it is 291, and the left
                // button gets 291 * 90 / 100 = 261.
                int inner = 300 - (int)pair.Font.Size - pair.ListBoxLeft - 1;
                Assert.Equal(inner * 90 / 100, pair.Controls[0].Width);
            }
        }
    }
}
