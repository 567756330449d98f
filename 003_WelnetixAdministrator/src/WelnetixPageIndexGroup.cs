/*
 * Edits one index group in a pop-up: a name box and a one-column grid of member indexes, each row
 * tagged with its LanridorIndexGroupIndex. InitializePage builds _indexes, the offered indexes
 * keyed by their displayed name, and fills the combo items from the same names, so a chosen cell
 * value can be turned back into an index. Edits go straight into the group and raise
 * OnDataChanged, while _inProgress stops the handlers from reacting to the page's own writes.
 * UpdateAddIndexUI is rerun after each add, swap or delete, so the Add Index link follows whether
 * any offered index is still without a group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Pop-up editor for an index group of the table panel's index group grid: its name and the
    /// indexes it holds. An index belongs to one group at most, so only indexes without a group
    /// (or in this one) are offered. The same pop-up pattern as WelnetixPageConstraint.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageIndexGroup : WelnetixPopUpEditor
    {
        /// <summary>
        /// The group being edited; all handlers change it in place.
        /// </summary>
        private LanridorIndexGroup _indexGroup;
        /// <summary>
        /// Kept so the cell handler can check by its Index that the edited cell is in the index
        /// column.
        /// </summary>
        private DataGridViewComboBoxColumn _columnIndex;
        /// <summary>
        /// The indexes the group can hold, by the name shown for them.
        /// </summary>
        private Dictionary<string, LanridorIndex> _indexes = new Dictionary<string, LanridorIndex>();
        /// <summary>
        /// Raised while the page itself writes to the name box or grid, so the change handlers skip
        /// those writes.
        /// </summary>
        private bool _inProgress;

        public WelnetixPageIndexGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the page from the group. The offered list is built only here, so an index that
        /// later joins or leaves the group stays in _indexes, and UpdateAddIndexUI checks
        /// IndexGroup at the time of each call.
        /// </summary>
        public void InitializePage(LanridorIndexGroup indexGroup)
        {
            _indexGroup = indexGroup;

            try
            {
                _inProgress = true;
                SuspendLayout();
                tbName.Text = indexGroup.Name;

                _columnIndex = dgvIndexes.AddComboBoxColumn("Index", "Index Name", 0, null);
                _columnIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvIndexes.AddDeleteColumn(1);

                // A group of one table offers that table's indexes; any other group those of the
                // whole database, named with their table as IndexNames does.
                LanridorTable[] tables = indexGroup.SingleTable && indexGroup.OwnerTable != null ?
                    new LanridorTable[] { indexGroup.OwnerTable } : indexGroup.Database.Tables;
                // Example: in a group across two tables, index IX1 of table ORDERS is offered as
                // "ORDERS.IX1", and an index already in some other group is left out.
                foreach (LanridorTable table in tables)
                {
                    foreach (LanridorIndex index in table.Indexes)
                    {
                        if (index.IndexGroup == null || index.IndexGroup == indexGroup)
                        {
                            string name = GetIndexName(index);
                            // Assigning by key means a repeated name overwrites the earlier index
                            // instead of throwing, while the combo still gets the name twice.
                            _indexes[name] = index;
                            _columnIndex.Items.Add(name);
                        }
                    }
                }

                foreach (LanridorIndexGroupIndex igi in indexGroup.Indexes)
                {
                    DisplayIndexRow(igi);
                }
                dgvIndexes.AdjustHeight(0);
                UpdateAddIndexUI();
            }
            finally
            {
                ResumeLayout();
                _inProgress = false;
            }
        }

        /// <summary>
        /// The dictionary key and the cell value both come from here, and they must match for the
        /// lookup in the cell handler to succeed.
        /// </summary>
        private string GetIndexName(LanridorIndex index)
        {
            return _indexGroup.SingleTable ? index.Name : string.Format("{0}.{1}", index.Table.Name, index.Name);
        }

        private void DisplayIndexRow(LanridorIndexGroupIndex igi)
        {
            // Fills only the index cell; the delete cell is left to the grid.
            int i = dgvIndexes.Rows.Add(new object[] { GetIndexName(igi.Index) });
            dgvIndexes.Rows[i].Tag = igi;
        }

        /// <summary>
        /// An index can be added only while some offered index is outside every group.
        /// </summary>
        private void UpdateAddIndexUI()
        {
            bool free = false;
            foreach (LanridorIndex index in _indexes.Values)
            {
                if (index.IndexGroup == null)
                {
                    free = true;
                    break;
                }
            }
            linkAddIndex.Enabled = free;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (_inProgress) return;

            // Unlike the index page, the group name is stored as typed, with no change of case.
            _indexGroup.Name = tbName.Text;
            OnDataChanged();
        }

        private void dgvIndexes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in the index column count; the delete column and the header row are
            // ignored.
            if (_inProgress || e.RowIndex < 0 || e.ColumnIndex != _columnIndex.Index) return;

            try
            {
                var igi = dgvIndexes.Rows[e.RowIndex].Tag as LanridorIndexGroupIndex;
                LanridorIndex index;
                // A null tag or a name missing from _indexes is reported through the catch below.
                if (igi == null || !_indexes.TryGetValue(Convert.ToString(dgvIndexes[e.ColumnIndex, e.RowIndex].Value), out index))
                {
                    throw new Exception("Internal error (null index)");
                }
                if (index == igi.Index)
                {
                    return;
                }
                // An index already in the group is not taken twice; the row shows its own again.
                if (index.IndexGroup == _indexGroup)
                {
                    _inProgress = true;
                    // Writing the old name back raises CellValueChanged again, hence the flag
                    // around it.
                    dgvIndexes[e.ColumnIndex, e.RowIndex].Value = GetIndexName(igi.Index);
                    _inProgress = false;
                    return;
                }
                // The link is rechecked after the swap, since the swap can change which offered
                // indexes have a group.
                igi.UpdateIndex(index);
                UpdateAddIndexUI();
                OnDataChanged();
            }
            catch (Exception ex)
            {
                _inProgress = false;
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// The group takes the next index that has no group.
        /// </summary>
        private void linkAddIndex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The group picks the index itself, and the page only shows what AddIndex
                // returned, so the grid stays unchanged if AddIndex throws.
                LanridorIndexGroupIndex igi = _indexGroup.AddIndex();
                _inProgress = true;
                DisplayIndexRow(igi);
                _inProgress = false;
                dgvIndexes.AdjustHeight(0);
                // Rechecked after the add, since the link depends on which offered indexes still
                // lack a group.
                UpdateAddIndexUI();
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
        private WelnetixDataGridView dgvIndexes;
        private LinkLabel linkAddIndex;

        /// <summary>
        /// The delete callback removes the entry from the group before it rechecks the Add Index
        /// link.
        /// </summary>
        private void InitializeComponent()
        {
            tbName = new TextBox();
            dgvIndexes = new WelnetixDataGridView();
            linkAddIndex = new LinkLabel();
            ((ISupportInitialize)dgvIndexes).BeginInit();

            tbName.Width = 200;
            tbName.TextChanged += tbName_TextChanged;
            AddRow("Group Name", tbName);

            dgvIndexes.BackgroundColor = SystemColors.Control;
            dgvIndexes.BorderStyle = BorderStyle.Fixed3D;
            dgvIndexes.Size = new Size(280, 50);
            dgvIndexes.RowTemplate.Height = 23;
            CommitChoices(dgvIndexes);
            dgvIndexes.CellValueChanged += dgvIndexes_CellValueChanged;
            DeleteRows(dgvIndexes, tag =>
            {
                _indexGroup.DeleteIndex(tag as LanridorIndexGroupIndex);
                UpdateAddIndexUI();
            });
            AddRow("Indexes", dgvIndexes);

            linkAddIndex.Text = "Add Index";
            linkAddIndex.AutoSize = true;
            linkAddIndex.LinkClicked += linkAddIndex_LinkClicked;
            AddRow((Control)null, linkAddIndex);

            ((ISupportInitialize)dgvIndexes).EndInit();
            EndRows();
        }
    }
}
