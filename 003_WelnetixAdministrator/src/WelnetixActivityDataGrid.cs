/*
 * A grid whose tree column shows each row as standalone, parent or child: the node type sits in
 * that column's cell Tag, and only parent rows carry a plus or minus image in the cell Value.
 * OnRowsAdded turns an int in column 0 into that Tag, and InsertRow, AddRow and ReplaceValues keep
 * the full value array in the row Tag so GetRowData can return values beyond the column count.
 * Clicking a parent's image runs ExpandRows over the child rows right below it. Clicking the
 * header image runs ExpandAllRows over every row. Expansion state is read back by comparing image
 * references with WelnetixResources.plus and minus, and RowExpanded is raised after the grid has
 * changed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Welnetix.Administrator {
    /* Features overview
     * 
     *      ActivityDataGrid
     *      This data grid has one column preconfigured for tree display.
     *      
     *      Tree Column
     *          The tree display makes use of three tree nodes, standalone, parent, and child. Different 
     *          icons are displayed accordingly.
     *          
     *      Standalone 
     *          A standalone tree node is visually independent of all other nodes, does not contain 
     *          child nodes, and does not display lines connecting it to any other nodes.
     *          
     *      Parent, Child
     *          A parent tree node can contain unlimited child nodes. A parent node cannot be a child also.
     *          Similarly, child nodes cannot have children of their own, only a single parent node. 
     *          
     *      Expanding and Collapsing nodes
     *          ActivityDataGrid automatically handles displaying the correct image icons: minus when the
     *          node is expanded (and can be collapsed), and plus when the node is collapse (and can be expanded.)
     *          
     *          When the tree image itself (header) is clicked, all nodes are either expanded or collapsed 
     *          accordingly to match the tree image.
     * 
     * */

    [ToolboxItem(false)] // This exists for internal Welnetix use only!
    internal class WelnetixActivityDataGrid : WelnetixDataGridView {

        /// <summary>
        /// Row is left null when the header image toggles every row; Expanded is the new state, not
        /// the state before the click.
        /// </summary>
        internal class RowExpandedEventArgs : EventArgs {
            public DataGridViewRow Row { get; set; }
            public bool Expanded { get; set; }
        }

        #region Constants
        /// <summary>
        /// These values are stored in the tree cell's Tag; a row with no Tag converts to 0 and so
        /// counts as standalone.
        /// </summary>
        public const int DATAGRID_NODE_STANDALONE = 0;
        public const int DATAGRID_NODE_PARENT = 1;
        public const int DATAGRID_NODE_CHILD = 2;
        #endregion

        /// <summary>
        /// The expand and collapse handling runs only when this event has at least one subscriber;
        /// with none, clicks on tree images change nothing.
        /// </summary>
        public event EventHandler<RowExpandedEventArgs> RowExpanded;

        DataGridViewImageColumn TreeColumn { get; set; }
        PictureBox TreeImage { get; set; }

        #region Load/Init Methods
        public WelnetixActivityDataGrid() {
            // In the designer TreeColumn and TreeImage stay null, which is why OnResize and
            // OnColumnHeaderMouseClick check TreeImage before using it.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            TreeColumn = AddImageColumn("Tree", "", null);
            // The picture box lies over the tree column's header cell (placed by OnResize) and
            // shows the combined state: plus while any row is hidden, minus once all are shown.
            TreeImage = new PictureBox();
            TreeImage.Image = WelnetixResources.plus;
            TreeImage.Size = new Size(16, 16);
            TreeImage.BackColor = Color.Transparent;
            TreeImage.Padding = new Padding(0);
            TreeImage.Margin = new Padding(0);
            // Clicking the image itself does the same as clicking the header cell under it.
            TreeImage.Click += (s, a) => TreeClicked();
            Controls.Add(TreeImage);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Will traverse all rows and show/hide the rows based on their tree node types and the param value.
        /// </summary>
        public void ExpandAllRows(bool expanded) {
            DataGridViewCell cell;
            // Parent rows get the matching image and child rows are shown or hidden; standalone
            // rows are left as they are.
            foreach (DataGridViewRow row in Rows) {
                cell = row.Cells[TreeColumn.Index];
                switch (GetRowTreeNodeType(row)) {
                    case DATAGRID_NODE_PARENT:
                        cell.Value = expanded ? global::Welnetix.Administrator.WelnetixResources.minus : global::Welnetix.Administrator.WelnetixResources.plus;
                        break;
                    case DATAGRID_NODE_CHILD:
                        cell.OwningRow.Visible = expanded;
                        break;
                }
            }
            TreeImage.Image = expanded ? global::Welnetix.Administrator.WelnetixResources.minus : global::Welnetix.Administrator.WelnetixResources.plus;
        }

        /// <summary>
        /// Will traverse all child rows for the parent row and show/hide depending on the state and image.
        /// EventArgs define the row and whether it is expanded.
        /// </summary>
        public void ExpandRows(RowExpandedEventArgs e) {
            // Only parent rows hold an image, so a null Value means there is nothing to toggle.
            DataGridViewCell currentCell = e.Row.Cells[TreeColumn.Index];
            if (currentCell.Value == null)
                return;
            currentCell.Value = e.Expanded ? global::Welnetix.Administrator.WelnetixResources.minus : global::Welnetix.Administrator.WelnetixResources.plus;
            // A parent's children are the unbroken run of child rows after it; with rows P, C, C,
            // S and P at index 0, rows 1 and 2 change and the loop stops at 3.
            for (int currentRow = e.Row.Index + 1; currentRow < Rows.Count; currentRow++) {
                currentCell = this[TreeColumn.Index, currentRow];
                if (GetRowTreeNodeType(Rows[currentRow]) != DATAGRID_NODE_CHILD)
                    break;
                currentCell.OwningRow.Visible = e.Expanded;
            }
            // The header image is set to minus when Rows.Count equals VisibleRowCount and to plus
            // when they differ.
            if (TreeImage.Image == WelnetixResources.plus && Rows.Count == VisibleRowCount)
                TreeImage.Image = WelnetixResources.minus;
            else if (Rows.Count != VisibleRowCount)
                TreeImage.Image = WelnetixResources.plus;

        }

        public int GetRowTreeNodeType(DataGridViewRow row) {
            // Convert.ToInt32 returns 0 for a null Tag and also accepts numeric strings or other
            // boxed numbers stored there.
            return Convert.ToInt32(row.Cells[TreeColumn.Index].Tag);
        }

        /// <summary>
        /// Returns null for an untagged row and the row itself for a non-child; otherwise it scans
        /// upward to the nearest non-child row, which may be standalone, and returns null if none
        /// is found.
        /// </summary>
        public DataGridViewRow FindParentRow(DataGridViewRow childRow) {
            if (childRow.Cells[TreeColumn.Index].Tag == null)
                return null;
            if (GetRowTreeNodeType(childRow) != DATAGRID_NODE_CHILD)
                return childRow;
            DataGridViewRow parent = null;
            for (int rowIndex = childRow.Index - 1; rowIndex >= 0; rowIndex--) {
                if (GetRowTreeNodeType(childRow.DataGridView.Rows[rowIndex]) != DATAGRID_NODE_CHILD) {
                    parent = childRow.DataGridView.Rows[rowIndex];
                    break;
                }
            }
            return parent;
        }
        public void ReplaceValues(int rowIndex, object[] values) {
            // ReplacingValues is true for the whole update and is cleared after the row Tag is
            // set.
            ReplacingValues = true;
            DataGridViewRow dataRow = Rows[rowIndex];
            // Values beyond the column count go only into the row Tag; with 5 values and 3
            // columns, cells 1 and 2 get values[1] and values[2], and all five stay in the Tag.
            int values_to_copy = Math.Min(values.Length, Columns.Count);
            int start_index = 0;
            if (values_to_copy > 0) {
 
                // add treenode image
                start_index = 1;    // don't copy the first item

                // must convert to int and not directly use it
                // since the value is now being used in the tag
                if (Convert.ToInt32(values[0]) == DATAGRID_NODE_PARENT && dataRow.Cells[0].Value == null)
                    dataRow.Cells[0].Value = TreeImage.Image;
                else if (dataRow.Cells[0].Value != null && (Convert.ToInt32(values[0]) != DATAGRID_NODE_PARENT))
                    dataRow.Cells[0].Value = null;
                // The raw value goes into the Tag, and GetRowTreeNodeType converts it each time it
                // is read.
                dataRow.Cells[0].Tag = values[0];

            }
            for (int copy_index = start_index; copy_index < values_to_copy; copy_index++)
                dataRow.Cells[copy_index].Value = values[copy_index];
            dataRow.Tag = values;
            ReplacingValues = false;
        }
        public void InsertRow(int insertAt, params object[] values) {
            // Rows.Insert raises OnRowsAdded, which moves an int in column 0 into the tree cell's
            // Tag before the row Tag is set below.
            if (values.Length <= Columns.Count)
                Rows.Insert(insertAt, values);
            else {
                object[] newValues = new object[Columns.Count];
                Array.Copy(values, newValues, newValues.Length);
                Rows.Insert(insertAt, newValues);
            }
            // The untruncated array is kept so GetRowData can return values that have no column.
            Rows[insertAt].Tag = values;
        }

        public int AddRow(object[] values) {
            int newIndex = 0;
            // Same truncation as InsertRow; the index from Rows.Add is used so the Tag goes on the
            // new row.
            if (values.Length <= Columns.Count)
                newIndex = Rows.Add(values);
            else {
                object[] newValues = new object[Columns.Count];
                Array.Copy(values, newValues, newValues.Length);
                newIndex = Rows.Add(newValues);
            }
            Rows[newIndex].Tag = values;
            return newIndex;
        }

        public object[] GetRowData(int rowIndex) {
            // Rows added without InsertRow or AddRow have no Tag and yield an empty array.
            if (Rows[rowIndex].Tag != null)
                return (object[])Rows[rowIndex].Tag;
            else
                return new object[0] { };
        }

        #endregion

        #region Events

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            if (TreeImage == null)
                return;
            // Row index -1 asks for the header cell; with cutOverflow true the rectangle is empty
            // when the column is scrolled out of view, and the image then keeps its old place.
            Rectangle cell = GetCellDisplayRectangle(TreeColumn.Index, -1, true);
            // For a 40 by 22 header cell at (0, 0), the 16 by 16 image goes to (12, 4): (40-16)/2
            // and (22-16)/2+1.
            if (!cell.IsEmpty)
                TreeImage.Location = new Point(cell.Location.X + (cell.Width - TreeImage.Width) / 2,
                                               cell.Location.Y + (cell.Height - TreeImage.Height) / 2 + 1);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e) {
            // A click on the tree column's header toggles every row, and the base header handling
            // is skipped for that column.
            if (TreeImage != null && e.RowIndex == -1 && e.ColumnIndex == TreeColumn.Index)
                TreeClicked();
            else base.OnColumnHeaderMouseClick(e);
        }

        private void TreeClicked() {
            if (RowExpanded != null) {
                RowExpandedEventArgs args = new RowExpandedEventArgs();
                // The header showing plus means some rows are hidden, so the click expands; the
                // grid is updated before handlers run.
                args.Expanded = TreeImage.Image == WelnetixResources.plus;
                ExpandAllRows(args.Expanded);
                RowExpanded(this, args);
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == TreeColumn.Index && e.RowIndex >= 0) {

                // Standalone and child rows have no image, so clicks on their tree cell are
                // ignored.
                if (base[e.ColumnIndex, e.RowIndex].Value == null)
                    return;

                if (RowExpanded != null) {

                    RowExpandedEventArgs args = new RowExpandedEventArgs();
                    // Plus means the parent is collapsed, so clicking it expands; base handling
                    // still runs afterward.
                    args.Expanded = base[e.ColumnIndex, e.RowIndex].Value == WelnetixResources.plus;
                    args.Row = Rows[e.RowIndex];
                    ExpandRows(args);
                    RowExpanded(this, args);
                }
            }
            base.OnCellContentClick(e);
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e) {
            base.OnRowsAdded(e);
            for (int rowIndex = 0; rowIndex < e.RowCount; rowIndex++) {
                // The tree cell is addressed as column 0 here, the same column the header image
                // tracks.
                DataGridViewCell tree = this[0, e.RowIndex + rowIndex];
                if (tree.Value != null && tree.Value.GetType() == typeof(int))
                    tree.Tag = tree.Value;
                // The Value is always cleared, so any non-int first value is dropped; only parents
                // get an image back.
                tree.Value = null;
                if (tree.Tag != null) {
                    switch (GetRowTreeNodeType(tree.OwningRow)) {
                        case DATAGRID_NODE_PARENT:
                            // A new parent takes the header's current image, so it matches the
                            // grid-wide expanded state.
                            tree.Value = TreeImage.Image;
                            break;
                        case DATAGRID_NODE_CHILD:
                            if (e.RowIndex + rowIndex > 0) {
                                // The row checked is the one directly above, which may be a
                                // sibling child; adding P (plus), C, C in one call hides row 1
                                // because P is collapsed, then hides row 2 because row 1 is
                                // hidden.
                                DataGridViewRow parentRow = Rows[e.RowIndex + (rowIndex - 1)];
                                if (parentRow.Visible) {
                                    // With no image above (a visible child or standalone row), the
                                    // child takes that row's visibility, which here is always
                                    // visible.
                                    if (parentRow.Cells[0].Value == null)
                                        tree.OwningRow.Visible = parentRow.Visible;
                                    else
                                        tree.OwningRow.Visible = Object.Equals(parentRow.Cells[0].Value, WelnetixResources.minus);
                                } else
                                    tree.OwningRow.Visible = false;
                            }
                            else
                                tree.Value = null;
                            break;
                        default:
                            // Tags that are not 0, 1 or 2 leave the cell with no image.
                            tree.Value = null;
                            break;
                    }
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
            base.OnCellPainting(e);
            // Row -1 (the header) and row 0 are excluded, so the first data row gets no custom
            // lines; all columns are covered, not just the tree column.
            if (e.RowIndex > 0) {
                // stop the normal behavior to do our own rendering
                e.Paint(e.ClipBounds, e.PaintParts);
                // Marking the event handled stops the default painting, which has already been
                // done by the Paint call above.
                e.Handled = true;
                DataGridViewCell tree = this[TreeColumn.Index, e.RowIndex];
                bool drawTopLine = false, drawBottomLine = false;
                switch (GetRowTreeNodeType(tree.OwningRow)) {
                    case DATAGRID_NODE_STANDALONE:
                        drawBottomLine = drawTopLine = true;
                        break;
                    case DATAGRID_NODE_PARENT:
                        drawTopLine = true;
                        // A collapsed parent closes its group with a bottom line; an expanded one
                        // leaves the bottom open toward its children.
                        drawBottomLine = tree.Value == WelnetixResources.plus;
                        break;
                    case DATAGRID_NODE_CHILD:
                        // A child gets a bottom line only when it is the last row and visible,
                        // closing the final group.
                        drawBottomLine = tree.OwningRow.Visible && e.RowIndex == Rows.Count - 1;
                        break;
                }
                if (drawTopLine) {
                    Point topLeft = new Point(e.CellBounds.X, e.CellBounds.Y);
                    Point topRight = new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y);
                    e.Graphics.DrawLine(Pens.LightGray, topLeft, topRight);
                }
                if (drawBottomLine) {
                    Point bottomLeft = new Point(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height);
                    Point bottomRight = new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y + e.CellBounds.Height);
                    e.Graphics.DrawLine(Pens.LightGray, bottomLeft, bottomRight);
                }

            }
        }
        #endregion
    }
}
