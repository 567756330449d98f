using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The pop-up editors of the table panel's grids (index, index group, index options, table
    /// node): rows of a label and its control, ended by a Close button, in a padded table whose
    /// size the pop-up takes when it is shown and again as the rows change, as WelnetixPageConstraint
    /// does. The constructor starts the layout; a page adds its rows and ends with EndRows.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPopUpEditor : WelnetixPopUpContent
    {
        private readonly WelnetixPopUpPage _panel = new WelnetixPopUpPage();
        protected readonly TableLayoutPanel tlpData = new TableLayoutPanel();

        public event EventHandler DataChanged;

        public WelnetixPopUpEditor()
        {
            DoubleBuffered = true;
            tlpData.SuspendLayout();
            SuspendLayout();
            tlpData.AutoSize = true;
            tlpData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.Padding = new Padding(10);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = GetType().Name;
        }

        public void Show(DataGridViewCell cell)
        {
            Size = tlpData.PreferredSize;
            _panel.Show(cell, this);
            AdjustSize();
        }

        protected void AdjustSize()
        {
            Size = tlpData.PreferredSize;
            _panel.AdjustSize(Size);
        }

        protected void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A choice in a list cell of the grid is committed at once.
        /// </summary>
        protected static void CommitChoices(DataGridView grid)
        {
            grid.CurrentCellDirtyStateChanged += (s, a) =>
            {
                if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell)
                {
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
        }

        /// <summary>
        /// A click in the delete column of the grid deletes the item of the row (its Tag) by delete,
        /// then the row, and refits the page; a failure is shown.
        /// </summary>
        protected void DeleteRows(WelnetixDataGridView grid, Action<object> delete)
        {
            grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex < 0 || !grid.IsDeleteColumn(e.ColumnIndex)) return;

                try
                {
                    delete(grid.Rows[e.RowIndex].Tag);
                    grid.SuspendLayout();
                    grid.Rows.RemoveAt(e.RowIndex);
                    grid.AdjustHeight(0);
                    grid.ResumeLayout();
                    AdjustSize();
                    OnDataChanged();
                }
                catch (Exception ex)
                {
                    WelnetixMessageBox.Error(ex);
                }
            };
        }

        /// <summary>
        /// A row of the label with the text (none when null) and the control.
        /// </summary>
        protected void AddRow(string text, Control control)
        {
            AddRow(text == null ? null : WelnetixLayout.NewLabel(text), control);
        }

        /// <summary>
        /// A row of the two controls; either may be null.
        /// </summary>
        protected void AddRow(Control left, Control right)
        {
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowCount = tlpData.RowStyles.Count;
            if (left != null)
            {
                tlpData.Controls.Add(left, 0, tlpData.RowCount - 1);
            }
            if (right != null)
            {
                tlpData.Controls.Add(right, 1, tlpData.RowCount - 1);
            }
        }

        /// <summary>
        /// Adds the Close button, which ends the edit of a grid of the page before the pop-up
        /// closes, and lays the page out.
        /// </summary>
        protected void EndRows()
        {
            var buttonClose = new Button();
            WelnetixLayout.SetButton(buttonClose, "Close", 75, (s, a) =>
            {
                foreach (Control control in tlpData.Controls)
                {
                    var grid = control as DataGridView;
                    if (grid != null)
                    {
                        grid.EndEdit();
                    }
                }
                _panel.Close();
            });
            buttonClose.Anchor = AnchorStyles.Right;
            AddRow((Control)null, buttonClose);
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
