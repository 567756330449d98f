/*
 * Edits one index in a pop-up. InitializePage fills the name, the read-only type and a grid of
 * components from the index. The change handlers write user edits straight back into that index
 * and then call OnDataChanged. The _inProgress flag is raised whenever the page itself writes to a
 * control, so the TextChanged and CellValueChanged handlers skip those writes and only user edits
 * reach the index. Each grid row carries its LanridorIndexComponent in its Tag, which is how the
 * cell handler and the delete callback find the component behind a row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Pop-up editor for an index of the table panel's index grid: its name and its columns, each
    /// a whole column or a substring of it (start byte and length). The same pop-up pattern as
    /// WelnetixPageConstraint.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageIndex : WelnetixPopUpEditor
    {
        /// <summary>
        /// The index being edited; every handler changes it in place, so the page keeps no copy to
        /// save back.
        /// </summary>
        private LanridorIndex _lanridorIndex;
        /// <summary>
        /// Set while the page is filled from the index, so the change handlers leave it alone.
        /// </summary>
        private bool _inProgress;

        /// <summary>
        /// Builds the controls only; _lanridorIndex stays null until InitializePage is called.
        /// </summary>
        public WelnetixPageIndex()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the index to edit and fills every control from it; envFile is not read here. The
        /// finally block resumes layout and drops _inProgress even if reading the index throws, so
        /// later user edits are not ignored.
        /// </summary>
        public void InitializePage(WelnetixEnvFile envFile, LanridorIndex lanridorIndex)
        {
            _lanridorIndex = lanridorIndex;

            try
            {
                // Raised before any control is filled, since setting tbName.Text and adding rows
                // raise the change events.
                _inProgress = true;
                SuspendLayout();
                tbName.Text = lanridorIndex.Name;
                // Shown as text only: tbType is read-only and no handler writes it back.
                tbType.Text = WelnetixEnum.GetStringValue(lanridorIndex.Type);

                // The cell order 0 Column, 1 Start Byte, 2 Length must match DisplayComponentRow.
                DataGridViewComboBoxColumn columnName = dgvComponents.AddComboBoxColumn("Column", "Column Name", 0, null);
                columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // The combo lists the table's columns by name, the same names FindColumn looks up
                // when a cell changes.
                foreach (LanridorColumn c in lanridorIndex.Table.Columns)
                {
                    columnName.Items.Add(c.Name);
                }
                dgvComponents.AddColumn("StartByte", "Start Byte", 70, DataGridViewContentAlignment.MiddleRight);
                dgvComponents.AddColumn("Length", "Length", 60, DataGridViewContentAlignment.MiddleRight);
                dgvComponents.AddDeleteColumn(1);

                foreach (LanridorIndexComponent comp in lanridorIndex.Components)
                {
                    DisplayComponentRow(comp);
                }
                dgvComponents.AdjustHeight(0);
            }
            finally
            {
                ResumeLayout();
                _inProgress = false;
            }
        }

        /// <summary>
        /// Adds one row in the cell order set up by InitializePage, with the numbers as text, and
        /// tags it with the component so later edits and deletes reach it.
        /// </summary>
        private void DisplayComponentRow(LanridorIndexComponent comp)
        {
            int i = dgvComponents.Rows.Add(new object[] { comp.Column.Name, comp.StartByte.ToString(), comp.Length.ToString() });
            dgvComponents.Rows[i].Tag = comp;
        }

        /// <summary>
        /// Index names are kept in uppercase, as in the index grid.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (_inProgress) return;

            // Example: typing "ix_a" gives "IX_A", which differs, so the box is rewritten and the
            // handler returns. The rewrite raises TextChanged again, and that second pass finds
            // the text unchanged and stores it.
            string name = tbName.Text.ToUpper();
            if (name != tbName.Text)
            {
                // Assigning Text moves the caret to the start, so its position is saved and put
                // back to let typing continue where it was.
                int position = tbName.SelectionStart;
                tbName.Text = name;
                tbName.SelectionStart = position;
                return;
            }
            _lanridorIndex.Name = name;
            OnDataChanged();
        }

        /// <summary>
        /// Writes one edited cell back to the row's component and reports a change only when the
        /// value really differs. A column name is looked up in the table; a start byte or length
        /// must parse as a non-negative int. Errors show a message box.
        /// </summary>
        private void dgvComponents_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the column, start byte and length cells hold values of the component.
            if (_inProgress || e.RowIndex < 0 || e.ColumnIndex > 2) return;

            try
            {
                var comp = dgvComponents.Rows[e.RowIndex].Tag as LanridorIndexComponent;
                if (comp == null)
                {
                    throw new Exception("Internal error (null index component)");
                }

                // Convert.ToString turns a null cell into an empty string, which the number branch
                // rejects and restores.
                string value = Convert.ToString(dgvComponents[e.ColumnIndex, e.RowIndex].Value);
                if (e.ColumnIndex == 0)
                {
                    LanridorColumn c = _lanridorIndex.Table.FindColumn(value);
                    if (c == null)
                    {
                        throw new Exception("Internal error (null column)");
                    }
                    // Picking the same column again is no change, so OnDataChanged is not raised.
                    if (c == comp.Column)
                    {
                        return;
                    }
                    comp.Column = c;
                }
                else
                {
                    int number;
                    // Example: "12" stores 12, while "-3" or "abc" fails this test.
                    if (!int.TryParse(value, out number) || number < 0)
                    {
                        // A value that is no count goes back to the one the index holds.
                        _inProgress = true;
                        // The flag is raised around the reset because writing the cell raises
                        // CellValueChanged again.
                        dgvComponents[e.ColumnIndex, e.RowIndex].Value = (e.ColumnIndex == 1 ? comp.StartByte : comp.Length).ToString();
                        _inProgress = false;
                        return;
                    }
                    // Re-entering the stored number, such as 4 over 4, raises no change.
                    if (number == (e.ColumnIndex == 1 ? comp.StartByte : comp.Length))
                    {
                        return;
                    }
                    if (e.ColumnIndex == 1)
                    {
                        comp.StartByte = number;
                    }
                    else
                    {
                        comp.Length = number;
                    }
                }
                OnDataChanged();
            }
            catch (Exception ex)
            {
                // Cleared here too, since an exception from the cell reset would leave the flag
                // raised.
                _inProgress = false;
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// A new component starts on the first column of the table.
        /// </summary>
        private void linkAddColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The index adds the component first and the grid then shows it, so a failing
                // AddComponent leaves the grid unchanged.
                LanridorIndexComponent comp = _lanridorIndex.AddComponent();
                _inProgress = true;
                DisplayComponentRow(comp);
                _inProgress = false;
                dgvComponents.AdjustHeight(0);
                AdjustSize();
                OnDataChanged();
            }
            catch (Exception ex)
            {
                _inProgress = false;
                WelnetixMessageBox.Error(ex);
            }
        }

        private TextBox tbName;
        private TextBox tbType;
        private WelnetixDataGridView dgvComponents;
        private LinkLabel linkAddColumn;

        /// <summary>
        /// Lays out three labelled rows (name, type and the component grid) and one unlabelled link
        /// row through the base class's AddRow; EndRows finishes the layout.
        /// </summary>
        private void InitializeComponent()
        {
            tbName = new TextBox();
            tbType = new TextBox();
            dgvComponents = new WelnetixDataGridView();
            linkAddColumn = new LinkLabel();
            ((ISupportInitialize)dgvComponents).BeginInit();

            tbName.Width = 200;
            tbName.TextChanged += tbName_TextChanged;
            tbType.Width = 120;
            tbType.ReadOnly = true;
            AddRow("Index Name", tbName);
            AddRow("Type", tbType);

            dgvComponents.BackgroundColor = SystemColors.Control;
            dgvComponents.BorderStyle = BorderStyle.Fixed3D;
            dgvComponents.Size = new Size(330, 50);
            dgvComponents.RowTemplate.Height = 23;
            CommitChoices(dgvComponents);
            dgvComponents.CellValueChanged += dgvComponents_CellValueChanged;
            // The index is changed first, so the grid keeps the row if that fails.
            DeleteRows(dgvComponents, tag => _lanridorIndex.DeleteComponent(tag as LanridorIndexComponent));
            AddRow("Index Columns", dgvComponents);

            linkAddColumn.Text = "Add Column";
            linkAddColumn.AutoSize = true;
            linkAddColumn.LinkClicked += linkAddColumn_LinkClicked;
            AddRow((Control)null, linkAddColumn);

            ((ISupportInitialize)dgvComponents).EndInit();
            EndRows();
        }
    }
}
