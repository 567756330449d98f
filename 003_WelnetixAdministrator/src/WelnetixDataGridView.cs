/*
 * A DataGridView subclass set up as a full-row-select list whose selection is invisible by
 * default. Helper methods add typed columns, size the grid to its rows and switch on extra
 * behaviour: a hover highlight that reveals a per-row delete icon and a hidden checkbox, a header
 * checkbox that sets every row, three-click header sorting, drag reordering of rows and a shared
 * animated progress image. The Add... methods store columns in fields, and the mouse, paint and
 * sort overrides later read those fields. Hover state lives in _hilitRow and persistent highlights
 * in _hilitRows; clearing the hover leaves persistent highlights untouched.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Welnetix.Administrator.Properties;
using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
	[ToolboxItem(false)]
	internal class WelnetixDataGridView : DataGridView
	{
		/// <summary>
		/// When nonzero, column indexes at or above this value cannot become current; the cursor is
		/// sent to the start of the next row instead. Zero turns this off.
		/// </summary>
		private int _maximumColumn;
		/// <summary>
		/// The row now showing the hover colour, or null when no row is hovered.
		/// </summary>
		private DataGridViewRow _hilitRow;
		private DataGridViewTextBoxColumn _orderColumn;
		private DataGridViewCheckBoxColumn _choiceColumn;
		private DataGridViewColumn _merged1Column;
		private DataGridViewColumn _merged2Column;
		private CheckBox _cbChoice;
		/// <summary>
		/// Rows coloured by HighlightRow. Hover clearing skips these rows so their colours survive.
		/// </summary>
		private List<DataGridViewRow> _hilitRows;
		/// <summary>
		/// True only while the pointer is inside the grid and hover highlighting was on when it
		/// entered.
		/// </summary>
		private bool _inside;
		private bool _hilit;
		/// <summary>
		/// Caps the number of rows AdjustHeight sizes the grid for; zero means no cap.
		/// </summary>
		private int _maximumRow;
		/// <summary>
		/// The delete column shows only when the row count exceeds this value. With the default of
		/// 1, a single row hides it.
		/// </summary>
		private int _deleteRow;
		/// <summary>
		/// Row under the pointer at mouse down. Together with _dragBox it arms a drag; an Empty box
		/// means no drag is armed.
		/// </summary>
		private int _dragRowIndex;
		private Rectangle _dragBox;
		/// <summary>
		/// Next value written into the order column. It only increases, so order values stay unique
		/// for the grid's lifetime.
		/// </summary>
		private int _rowCounter;
		private string _mergedHeader;
		private bool _showChoiceColumn;
		private bool _disableCellMove;
		/// <summary>
		/// One image shared by every animated cell. _animateCount counts the cells using it, so the
		/// animation runs once for all of them.
		/// </summary>
		private Image _animateImage = Resources.progress;
		private int _animateCount;

		/// <summary>
		/// Raised once after a click on the header checkbox has been applied to all rows.
		/// </summary>
		public event EventHandler HeaderCheckedChanged;

		/// <summary>
		/// Raised for each choice cell whose value was toggled, by a cell click or by the header
		/// checkbox.
		/// </summary>
		public event DataGridViewCellEventHandler CheckedChanged;

		/// <summary>
		/// Drag reordering is active only while this event has a subscriber.
		/// </summary>
		public event EventHandler RowMoved;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaximumColumn
		{
			set
			{
				_maximumColumn = value;
			}
		}

		/// <summary>
		/// True makes selected cells look unselected by copying the normal colours. False changes
		/// nothing and does not restore the earlier selection colours.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HideSelection
		{
			set
			{
				if (value)
				{
					DefaultCellStyle.SelectionBackColor = DefaultCellStyle.BackColor;
					DefaultCellStyle.SelectionForeColor = DefaultCellStyle.ForeColor;
				}
			}
		}

		/// <summary>
		/// False stops OnMouseEnter from setting _inside, which turns off hover highlighting from
		/// the next time the pointer enters.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HilitSelection
		{
			set
			{
				_hilit = value;
			}
		}

		/// <summary>
		/// One-shot flag: the next Enter key commits the edit without moving the cursor, then the
		/// flag resets itself.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DisableCellMove
		{
			set
			{
				_disableCellMove = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaximumRow
		{
			set
			{
				_maximumRow = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<DataGridViewRow> HilitRows
		{
			get
			{
				return _hilitRows ?? (_hilitRows = new List<DataGridViewRow>());
			}
		}

		/// <summary>
		/// When false, unchecked choice cells are painted blank unless their row is hovered.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowChoiceColumn
		{
			set
			{
				_showChoiceColumn = value;
			}
		}

		/// <summary>
		/// Exposes the base class's protected DoubleBuffered as a public, write-only property.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoubleBuffered
		{
			set
			{
				base.DoubleBuffered = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CheckBox HeaderCheckBox
		{
			get
			{
				return _cbChoice;
			}
		}

		/// <summary>
		/// Counts only rows whose Visible flag is set, walking every row on each call.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VisibleRowCount
		{
			get
			{
				int num = 0;
				foreach (DataGridViewRow row in Rows) {
					if (row.Visible) {
						num++;
					}
				}
				return num;
			}
		}

		/// <summary>
		/// While true, value changes in date columns and in numeric columns that blank zeros are
		/// reformatted. While false, only newly added rows are formatted.
		/// </summary>
		protected bool ReplacingValues { get; set; }

		protected DataGridViewImageColumn DeleteColumn { get; set; }

		public WelnetixDataGridView()
		{
			// At design time the method stops after double buffering, so the designer shows a
			// plain grid.
			this.DoubleBuffered = true;
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) {
				return;
			}
			AllowDrop = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeColumns = false;
			AllowUserToResizeRows = false;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			CellBorderStyle = DataGridViewCellBorderStyle.None;
			EnableHeadersVisualStyles = false;
			MultiSelect = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			EditMode = DataGridViewEditMode.EditOnEnter;
			ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
			ColumnHeadersHeight = 0x17;
			ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			ColumnHeadersDefaultCellStyle.Font = new Font(ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
			RowHeadersVisible = false;
			RowTemplate.DefaultCellStyle.Padding = new Padding(3, 0, 5, 0);
			// Selection colours equal the normal colours, so the selection is invisible and the
			// hover highlight gives the visual feedback.
			DefaultCellStyle.SelectionBackColor = DefaultCellStyle.BackColor;
			DefaultCellStyle.SelectionForeColor = DefaultCellStyle.ForeColor;
			DefaultCellStyle.WrapMode = DataGridViewTriState.False;
			// An empty handler keeps DataGridView from showing its default error dialog when a
			// cell value fails to convert.
			DataError += delegate {
				return;
			};
			_hilit = true;
			_dragBox = Rectangle.Empty;
		}

		/// <summary>
		/// With a width of 0 the column keeps the grid's Fill auto-size; a nonzero width fixes it.
		/// The alignment applies to both the cells and the header.
		/// </summary>
		public DataGridViewTextBoxColumn AddColumn(string columnName, string headerText, int width = 0, DataGridViewContentAlignment alignment = DataGridViewContentAlignment.NotSet)
		{
			DataGridViewTextBoxColumn item = new DataGridViewTextBoxColumn();
			item.Name = columnName;
			item.HeaderText = headerText;
			item.SortMode = DataGridViewColumnSortMode.NotSortable;
			if (width != 0) {
				item.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				item.Width = width;
			}
			if (alignment != DataGridViewContentAlignment.NotSet) {
				item.DefaultCellStyle.Alignment = alignment;
				item.HeaderCell.Style.Alignment = alignment;
			}
			SetColumnHeaderColor(item);
			Columns.Add(item);
			return item;
		}

		/// <summary>
		/// DisplayStyle Nothing shows the dropdown button only while a cell is edited. The
		/// row-template height set here applies to rows added afterwards and feeds AdjustHeight. A
		/// null items array adds no entries.
		/// </summary>
		public DataGridViewComboBoxColumn AddComboBoxColumn(string columnName, string headerText, int width, object[] items)
		{
			DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
			dataGridViewComboBoxColumn.Name = columnName;
			dataGridViewComboBoxColumn.HeaderText = headerText;
			dataGridViewComboBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewComboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			dataGridViewComboBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			if (width != 0) {
				dataGridViewComboBoxColumn.Width = width;
			}
			if (items != null) {
				dataGridViewComboBoxColumn.Items.AddRange(items);
			}
			SetColumnHeaderColor(dataGridViewComboBoxColumn);
			Columns.Add(dataGridViewComboBoxColumn);
			RowTemplate.Height = 29;
			return dataGridViewComboBoxColumn;
		}

		public DataGridViewCheckBoxColumn AddCheckBoxColumn(string columnName, string headerText)
		{
			DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
			dataGridViewCheckBoxColumn.Name = columnName;
			dataGridViewCheckBoxColumn.HeaderText = headerText;
			dataGridViewCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCheckBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			SetColumnHeaderColor(dataGridViewCheckBoxColumn);
			Columns.Add(dataGridViewCheckBoxColumn);
			return dataGridViewCheckBoxColumn;
		}

		/// <summary>
		/// Setting NullValue to null makes empty cells draw nothing instead of the image column's
		/// default placeholder.
		/// </summary>
		public DataGridViewImageColumn AddImageColumn(string columnName, string headerText = "", Bitmap image = null)
		{
			DataGridViewImageColumn dataGridViewImageColumn = new DataGridViewImageColumn();
			dataGridViewImageColumn.Name = columnName;
			dataGridViewImageColumn.HeaderText = headerText;
			dataGridViewImageColumn.Width = 0x1a;
			dataGridViewImageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewImageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewImageColumn.Image = image;
			dataGridViewImageColumn.DefaultCellStyle.NullValue = null;
			SetColumnHeaderColor(dataGridViewImageColumn);
			Columns.Add(dataGridViewImageColumn);
			return dataGridViewImageColumn;
		}

		/// <summary>
		/// "N0" adds group separators and no decimals, but only to right-aligned columns without
		/// bwz. With bwz, an int value of 0 is blanked when rows are added and, while
		/// ReplacingValues is set, when the value changes. The handlers capture col and read its
		/// Index when they run.
		/// </summary>
		public DataGridViewTextBoxColumn AddNumericColumn(string columnName, string headerText, int width = 100, DataGridViewContentAlignment alignment = DataGridViewContentAlignment.MiddleRight, bool bwz = false)
		{
			// Each call adds new handlers to grid-wide events, so every numeric column with bwz
			// keeps its own pair.
			DataGridViewTextBoxColumn col = AddColumn(columnName, headerText, width, alignment);
			if (alignment == DataGridViewContentAlignment.MiddleRight && !bwz) {
				col.DefaultCellStyle.Format = "N0";
			}
			col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			col.SortMode = DataGridViewColumnSortMode.NotSortable;
			col.ReadOnly = true;
			SetColumnHeaderColor(col);
			if (bwz) {
				RowsAdded += delegate(object s, DataGridViewRowsAddedEventArgs a) {
					for (int i = 0; i < a.RowCount; i++) {
						FormatCellNumericBwz(col.Index, a.RowIndex + i);
					}
					return;
				};
				CellValueChanged += delegate(object s, DataGridViewCellEventArgs a) {
					if (ReplacingValues && a.ColumnIndex == col.Index) {
						FormatCellNumericBwz(col.Index, a.RowIndex);
					}
					return;
				};
			}
			return col;
		}

		/// <summary>
		/// Dates are rewritten through FormatDate as rows are added, and on later edits only while
		/// ReplacingValues is set.
		/// </summary>
		public DataGridViewTextBoxColumn AddDateColumn(string columnName, string headerText, bool utc)
		{
			DataGridViewTextBoxColumn col = AddColumn(columnName, headerText, 130, DataGridViewContentAlignment.NotSet);
			RowsAdded += delegate(object s, DataGridViewRowsAddedEventArgs a) {
				for (int i = 0; i < a.RowCount; i++) {
					FormatCellDate(col.Index, a.RowIndex + i, utc);
				}
				return;
			};
			CellValueChanged += delegate(object s, DataGridViewCellEventArgs a) {
				if (ReplacingValues && a.ColumnIndex == col.Index) {
					FormatCellDate(col.Index, a.RowIndex, utc);
				}
				return;
			};
			return col;
		}

		public DataGridViewLinkColumn AddLinkColumn(string columnName, string headerText, int width = 0)
		{
			DataGridViewLinkColumn dataGridViewLinkColumn = new DataGridViewLinkColumn();
			dataGridViewLinkColumn.Name = columnName;
			dataGridViewLinkColumn.HeaderText = headerText;
			if (width == 0) {
				dataGridViewLinkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			} else {
				dataGridViewLinkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dataGridViewLinkColumn.Width = width;
			}
			dataGridViewLinkColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewLinkColumn.TrackVisitedState = false;
			SetColumnHeaderColor(dataGridViewLinkColumn);
			Columns.Add(dataGridViewLinkColumn);
			return dataGridViewLinkColumn;
		}

		/// <summary>
		/// The column has no image. Hilit places the delete icon only in the hovered row, and
		/// AdjustDeleteColumn controls its visibility.
		/// </summary>
		public DataGridViewColumn AddDeleteColumn(int deleteRow = 1)
		{
			_deleteRow = deleteRow;
			return DeleteColumn = AddImageColumn("Delete", "", null);
		}

		/// <summary>
		/// A hidden, programmatically sorted column. OnRowsAdded numbers it from _rowCounter, so
		/// sorting on it ascending gives insertion order.
		/// </summary>
		public DataGridViewColumn AddOrderColumn()
		{
			_orderColumn = AddColumn(null, null, 0, DataGridViewContentAlignment.NotSet);
			_orderColumn.Visible = false;
			_orderColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			return _orderColumn;
		}

		/// <summary>
		/// Adds a checkbox column plus a header CheckBox hosted as a child control, which OnResize
		/// centres over the header. A second call adds another column, while the existing header
		/// checkbox is reused and follows the newest column through _choiceColumn.
		/// </summary>
		public DataGridViewColumn AddChoiceColumn()
		{
			_choiceColumn = AddCheckBoxColumn(null, null);
			if (_cbChoice == null) {
				_cbChoice = new CheckBox();
				_cbChoice.Size = new Size(0x10, 0x10);
				_cbChoice.BackColor = Color.Transparent;
				_cbChoice.Padding = new Padding(0);
				_cbChoice.Margin = new Padding(0);
				_cbChoice.Text = "";
				_cbChoice.Click += delegate {
					SuspendLayout();
					foreach (DataGridViewRow row in Rows) {
						row.Cells[_choiceColumn.Index].Value = _cbChoice.Checked;
						if (CheckedChanged != null) {
							CheckedChanged(this, new DataGridViewCellEventArgs(_choiceColumn.Index, row.Index));
						}
					}
					if (HeaderCheckedChanged != null) {
						HeaderCheckedChanged(this, EventArgs.Empty);
					}
					ResumeLayout();
				};
				Controls.Add(_cbChoice);
			}
			return _choiceColumn;
		}

		/// <summary>
		/// Only one merged pair is kept at a time; OnPaint draws it. A null header text reuses the
		/// anchor column's header.
		/// </summary>
		public void MergeColumnHeader(DataGridViewColumn anchor, DataGridViewColumn col, string headerText = null)
		{
			_merged1Column = anchor;
			_merged2Column = col;
			_mergedHeader = ((headerText == null) ? anchor.HeaderText : headerText);
		}

		public void ResetMergeColumns()
		{
			_merged1Column = (_merged2Column = null);
			_mergedHeader = null;
		}

		/// <summary>
		/// Example: 5 visible rows, row height 22, a border, headers 23 high gives 5*22+2+23 = 135.
		/// With _maximumRow at 3 it gives 3*22+2+23 = 91, and the rest scroll. With no rows and
		/// minCount 0 the grid is hidden.
		/// </summary>
		public void AdjustHeight(int minCount = 0)
		{
			if (Rows.Count == 0 && minCount == 0) {
				Visible = false;
				return;
			}
			Visible = true;
			int num = Math.Max(minCount, VisibleRowCount);
			if (_maximumRow != 0 && num > _maximumRow) {
				num = _maximumRow;
			}
			Height = num * RowTemplate.Height + ((BorderStyle == BorderStyle.None) ? 0 : 2) + (ColumnHeadersVisible ? ColumnHeadersHeight : Margin.Vertical);
			AdjustDeleteColumn();
		}

		/// <summary>
		/// Scrollbar width is reserved whether or not a scrollbar is shown.
		/// </summary>
		public void AdjustWidth()
		{
			int num = 0;
			foreach (DataGridViewColumn column in Columns) {
				if (column.Visible) {
					num += column.Width;
				}
			}
			Width = num + SystemInformation.VerticalScrollBarWidth;
		}

		/// <summary>
		/// A null parent skips the layout changes and adjusts only the height.
		/// </summary>
		public void AdjustSize(TableLayoutPanel parent)
		{
			TableLayoutPanelCellPosition pos = default(TableLayoutPanelCellPosition);
			if (parent != null) {
				pos = parent.GetCellPosition(this);
			}
			AdjustSize(parent, pos);
		}

		/// <summary>
		/// The grid's layout row first takes 100% and the following row zero, so the grid gets all
		/// the available height. If every visible row then fits on screen, the grid row switches to
		/// AutoSize and the following row takes the spare space. The parent needs a RowStyle at
		/// pos.Row + 1.
		/// </summary>
		public void AdjustSize(TableLayoutPanel parent, TableLayoutPanelCellPosition pos)
		{
			if (parent != null) {
				parent.RowStyles[pos.Row + 1].SizeType = SizeType.Absolute;
				parent.RowStyles[pos.Row + 1].Height = 0f;
				parent.RowStyles[pos.Row].SizeType = SizeType.Percent;
				parent.RowStyles[pos.Row].Height = 100f;
			}
			AdjustHeight(0);
			if (parent != null && DisplayedRowCount(false) == VisibleRowCount) {
				parent.RowStyles[pos.Row].SizeType = SizeType.AutoSize;
				parent.RowStyles[pos.Row].Height = 0f;
				parent.RowStyles[pos.Row + 1].SizeType = SizeType.Percent;
				parent.RowStyles[pos.Row + 1].Height = 100f;
			}
		}

		public void AdjustDeleteColumn()
		{
			if (DeleteColumn != null) {
				DeleteColumn.Visible = (Rows.Count > _deleteRow);
			}
		}

		public bool IsDeleteColumn(int colIndex)
		{
			return DeleteColumn != null && DeleteColumn.Index == colIndex;
		}

		/// <summary>
		/// Does nothing unless a cell is being edited. Clearing and then restoring CurrentCell
		/// makes the grid leave and re-enter the cell after the commit. If the commit throws, the
		/// same cell is made current and selected again.
		/// </summary>
		public void EndEdit()
		{
			if (!IsCurrentCellInEditMode) {
				return;
			}
			DataGridViewCell currentCell = CurrentCell;
			try {
				base.EndEdit();
				CurrentCell = null;
				CurrentCell = currentCell;
			}
			catch (Exception) {
				CurrentCell = currentCell;
				CurrentCell.Selected = true;
			}
		}

		public void ResetOrder()
		{
			if (_orderColumn != null) {
				Sort(_orderColumn, ListSortDirection.Ascending);
			}
		}

		/// <summary>
		/// Calls must be paired per cell. Example: two cells started gives a count of 2; stopping
		/// one gives 1 and the animation keeps running; stopping the second ends it.
		/// </summary>
		public void AnimateImage(DataGridViewCell cell, bool start)
		{
			if (start) {
				cell.Value = _animateImage;
				if (_animateCount == 0) {
					ImageAnimator.Animate(_animateImage, new EventHandler(OnFrameChanged));
				}
				_animateCount++;
				return;
			}
			cell.Value = null;
			_animateCount--;
			if (_animateCount == 0) {
				ImageAnimator.StopAnimate(_animateImage, new EventHandler(OnFrameChanged));
			}
		}

		/// <summary>
		/// Stops the shared animation whatever the count is, but leaves the image in any cells that
		/// still hold it.
		/// </summary>
		public void ClearAnimation()
		{
			if (_animateCount != 0) {
				ImageAnimator.StopAnimate(_animateImage, new EventHandler(OnFrameChanged));
				_animateCount = 0;
			}
		}

		/// <summary>
		/// A row above the view is scrolled to the top. Otherwise the loop counts visible rows from
		/// the first displayed row down to the target. Example: first displayed row 10, 5 rows fit.
		/// Target 13 uses up 3 and leaves 2, so there is no scroll. Target 16 drives the count to
		/// -1, and 16 becomes the top row.
		/// </summary>
		public void ScrollRowIntoView(DataGridViewRow row)
		{
			if (FirstDisplayedScrollingRowIndex > row.Index) {
				FirstDisplayedScrollingRowIndex = row.Index;
				return;
			}
			int num = DisplayedRowCount(false);
			if (num == 0) {
				return;
			}
			for (int i = FirstDisplayedScrollingRowIndex; i < Rows.Count; i++) {
				if (Rows[i].Visible) {
					if (Rows[i].Index == row.Index) {
						break;
					}
					num--;
				}
			}
			if (num <= 0) {
				FirstDisplayedScrollingRowIndex = row.Index;
			}
		}

		/// <summary>
		/// The same colour is used for normal and selected states, so the highlight shows either
		/// way. The list lets hover clearing skip this row. A row added twice appears twice.
		/// </summary>
		public void HighlightRow(DataGridViewRow row)
		{
			row.DefaultCellStyle.SelectionBackColor = (row.DefaultCellStyle.BackColor = SystemColors.Highlight);
			row.DefaultCellStyle.SelectionForeColor = (row.DefaultCellStyle.ForeColor = SystemColors.HighlightText);
			if (_hilitRows == null) {
				_hilitRows = new List<DataGridViewRow>();
			}
			_hilitRows.Add(row);
		}

		public void ClearHighlightRows()
		{
			if (_hilitRows != null) {
				foreach (DataGridViewRow hilitRow in _hilitRows) {
					// Color.Empty makes the row fall back to inherited styles.
					hilitRow.DefaultCellStyle.SelectionBackColor = (hilitRow.DefaultCellStyle.BackColor = Color.Empty);
					hilitRow.DefaultCellStyle.SelectionForeColor = (hilitRow.DefaultCellStyle.ForeColor = Color.Empty);
				}
				_hilitRows.Clear();
			}
		}

		/// <summary>
		/// The header box is checked only when every row's choice cell is true, and a grid with no
		/// rows counts as all checked. Returns false when there is no choice column.
		/// </summary>
		public bool UpdateChoiceHeaderUI()
		{
			if (_cbChoice == null) {
				return false;
			}
			bool @checked = true;
			foreach (DataGridViewRow row in Rows) {
				if (!(bool)row.Cells[_choiceColumn.Index].Value) {
					@checked = false;
					break;
				}
			}
			_cbChoice.Checked = @checked;
			return @checked;
		}

		/// <summary>
		/// Unlike a click on the header checkbox, this raises no CheckedChanged or
		/// HeaderCheckedChanged events.
		/// </summary>
		public void SelectAll(bool selected)
		{
			foreach (DataGridViewRow row in Rows) {
				row.Cells[_choiceColumn.Index].Value = selected;
			}
			_cbChoice.Checked = selected;
		}

		/// <summary>
		/// Commits any edit, then moves to the first visible column of the next row, wrapping from
		/// the last row back to row 0.
		/// </summary>
		public void SelectNextRow()
		{
			int num = CurrentCell.RowIndex + 1;
			if (num >= Rows.Count) {
				num = 0;
			}
			EndEdit();
			int num2 = 0;
			while (!Columns[num2].Visible) {
				num2++;
			}
			CurrentCell = this[num2, num];
		}

		public static void SetColumnHeaderColor(DataGridViewColumn col)
		{
			col.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
			col.HeaderCell.Style.ForeColor = Welnetix.OmniSearch.Windows.OmniSearch.PanelForeColor;
			col.HeaderCell.Style.BackColor = Welnetix.OmniSearch.Windows.OmniSearch.PanelBackColor;
		}

		/// <summary>
		/// Rows past the end give 0, and a null cell value also converts to 0.
		/// </summary>
		public int GetIntegerCellValue(int column, int row)
		{
			if (row >= RowCount) {
				return 0;
			}
			return Convert.ToInt32(this[column, row].Value);
		}

		/// <summary>
		/// Rows past the end give an empty string, as does a null cell value.
		/// </summary>
		public string GetStringCellValue(int column, int row)
		{
			if (row >= RowCount) {
				return String.Empty;
			}
			return Convert.ToString(this[column, row].Value);
		}

		/// <summary>
		/// Paints over the two header cells after the base paint. The rectangle is inset 1 pixel to
		/// keep the borders. Example: anchor at X 100, width 80, second column width 60 gives X 101
		/// and width 138. It covers the second header only when that column sits just right of the
		/// anchor. Nothing is drawn if either column is hidden.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_merged1Column != null) {
				if (!_merged1Column.Visible || !_merged2Column.Visible) {
					return;
				}
				Rectangle cellDisplayRectangle = GetCellDisplayRectangle(_merged1Column.Index, -1, true);
				Rectangle cellDisplayRectangle2 = GetCellDisplayRectangle(_merged2Column.Index, -1, true);
				cellDisplayRectangle.X++;
				cellDisplayRectangle.Width += cellDisplayRectangle2.Width - 2;
				cellDisplayRectangle.Y++;
				cellDisplayRectangle.Height -= 2;
				using (SolidBrush brush = new SolidBrush(_merged1Column.HeaderCell.Style.BackColor)) {
					e.Graphics.FillRectangle(brush, cellDisplayRectangle);
				}
				using (SolidBrush brush2 = new SolidBrush(_merged1Column.HeaderCell.Style.ForeColor)) {
					StringFormat format = new StringFormat {
						LineAlignment = StringAlignment.Center,
						Alignment = StringAlignment.Near
					};
					// Indents the text 3 pixels from the left edge.
					cellDisplayRectangle.X += 3;
					cellDisplayRectangle.Width -= 3;
					e.Graphics.DrawString(_mergedHeader, ColumnHeadersDefaultCellStyle.Font, brush2, cellDisplayRectangle, format);
					format.Dispose();
				}
			}
		}

		/// <summary>
		/// Clears the first column's tooltip on each new row. Rows that already carry an order
		/// value keep it; the others get the next counter value.
		/// </summary>
		protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
		{
			base.OnRowsAdded(e);
			for (int i = 0; i < e.RowCount; i++) {
				this[0, e.RowIndex + i].ToolTipText = "";
			}
			if (_orderColumn != null) {
				for (int j = 0; j < e.RowCount; j++) {
					if (this[_orderColumn.Index, e.RowIndex + j].Value == null) {
						this[_orderColumn.Index, e.RowIndex + j].Value = _rowCounter++;
					}
				}
			}
		}

		/// <summary>
		/// The header checkbox moves only on resize; the extra 1 pixel nudges it toward the cell's
		/// visual centre.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (_cbChoice != null) {
				Rectangle cellDisplayRectangle = GetCellDisplayRectangle(_choiceColumn.Index, -1, true);
				if (!cellDisplayRectangle.IsEmpty) {
					_cbChoice.Location = new Point(cellDisplayRectangle.Location.X + (cellDisplayRectangle.Width - _cbChoice.Width) / 2 + 1, cellDisplayRectangle.Location.Y + (cellDisplayRectangle.Height - _cbChoice.Height) / 2 + 1);
				}
			}
		}

		/// <summary>
		/// The toggle is done here, then CheckedChanged is raised and the header box is synced.
		/// Header clicks (row -1) are ignored.
		/// </summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			if (_choiceColumn != null && e.ColumnIndex == _choiceColumn.Index && e.RowIndex >= 0) {
				DataGridViewCell dataGridViewCell = this[e.ColumnIndex, e.RowIndex];
				dataGridViewCell.Value = !(bool)dataGridViewCell.Value;
				if (CheckedChanged != null) {
					CheckedChanged(this, e);
				}
				UpdateChoiceHeaderUI();
			}
			base.OnCellContentClick(e);
		}

		/// <summary>
		/// When hidden-choice mode is on, an unchecked cell is painted as background and border
		/// only unless Hilit has set its Tag to true, so the box appears only when checked or
		/// hovered. The Tag starts as false the first time the cell is painted.
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (_choiceColumn != null && !_showChoiceColumn && e.ColumnIndex == _choiceColumn.Index && e.RowIndex != -1) {
				DataGridViewCell dataGridViewCell = this[e.ColumnIndex, e.RowIndex];
				if (dataGridViewCell.Tag == null) {
					dataGridViewCell.Tag = false;
				}
				if (!(bool)dataGridViewCell.Value && !(bool)dataGridViewCell.Tag) {
					e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
					e.Handled = true;
				}
			}
		}

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			// Automatic sorting becomes Programmatic, so header clicks sort only through
			// OnColumnHeaderMouseClick.
			if (e.Column.SortMode == DataGridViewColumnSortMode.Automatic) {
				e.Column.SortMode = DataGridViewColumnSortMode.Programmatic;
			}
			base.OnColumnAdded(e);
		}

		/// <summary>
		/// Clicking a sortable header cycles it through ascending, then descending, then the
		/// original order. The order column is created on the first sort and numbered in the
		/// current row order. Clicking a different column clears the old glyph and starts at
		/// ascending.
		/// </summary>
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseClick(e);
			if (Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) {
				return;
			}
			if (_orderColumn == null) {
				AddOrderColumn();
				for (int i = 0; i < Rows.Count; i++) {
					Rows[i].Cells[_orderColumn.Index].Value = _rowCounter++;
				}
			}
			DataGridViewColumn dataGridViewColumn = SortedColumn;
			ListSortDirection ascending = ListSortDirection.Ascending;
			if (dataGridViewColumn == null || dataGridViewColumn != Columns[e.ColumnIndex]) {
				if (dataGridViewColumn != null) {
					dataGridViewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
				}
				dataGridViewColumn = Columns[e.ColumnIndex];
			} else if (SortOrder == SortOrder.Ascending) {
				ascending = ListSortDirection.Descending;
			} else {
				dataGridViewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
				// A third click on the same header sorts by the order column. Sorting on it
				// ascending restores insertion order.
				dataGridViewColumn = _orderColumn;
			}
			Sort(dataGridViewColumn, ascending);
			dataGridViewColumn.HeaderCell.SortGlyphDirection = ((ascending != ListSortDirection.Ascending) ? SortOrder.Descending : SortOrder.Ascending);
		}

		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
		{
			// Example: with _maximumColumn 3, moving to column 3 or beyond on row 4 lands on the
			// first visible column of row 5; from the last row it wraps to row 0. The delete
			// column is exempt.
			if (_maximumColumn != 0 && columnIndex >= _maximumColumn && columnIndex != DeleteColumn.Index) {
				columnIndex = 0;
				while (!Columns[columnIndex].Visible) {
					columnIndex++;
				}
				rowIndex++;
				if (rowIndex >= Rows.Count) {
					rowIndex = 0;
				}
			}
			return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
		}

		protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
		{
			// Applies the same redirection as SetCurrentCellAddressCore, but always to column 0
			// without checking visibility.
			if (_maximumColumn != 0 && columnIndex >= _maximumColumn && columnIndex != DeleteColumn.Index) {
				columnIndex = 0;
				rowIndex++;
				if (rowIndex >= Rows.Count) {
					rowIndex = 0;
				}
			}
			base.SetSelectedCellCore(columnIndex, rowIndex, selected);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press on the header or on empty space gives row -1 and disarms the drag.
			base.OnMouseDown(e);
			if (RowMoved != null) {
				_dragRowIndex = HitTest(e.X, e.Y).RowIndex;
				if (_dragRowIndex != -1) {
					Size dragSize = SystemInformation.DragSize;
					_dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
					return;
				}
				_dragBox = Rectangle.Empty;
			}
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			// Only drags of a row that started in this grid are accepted. _dragBox is cleared
			// after a successful move.
			if (_dragBox == Rectangle.Empty || !drgevent.Data.GetDataPresent(typeof(DataGridViewRow))) {
				drgevent.Effect = DragDropEffects.None;
				return;
			}
			drgevent.Effect = DragDropEffects.Move;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (_hilit) {
				_inside = true;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving the grid removes the hover highlight.
			base.OnMouseLeave(e);
			if (_inside) {
				_inside = false;
				Hilit();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_inside) {
				// The hover follows the row under the pointer; a hit outside any row (-1) clears
				// it.
				Hilit(HitTest(e.X, e.Y).RowIndex);
			}
			// A drag starts once the left button is held and the pointer leaves the drag-size box;
			// the row object itself is the drag data.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && _dragBox != Rectangle.Empty && !_dragBox.Contains(e.X, e.Y)) {
				DoDragDrop(Rows[_dragRowIndex], DragDropEffects.Move);
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			if (RowMoved != null) {
				// Drop coordinates arrive in screen space and are converted before the hit test.
				Point point = PointToClient(new Point(drgevent.X, drgevent.Y));
				int rowIndex = HitTest(point.X, point.Y).RowIndex;
				if (drgevent.Effect == DragDropEffects.Move) {
					// The dropped row is removed from its old index and inserted at the target. A
					// drop outside any row (-1) leaves the rows as they are.
					if (_dragRowIndex != rowIndex && rowIndex != -1) {
						// Example: dragging row 2 onto row 5 removes index 2, then inserts at 5,
						// so the rows that were 3 to 5 shift up one place.
						DataGridViewRow item = drgevent.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
						Rows.RemoveAt(_dragRowIndex);
						Rows.Insert(rowIndex, item);
						RowMoved(this, EventArgs.Empty);
					}
					_dragBox = Rectangle.Empty;
				}
			}
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			// Editors always get a window-coloured background, whatever colour hover left on the
			// row.
			e.CellStyle.BackColor = SystemColors.Window;
			base.OnEditingControlShowing(e);
		}

		/// <summary>
		/// Enter commits the edit and moves one column right. Past the last column it goes to the
		/// first visible column of the next row, wrapping to row 0. Returning true keeps the key
		/// from reaching the form.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Return && CurrentCell != null) {
				int rowIndex = CurrentCell.RowIndex;
				int num = CurrentCell.ColumnIndex + 1;
				if (num >= Columns.Count) {
					num = 0;
					while (!Columns[num].Visible) {
						num++;
					}
					rowIndex++;
					if (rowIndex >= Rows.Count) {
						rowIndex = 0;
					}
				}
				EndEdit();
				if (!_disableCellMove) {
					CurrentCell = this[num, rowIndex];
				} else {
					_disableCellMove = false;
				}
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// Runs only when the selection colour is visible. The hover is then cleared so its
			// colour does not mask the newly selected row.
			if (_hilitRow != null && DefaultCellStyle.SelectionForeColor == SystemColors.HighlightText) {
				Hilit();
			}
		}

		/// <summary>
		/// Only DateTime and string values are rewritten; null and any other type stay as they are.
		/// </summary>
		private void FormatCellDate(int columnIndex, int rowIndex, bool utc)
		{
			object value = this[columnIndex, rowIndex].Value;
			if (value != null) {
				if (value.GetType() == typeof(DateTime)) {
					this[columnIndex, rowIndex].Value = WelnetixStaticClass.FormatDate((DateTime)value, true, utc);
					return;
				}
				if (value.GetType() == typeof(string)) {
					this[columnIndex, rowIndex].Value = WelnetixStaticClass.FormatDate((string)value, true, utc);
				}
			}
		}

		/// <summary>
		/// Only a boxed int of 0 is blanked; other numeric types or the string "0" stay as they
		/// are.
		/// </summary>
		private void FormatCellNumericBwz(int columnIndex, int rowIndex)
		{
			object value = this[columnIndex, rowIndex].Value;
			if (value != null && value.GetType() == typeof(int) && (int)value == 0) {
				this[columnIndex, rowIndex].Value = null;
			}
		}

		/// <summary>
		/// Advances the frame and repaints the whole grid while any cell is animating.
		/// </summary>
		private void OnFrameChanged(object o, EventArgs e)
		{
			if (_animateCount != 0) {
				ImageAnimator.UpdateFrames();
				Invalidate();
			}
		}

		/// <summary>
		/// Removes the hover: clears the delete icon, hides the choice box again, and restores
		/// colours unless the row is persistently highlighted. If the row's index now lies past the
		/// last row, only the reference is dropped.
		/// </summary>
		private void Hilit()
		{
			if (_hilitRow != null) {
				if (DeleteColumn != null) {
					_hilitRow.Cells[DeleteColumn.Index].Value = null;
				}
				if (_choiceColumn != null) {
					_hilitRow.Cells[_choiceColumn.Index].Tag = false;
				}
				if (_hilitRow.Index > RowCount - 1) {
					_hilitRow = null;
					return;
				}
				if (_hilitRows == null || !_hilitRows.Contains(_hilitRow)) {
					_hilitRow.DefaultCellStyle.BackColor = Color.Empty;
					_hilitRow.DefaultCellStyle.SelectionBackColor = Color.Empty;
				}
				_hilitRow = null;
			}
		}

		/// <summary>
		/// A negative index just clears the hover, and the same row again changes nothing. A new
		/// row gets the Control colour, the delete icon and a visible choice box. This is skipped
		/// for a row that is selected while selection is visible, and for a persistently
		/// highlighted row; the previous hover is still cleared.
		/// </summary>
		private void Hilit(int rowIndex)
		{
			if (rowIndex < 0) {
				Hilit();
				return;
			}
			if (_hilitRow == null || _hilitRow.Index != rowIndex) {
				Hilit();
				DataGridViewRow dataGridViewRow = Rows[rowIndex];
				if (DefaultCellStyle.SelectionForeColor != SystemColors.HighlightText || !dataGridViewRow.Selected) {
					if (_hilitRows == null || !_hilitRows.Contains(dataGridViewRow)) {
						_hilitRow = dataGridViewRow;
						_hilitRow.DefaultCellStyle.BackColor = SystemColors.Control;
						_hilitRow.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
						if (DeleteColumn != null) {
							_hilitRow.Cells[DeleteColumn.Index].Value = Resources.delete;
						}
						if (_choiceColumn != null) {
							_hilitRow.Cells[_choiceColumn.Index].Tag = true;
						}
					}
				}
			}
		}
	}
}
