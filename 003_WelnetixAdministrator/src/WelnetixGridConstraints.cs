/*
 * Shows a table's constraints in a read-only grid, with each row's Tag holding its
 * LanridorConstraint so that clicks can act on the model object. Initialize builds the columns and
 * remembers the edit and delete image columns, which OnCellContentClick compares against, so it
 * must run before any click. DisplayRows refills the grid from a table, and AddConstraint appends
 * one row. An Edit click opens a pop-up whose changes redraw that row and raise DataChanged. A
 * confirmed Delete removes the constraint from its table and its row from the grid, then raises
 * ConstraintDeleted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.Administrator.Properties;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The constraint grid of the table panel: one read-only row per LanridorConstraint, held in the
    /// row's Tag. A constraint is edited in the WelnetixPageConstraint pop-up of its Edit cell.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixGridConstraints : WelnetixDataGridView
    {
        /// <summary>
        /// Handed to each edit pop-up; every Initialize call replaces it, even when the columns
        /// already exist.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;
        private DataGridViewColumn _constraintEdit;
        private DataGridViewColumn _constraintDelete;

        public event EventHandler DataChanged;
        public event EventHandler ConstraintDeleted;

        public void Initialize(WelnetixEnvFile envFile)
        {
            _lanridorEnvironmentFile = envFile;
            // Columns are built only on the first call, so the stored edit and delete columns keep
            // their indices across later calls.
            if (Columns.Count != 0)
            {
                return;
            }

            SuspendLayout();
            // The cell order 0 Name, 1 Type, 2 Columns, 3 Reference must match DisplayConstraintRow.
            AddColumn("Name", "Constraint Name", 200, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            AddColumn("Type", "Type", 100, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            AddColumn("Columns", "Column Names", 300, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            AddColumn("Reference", "Reference", 0, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            _constraintEdit = AddImageColumn("Edit", "", Resources.edit);
            _constraintDelete = AddImageColumn("Delete", "", Resources.delete);
            AddOrderColumn();
            ResumeLayout();
        }

        public void DisplayRows(LanridorTable table)
        {
            SuspendLayout();
            // Clearing first leaves the grid holding exactly the given table's constraints, in
            // their order.
            Rows.Clear();
            foreach (LanridorConstraint constraint in table.Constraints)
            {
                AddConstraintRow(constraint);
            }
            ResumeLayout();
        }

        public void AddConstraint(LanridorConstraint constraint)
        {
            // Appends a row and keeps the existing ones, unlike DisplayRows.
            AddConstraintRow(constraint);
        }

        private void AddConstraintRow(LanridorConstraint constraint)
        {
            // Rows.Add() returns the index of the new empty row, which is used to fetch the row
            // itself.
            DataGridViewRow row = Rows[Rows.Add()];
            row.Tag = constraint;
            DisplayConstraintRow(row, constraint);
        }

        private void DisplayConstraintRow(DataGridViewRow row, LanridorConstraint constraint)
        {
            row.Cells[0].Value = constraint.Name;
            row.Cells[1].Value = WelnetixEnum.GetStringValue(constraint.Type);
            row.Cells[2].Value = constraint.ColumnNames;
            // A foreign key shows the table and constraint it refers to.
            LanridorConstraint reference = constraint.PrimaryReference;
            // For example, a reference named PK_Orders on table Orders shows "Orders.PK_Orders"; a
            // constraint without a PrimaryReference leaves the cell empty.
            row.Cells[3].Value = reference == null ? null : string.Format("{0}.{1}", reference.Table.Name, reference.Name);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            try
            {
                DataGridViewRow row = Rows[e.RowIndex];
                var constraint = row.Tag as LanridorConstraint;
                if (constraint == null)
                {
                    // Thrown inside the try, so it ends up in the error box rather than escaping
                    // the event.
                    throw new Exception("Internal error (null constraint)");
                }

                if (e.ColumnIndex == _constraintEdit.Index)
                {
                    var page = new WelnetixPageConstraint();
                    // The handler captures this row and constraint, so a change in the pop-up
                    // redraws only this row before the grid passes DataChanged on.
                    page.DataChanged += (s, a) =>
                    {
                        DisplayConstraintRow(row, constraint);
                        if (DataChanged != null)
                        {
                            DataChanged(this, EventArgs.Empty);
                        }
                    };
                    page.InitializePage(constraint, _lanridorEnvironmentFile);
                    page.Show(row.Cells[0]);
                }
                else if (e.ColumnIndex == _constraintDelete.Index)
                {
                    // Foreign keys of other tables that refer to this constraint go with it.
                    if (WelnetixMessageBox.ConfirmDelete(constraint.Name))
                    {
                        // The model changes first; if DeleteConstraint throws, the row stays in
                        // the grid and the error is shown.
                        constraint.Table.DeleteConstraint(constraint);
                        SuspendLayout();
                        Rows.RemoveAt(e.RowIndex);
                        AdjustHeight(0);
                        ResumeLayout();
                        if (ConstraintDeleted != null)
                        {
                            // The event carries EventArgs.Empty, so listeners must look at the
                            // table to learn what changed.
                            ConstraintDeleted(this, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }
    }
}
