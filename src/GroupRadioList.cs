/*
 * Provides WinForms radio-choice controls bound to a DataTable. GroupRadioList is a GroupBox
 * hosting a RadioListBox, an owner-drawn ListBox that paints each row as a radio glyph followed by
 * text. GroupRadioList first copies the caller's table, keeps only the rows of one GroupType that
 * are not disabled, and then binds the inner list to that copy. It relays the list's selection
 * change as its own event. HorizonalRadioList is a GroupBox holding two RadioButtons side by side,
 * and it tracks the chosen row by its index into the table it was given. Both controls find the
 * selected row by its position, and both recompute their layout on every resize from the font and
 * the ListBoxTop/ListBoxLeft offsets.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Obmelor 
{

	/// <summary>
	/// GroupBox whose caption sits above an inner RadioListBox. Data, selection and display-name
	/// changes are all passed through to that inner list.
	/// </summary>
	public class GroupRadioList : System.Windows.Forms.GroupBox
	{
        #region before: event - click
        /// <summary>
        /// Raised after the inner list's selection changes. The sender is the inner RadioListBox,
        /// not this group box.
        /// </summary>
        public event System.EventHandler _SelectedIndexChanged;

        public delegate void SelectedIndexChangedEventHandler(object sender, EventArgs e);
        #endregion

		private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// Created in InitializeComponent, so it is null until that call has run.
        /// </summary>
        private RadioListBox innerListBox;

        /// <summary>
        /// Vertical gap added below the caption's font height. It is read only by _Layout, so a new
        /// value takes effect at the next resize.
        /// </summary>
        private int _ListBoxTop = 2;
        [System.ComponentModel.DefaultValue(2)]
        public int ListBoxTop
        {
            get { return _ListBoxTop; }
            set { _ListBoxTop = value; }
        }

        /// <summary>
        /// Only narrows the inner list's width. The list's left edge comes from the font size
        /// instead.
        /// </summary>
        private int _ListBoxLeft = 2;
        [System.ComponentModel.DefaultValue(2)]
        public int ListBoxLeft
        {
            get { return _ListBoxLeft; }
            set { _ListBoxLeft = value; }
        }

        /// <summary>
        /// Maps directly onto the inner list's MultiColumn flag: single column is Vertical,
        /// multi-column is Horizontal.
        /// </summary>
        [System.ComponentModel.DefaultValue(RadioDirection.Vertical)]
        public RadioDirection Direction
        {
            get{
                if(!innerListBox.MultiColumn)
                {
                    return RadioDirection.Vertical;
                }
                else
                {
                    return RadioDirection.Horizontal;
                }
            }
            set
            {
                innerListBox.MultiColumn=value==RadioDirection.Horizontal;
            }
        }

        public object SelectedValue
        {
            // Matched against the ValueMember column chosen in setDataSource.
            get{return innerListBox.SelectedValue;}
            set
            {
                innerListBox.SelectedValue=value;
            }
        }

        /// <summary>
        /// Reads the "Value" column of the selected row and returns it as a string.
        /// </summary>
        public object SelectedCalculationValue
        {
            get
            {
                // Stays null when nothing is selected or the bound table has no "Value" column,
                // because the exception from either case is swallowed.
                object myCalcValue = null;
                try
                {
                    myCalcValue = GetSelectedDataRow()["Value"].ToString();
                }
                catch (Exception)
                {
                    // ignore it
                }
                return myCalcValue;
            }
            // Writing goes through the list's ValueMember, not the "Value" column read by the
            // getter. The two only agree when ValueMember is "Value".
            set { innerListBox.SelectedValue = value; }
        }

        public string SelectedSIText
        {
            get
            {
                // Reads the "SIDisplayName" column of the selected row. Unlike
                // SelectedCalculationValue, this does not catch the exception thrown when no row
                // is selected.
                return GetSelectedDataRow()["SIDisplayName"].ToString();
            }
        }

        public string SelectedImperialText
        {
            get
            {
                return GetSelectedDataRow()["ImperialDisplayName"].ToString();
            }
        }

        public DataRow GetSelectedDataRow()
        {
            // The row is found by the inner list's SelectedIndex, so it is null when nothing is
            // selected.
            return innerListBox.GetSelectedDataRow();
        }

        public void setDataSource(DataTable dataSrc, string DisplayMemberName,string ValueMemberName,string DefaultValue)
        {
            // Uses the "General" group, the same group used when GroupType is empty.
            setDataSource(dataSrc, "General", DisplayMemberName, ValueMemberName, DefaultValue);
        }

        /// <summary>
        /// Binds a filtered copy of dataSrc. When the table has a GroupType column, only rows of
        /// the requested group are kept, sorted by Value ascending. Rows whose IsEnabled is false
        /// are then dropped. The caller's table is never modified. Errors are shown in a warning
        /// box rather than thrown.
        /// </summary>
        public void setDataSource(DataTable dataSrc, string GroupType, string DisplayMemberName, string ValueMemberName, string DefaultValue)
        {
            try
            {
                DataTable mySliceOfDataSrc = new DataTable();
                
                string myCurrentGroupType = "General";
                if (!String.IsNullOrEmpty(GroupType)) { myCurrentGroupType = GroupType; }


                if (dataSrc != null)
                {
                    if (!dataSrc.Columns.Contains("GroupType"))
                    {
                        // Without a GroupType column, every row is kept in its original order.
                        mySliceOfDataSrc = dataSrc.Copy();
                    }
                    else
                    {
                        // Single quotes are doubled so the group name stays one string literal in
                        // the filter. For example, O'Brien becomes 'O''Brien'. The second argument
                        // sorts the kept rows by the Value column.
                        DataRow[] myRows = dataSrc.Select("GroupType = '" + myCurrentGroupType.Replace("'", "''") + "'", "Value ASC");

                        if (myRows == null)
                        {
                            mySliceOfDataSrc = dataSrc.Copy();
                        }
                        else
                        {
                            // Clone copies only the schema, so the matching rows are imported one
                            // by one. If no row matches, the list binds to an empty table.
                            mySliceOfDataSrc = dataSrc.Clone();
                            foreach (DataRow myRow in myRows)
                            {
                                mySliceOfDataSrc.ImportRow(myRow);
                            }
                        }
                    }
                    // Marks all rows in the copy as Unchanged before any are removed.
                    mySliceOfDataSrc.AcceptChanges();

                    if (mySliceOfDataSrc.Columns.Contains("IsEnabled"))
                    {
                        // Walks backwards so that removing a row does not shift the rows still to
                        // be checked.
                        for (int i = mySliceOfDataSrc.Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow myRow = mySliceOfDataSrc.Rows[i];
                            // Covers both a boolean column holding false and a text column holding
                            // "false" in any letter case. Any other value, including DBNull, keeps
                            // the row.
                            if (myRow["IsEnabled"].Equals(false) || myRow["IsEnabled"].ToString().ToLowerInvariant().Equals("false"))
                            {
                                mySliceOfDataSrc.Rows.Remove(myRow);
                            }
                        }
                    }
                    mySliceOfDataSrc.AcceptChanges();

                }
                // When dataSrc is null, the still-empty new table is bound instead.
                innerListBox.SetDataSource(mySliceOfDataSrc, DisplayMemberName, ValueMemberName, DefaultValue);
            }
            catch (Exception e)
            {
                MessageBox.Show(
                    "An error ocurred in method: " + MethodBase.GetCurrentMethod().Name + "()\n\n" +
                    e.Source + " - " + e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void ChangeDisplayName(string DisplayMemberName)
        {
            innerListBox.ChangeDisplayName(DisplayMemberName);
        }

		#region Constructor without IContainer reference
		public GroupRadioList()
		{
			// Must run before _Layout and the event wiring, since it creates innerListBox.
			InitializeComponent();

            _Layout();

            // Chains the list's standard SelectedIndexChanged to this control's relay method.
            innerListBox.SelectedIndexChanged += this.SelectedIndexChanged;
            
			this.Controls.Add(innerListBox);
		}
		#endregion
		#region Constructor with IContainer reference
		public GroupRadioList(System.ComponentModel.IContainer container)
		{
			// Registers this control with the container, which then disposes it together with the
			// container.
			container.Add(this);

			InitializeComponent();

            _Layout();

            innerListBox.SelectedIndexChanged += this.SelectedIndexChanged;
            
			this.Controls.Add(innerListBox);
		}

		#endregion

		// override OnResize
		protected override void OnResize(System.EventArgs eventargs)
		{
            _Layout();
            base.OnResize(eventargs);
		}

        /// <summary>
        /// Places the inner list below the caption. Transparency is turned off in the designer and
        /// on at run time. For example, with a font of height 13 and size 8.25 in a 200×100 box and
        /// ListBoxTop 2, the list sits at top 15, left 8, with size 190×87.
        /// </summary>
        private void _Layout()
        {
            if (this.DesignMode)
            {
                innerListBox.Transparent = false;
            }
            else
            {
                innerListBox.Transparent = true;
            }
            innerListBox.Top = this.Font.Height + ListBoxTop;
            innerListBox.Left = (Int32)this.Font.Size;
            innerListBox.Size = new Size(this.Width - (Int32)this.Font.Size - ListBoxLeft, this.Height - this.Font.Height);
        }

        /// <summary>
        /// Re-raises the inner list's selection change to subscribers of _SelectedIndexChanged.
        /// </summary>
        public void SelectedIndexChanged(object sender, EventArgs eventargs)
        {
            if (_SelectedIndexChanged != null) _SelectedIndexChanged(innerListBox, eventargs);
        }

		#region IContainer dispose
		protected override void Dispose(bool disposing)
		{
			// disposing
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.innerListBox = new RadioListBox();
            
			this.SuspendLayout();
			// 
			// innerListBox
			// 
            this.innerListBox.BackColor = System.Drawing.SystemColors.Window;
            this.innerListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.innerListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.innerListBox.FormattingEnabled = true;
            this.innerListBox.ItemHeight = 18;
            this.innerListBox.Location = new System.Drawing.Point(0, 0);
            this.innerListBox.Name = "innerListBox";
            this.innerListBox.Size = new System.Drawing.Size(120, 90);
            this.innerListBox.TabIndex = 0;
            this.innerListBox.Transparent = true;
			// 
			// this
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.ResumeLayout(false);
		}
		#endregion
	}
    
    
    
    /// <summary>
    /// GroupBox with two RadioButtons placed in one row. The left button takes Percentage of the
    /// usable width. The selection is kept as a row index, 0 or 1, into the bound table.
    /// </summary>
    public class HorizonalRadioList : System.Windows.Forms.GroupBox
    {
        #region event
        public event System.EventHandler OnRadioButtonClick;
        private DataTable _DataSource;
        private String _DisplayMember;
        private String _ValueMemberName;

        private RadioButton innerRadioButton1;
        private RadioButton innerRadioButton2;

        public void SetDataSource(DataTable dataSrc, string DisplayMemberName, string ValueMemberName, string DefaultValue)
        {
            // Exactly two rows are accepted, because there are only two buttons. Rows 0 and 1
            // are read below.
            if (dataSrc.Rows.Count != 2)
            {
                throw (new System.IndexOutOfRangeException("Only Support 2 radio button!!"));
            }
            _DataSource = dataSrc;
            _DisplayMember = DisplayMemberName;
            _ValueMemberName = ValueMemberName;

            innerRadioButton1.Text = _DataSource.Rows[0][DisplayMemberName].ToString();
            innerRadioButton2.Text = _DataSource.Rows[1][DisplayMemberName].ToString();

            // An empty default leaves the current check state and _SelectedIndex as they are.
            if (!String.IsNullOrEmpty(DefaultValue))
            {
                SelectedValue = DefaultValue;
            }
        }

        /// <summary>
        /// Share of the width, in percent, given to the left button. It is kept between 10 and 90
        /// so that neither button collapses.
        /// </summary>
        private Int32 _Percentage = 50;

        [System.ComponentModel.DefaultValue(50)]
        public Int32 Percentage  // Left part percentage
        {
            get { return _Percentage; }
            set
            {
                // For example, 95 is stored as 90 and 5 is stored as 10. Like the offsets, a new
                // value is applied only at the next resize.
                if (value > 90)
                {
                    _Percentage = 90;
                }
                else if (value < 10)
                {
                    _Percentage = 10;
                }
                else
                {
                    _Percentage = value;
                }
            }
        }

        /// <summary>
        /// -1 means no selection. Otherwise it is the row position and also the Tag of the matching
        /// button.
        /// </summary>
        private Int32 _SelectedIndex = -1;
        public string SelectedValue
        {
            set
            {
                // The index counts up through the rows until a match is found. If nothing matches
                // it ends at -1. Values are compared as strings. The button of the found row is
                // checked and the other is not; with no match, neither is.
                _SelectedIndex = -1;
                if (_DataSource != null)
                {
                    bool bFinded = false;
                    foreach (DataRow oRow in _DataSource.Rows)
                    {
                        _SelectedIndex++;
                        if (oRow[_ValueMemberName].ToString() == value)
                        {
                            bFinded = true;
                            break;
                        }
                    }
                    if (!bFinded)
                    {
                        _SelectedIndex = -1;
                    }
                }
                innerRadioButton1.Checked = _SelectedIndex == 0;
                innerRadioButton2.Checked = _SelectedIndex == 1;
            }
            get
            {
                // Returns the ValueMember column of the selected row as a string, or null when
                // nothing is selected.
                if (_SelectedIndex >= 0)
                {
                    return _DataSource.Rows[_SelectedIndex][_ValueMemberName].ToString();
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion
        #region properties
        private Int32 _ListBoxTop = 1;
        [System.ComponentModel.DefaultValue(1)]
        public int ListBoxTop
        {
            get { return _ListBoxTop; }
            set { _ListBoxTop = value; }
        }

        private Int32 _ListBoxLeft = 4;
        [System.ComponentModel.DefaultValue(4)]
        public int ListBoxLeft
        {
            get { return _ListBoxLeft; }
            set { _ListBoxLeft = value; }
        }

        #endregion


        private System.ComponentModel.IContainer components=null;

        #region Constructor without IContainer reference
        public HorizonalRadioList()
        {
            InitializeComponent();

            // default properties
            _Layout();

            this.Controls.Add(innerRadioButton1);
            this.Controls.Add(innerRadioButton2);
        }
        #endregion
        #region Constructor with IContainer reference
        public HorizonalRadioList(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            // default properties
            _Layout();

            this.Controls.Add(innerRadioButton1);
            this.Controls.Add(innerRadioButton2);
        }

        #endregion

        /// <summary>
        /// Tags 0 and 1 tie each button to its row index. The sizes use integer arithmetic. For
        /// example, take Width 200, Font.Size 8.25 (truncated to 8), ListBoxLeft 4 and Percentage
        /// 50. The left button is (200-8-4-1)*50/100 = 93 wide, at left 4, so its right edge is at
        /// 97. The right button starts at 97+8/2 = 101 and is 200-4-97-1 = 98 wide.
        /// </summary>
        private void _Layout()
        {
            innerRadioButton1.Tag = 0;
            innerRadioButton1.Top = this.Font.Height + ListBoxTop;
            innerRadioButton1.Left = ListBoxLeft;
            innerRadioButton1.AutoSize = false;
            innerRadioButton1.Size = new Size((this.Width - (Int32)this.Font.Size - ListBoxLeft - 1) * _Percentage / 100,
                this.Height - this.Font.Height - ListBoxTop - 2);

            innerRadioButton2.Tag = 1;
            innerRadioButton2.Top = innerRadioButton1.Top;
            innerRadioButton2.Left = innerRadioButton1.Right + (Int32)this.Font.Size / 2;
            innerRadioButton2.AutoSize = false;
            innerRadioButton2.Size = new Size(this.Width - (Int32)this.Font.Size / 2 - innerRadioButton1.Right - 1,
                innerRadioButton1.Height);
        }
        // override OnResize
        protected override void OnResize(EventArgs eventargs)
        {
            _Layout();
            base.OnResize(eventargs);
        }

        private void innerRadioButton_OnRadioButtonClick(object sender, EventArgs e)
        {
            // Takes the row index from the clicked button's Tag, then forwards the click with that
            // button as sender.
            _SelectedIndex = (Int32)((RadioButton)sender).Tag;
            if (OnRadioButtonClick != null) OnRadioButtonClick(sender, e);
        }

        public DataRow GetSelectedDataRow()
        {
            // Returns the row by index into the stored table, or null when there is no selection
            // or no table.
            if (_SelectedIndex >= 0 && _DataSource != null)
            {
                return _DataSource.Rows[_SelectedIndex];
            }
            else
            {
                return null;
            }
        }


        #region IContainer dispose
        protected override void Dispose(bool disposing)
        {
            // disposing
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.innerRadioButton1 = new System.Windows.Forms.RadioButton();
            this.innerRadioButton2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // innerRadioButton
            // 
            this.innerRadioButton1.AutoSize = true;
            this.innerRadioButton1.Location = new System.Drawing.Point(0, 0);
            this.innerRadioButton1.Name = "innerRadioButton1";
            this.innerRadioButton1.Size = new System.Drawing.Size(104, 24);
            this.innerRadioButton1.TabIndex = 0;
            this.innerRadioButton1.TabStop = true;
            this.innerRadioButton1.Text = "SI";
            this.innerRadioButton1.UseVisualStyleBackColor = true;
            this.innerRadioButton1.Click += new System.EventHandler(this.innerRadioButton_OnRadioButtonClick);

            this.innerRadioButton2.AutoSize = true;
            this.innerRadioButton2.Location = new System.Drawing.Point(0, 0);
            this.innerRadioButton2.Name = "innerRadioButton2";
            this.innerRadioButton2.Size = new System.Drawing.Size(104, 24);
            this.innerRadioButton2.TabIndex = 0;
            this.innerRadioButton2.TabStop = true;
            this.innerRadioButton2.Text = "Imperial";
            this.innerRadioButton2.UseVisualStyleBackColor = true;
            this.innerRadioButton2.Click += new System.EventHandler(this.innerRadioButton_OnRadioButtonClick);

            //
            // this
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
    /// <summary>
    /// ListBox that draws each item as a radio glyph plus text. Its selected row is looked up by
    /// position in the bound DataTable, so that table's row order must match the order of the list
    /// items.
    /// </summary>
    public class RadioListBox : ListBox
    {
        #region delegate functions

        #region before: event - click
        public event System.EventHandler _SelectedIndexChanged;
        #endregion
        #endregion // region delegate functions

        private StringFormat Align;

        private System.ComponentModel.IContainer components=null;


        private GroupRadioList groupRadioList1;



        private DataTable _DataSource;
        #region transparent property
        [System.ComponentModel.DefaultValue(true)]
        public bool Transparent
        {
            // Every write sets BackColor to the system Control colour. IsTransparent only decides
            // how OnDrawItem paints unselected items.
            get { return IsTransparent; }
            set
            {
                IsTransparent = value;
                this.BackColor = SystemColors.Control;
            }
        }

        private bool IsTransparent = false;


        #endregion
        // region public
        public void SetDataSource(DataTable dataSrc, string DisplayMemberName, string ValueMemberName, string DefaultValue)
        {
            // The table is kept so that GetSelectedDataRow and RemoveItemValueFromDataSource can
            // reach rows by position.
            _DataSource = dataSrc;
            this.DisplayMember = DisplayMemberName;
            this.ValueMember = ValueMemberName;
            this.DataSource = dataSrc;
            // Binding may select an item by itself, so with no default value the selection is
            // cleared to -1.
            if (String.IsNullOrEmpty(DefaultValue))
            {
                this.SelectedIndex = -1;
            }
            else
            {
                this.SelectedValue = DefaultValue;
            }

            // In multi-column mode the list becomes a single 25-pixel row, and the width is split
            // evenly. For example, a width of 300 with 3 rows gives a column width of 100.
            if (MultiColumn && dataSrc.Rows.Count > 1)
            {
                this.Height = 25;
                this.ColumnWidth = this.Width / dataSrc.Rows.Count;
            }
        }

        /// <summary>
        /// Removes every bound row whose ValueMember value, as a string, equals the requested
        /// value. Failures are shown in a warning box rather than thrown.
        /// </summary>
        public void RemoveItemValueFromDataSource(string myRequestedValue)
        {
            try
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    object myItem = Items[i];
                    // The matching row leaves the bound table, and with it the list, so the same
                    // index is read again.
                    if (FilterItemOnProperty(myItem, this.ValueMember).ToString() == myRequestedValue)
                    {
                        _DataSource.Rows.Remove(((DataRowView)myItem).Row);
                        i--;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(
                            "An error ocurred in method: " + MethodBase.GetCurrentMethod().Name + "()\n\n" +
                            e.Source + " - " + e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void ChangeDisplayName(string DisplayMemberName)
        {
            // The index is saved and restored so the same position stays selected after the
            // display column changes.
            int OldItem = this.SelectedIndex;
            this.DisplayMember = DisplayMemberName;
            this.SelectedIndex = OldItem;
        }

        public DataRow GetSelectedDataRow()
        {
            // The list index is used directly as a row position in the stored table.
            if (this.SelectedIndex >= 0 && _DataSource != null)
            {
                return _DataSource.Rows[this.SelectedIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fill used for unselected items while IsTransparent is set. It matches the Control
        /// BackColor that Transparent applies.
        /// </summary>
        private Brush TransparentBrush = SystemBrushes.Control;

		#region Constructor
		/// <summary>
		/// Owner drawing is required, because OnDrawItem paints the radio glyphs.
		/// </summary>
		public RadioListBox()
		{
			this.DrawMode=DrawMode.OwnerDrawFixed;

            if (this.DesignMode)
            {
                this.Transparent = false;
            }
            else
            {
                this.Transparent = true;
            }

			// Centres the item text vertically within each item's bounds.
			Align=new StringFormat(StringFormat.GenericDefault);
			Align.LineAlignment=StringAlignment.Center;
		}
        #endregion

		#region OnDrawItem
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
            // Returns when there is no item to paint, such as an index of -1 for an empty list or
            // an index left over after rows were removed.
            if (e.Index < 0)
            {
                return;
            }

            if (e.Index > Items.Count - 1)
            {
                return;
            }

			int GlyphSize=e.Font.Height;

            // This compares the whole state. Selected combined with another flag, such as Focus,
            // therefore takes the DrawBackground branch.
            if (IsTransparent && e.State != DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(TransparentBrush, e.Bounds);
            }
            else
            {
                e.DrawBackground();
            }

			Brush tb;

            // Selected items get a checked glyph. A disabled or grayed state further below
            // switches the glyph to its disabled variant.
            bool fSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            System.Windows.Forms.VisualStyles.RadioButtonState rbState =
                fSelected ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : 
                System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal;
			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
			{
				tb=SystemBrushes.GrayText;
				rbState=fSelected ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled :
                    System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled;
			}
            else if ((e.State & DrawItemState.Grayed) == DrawItemState.Grayed)
            {
                tb = SystemBrushes.GrayText;
                rbState = fSelected ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled :
                    System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled;
            }
			else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && !Transparent)
			{
				tb=SystemBrushes.HighlightText;
			}
			else	
			{
				// A non-system fore colour gets a new SolidBrush for each item drawn.
				tb=this.ForeColor.IsSystemColor ? SystemBrushes.FromSystemColor(this.ForeColor) : new SolidBrush(this.ForeColor);
			}

            Rectangle rect = e.Bounds;
            rect.Width = GlyphSize;
			// The glyph is as tall as the font and is drawn at the item's top-left corner.
			RadioButtonRenderer.DrawRadioButton(e.Graphics, rect.Location, rbState);

            // The text starts 2 pixels to the right of the glyph and fills the rest of the item.
            rect = new Rectangle(e.Bounds.X + GlyphSize + 2, e.Bounds.Y, e.Bounds.Width - GlyphSize - 2, e.Bounds.Height);
            if (!String.IsNullOrEmpty(this.DisplayMember))
            {
                // With a DisplayMember set, each item is expected to be a DataRowView, which is
                // what binding to a DataTable produces.
                e.Graphics.DrawString(((DataRowView)Items[e.Index])[this.DisplayMember].ToString(), e.Font, tb, rect, Align);
            }
			else
			{
                e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, tb, rect, Align);
			}

			e.DrawFocusRectangle();
		}
        #endregion // OnDrawItem


        #region Transparent event handling
        // When parent changed
        protected override void OnParentChanged(EventArgs e)
		{
			// Reapplying the flag resets BackColor to Control after a parent change.
			Transparent=IsTransparent;
		}

		// When parent's backcolor property is changed
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			Transparent=IsTransparent;
		}

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The base call raises the standard SelectedIndexChanged, which GroupRadioList listens
            // to. The custom event follows it.
            base.OnSelectedIndexChanged(e);

            if (_SelectedIndexChanged != null) _SelectedIndexChanged(this, e);
        }
        #endregion


		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.groupRadioList1 = new GroupRadioList(this.components);
            this.SuspendLayout();
            // 
            // groupRadioList1
            // 
            this.groupRadioList1.BackColor = System.Drawing.SystemColors.Window;
            this.groupRadioList1.ListBoxLeft = 2;
            this.groupRadioList1.ListBoxTop = 2;
            this.groupRadioList1.Location = new System.Drawing.Point(0, 0);
            this.groupRadioList1.Name = "groupRadioList1";
            this.groupRadioList1.SelectedCalculationValue = null;
            this.groupRadioList1.SelectedValue = null;
            this.groupRadioList1.Size = new System.Drawing.Size(200, 100);
            this.groupRadioList1.TabIndex = 0;
            this.groupRadioList1.TabStop = false;
            this.groupRadioList1.Text = "groupRadioList1";
            this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Vertical shows one column of items. Horizontal turns on the inner list's multi-column mode.
	/// </summary>
	public enum RadioDirection
	{
		Vertical,
		Horizontal
	}

}
