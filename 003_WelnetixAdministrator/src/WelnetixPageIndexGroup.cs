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
    internal class WelnetixPageIndexGroup : UserControl
    {
        private WelnetixPopUpPage _panel;
        private LanridorIndexGroup _indexGroup;
        private DataGridViewComboBoxColumn _columnIndex;
        /// <summary>
        /// The indexes the group can hold, by the name shown for them.
        /// </summary>
        private Dictionary<string, LanridorIndex> _indexes = new Dictionary<string, LanridorIndex>();
        private bool _inProgress;

        public event EventHandler DataChanged;

        public WelnetixPageIndexGroup()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        public void InitializePage(LanridorIndexGroup indexGroup)
        {
            _indexGroup = indexGroup;
            _panel = new WelnetixPopUpPage();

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
                foreach (LanridorTable table in tables)
                {
                    foreach (LanridorIndex index in table.Indexes)
                    {
                        if (index.IndexGroup == null || index.IndexGroup == indexGroup)
                        {
                            string name = GetIndexName(index);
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
        /// The pop-up takes the page's size once the page is shown in it, as WelnetixPageConstraint
        /// does.
        /// </summary>
        public void Show(DataGridViewCell cell)
        {
            Size = tlpData.PreferredSize;
            _panel.Show(cell, this);
            AdjustSize();
        }

        private string GetIndexName(LanridorIndex index)
        {
            return _indexGroup.SingleTable ? index.Name : string.Format("{0}.{1}", index.Table.Name, index.Name);
        }

        private void DisplayIndexRow(LanridorIndexGroupIndex igi)
        {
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

        private void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// No menu shortcut is looked for on this page: Mono's menu items take the top window of a
        /// key for a form, and that of a pop-up is none, so a key typed here would fail there.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return false;
        }

        private void AdjustSize()
        {
            Size = tlpData.PreferredSize;
            if (_panel != null)
            {
                _panel.AdjustSize(Size);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (_inProgress) return;

            _indexGroup.Name = tbName.Text;
            OnDataChanged();
        }

        private void dgvIndexes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvIndexes.IsCurrentCellDirty && dgvIndexes.CurrentCell is DataGridViewComboBoxCell)
            {
                dgvIndexes.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvIndexes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_inProgress || e.RowIndex < 0 || e.ColumnIndex != _columnIndex.Index) return;

            try
            {
                var igi = dgvIndexes.Rows[e.RowIndex].Tag as LanridorIndexGroupIndex;
                LanridorIndex index;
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
                    dgvIndexes[e.ColumnIndex, e.RowIndex].Value = GetIndexName(igi.Index);
                    _inProgress = false;
                    return;
                }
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

        private void dgvIndexes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !dgvIndexes.IsDeleteColumn(e.ColumnIndex)) return;

            try
            {
                var igi = dgvIndexes.Rows[e.RowIndex].Tag as LanridorIndexGroupIndex;
                _indexGroup.DeleteIndex(igi);
                dgvIndexes.SuspendLayout();
                dgvIndexes.Rows.RemoveAt(e.RowIndex);
                dgvIndexes.AdjustHeight(0);
                dgvIndexes.ResumeLayout();
                UpdateAddIndexUI();
                AdjustSize();
                OnDataChanged();
            }
            catch (Exception ex)
            {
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
                LanridorIndexGroupIndex igi = _indexGroup.AddIndex();
                _inProgress = true;
                DisplayIndexRow(igi);
                _inProgress = false;
                dgvIndexes.AdjustHeight(0);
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            dgvIndexes.EndEdit();
            _panel.Close();
        }

        private TableLayoutPanel tlpData;
        private TextBox tbName;
        private WelnetixDataGridView dgvIndexes;
        private LinkLabel linkAddIndex;
        private Button buttonClose;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            tbName = new TextBox();
            dgvIndexes = new WelnetixDataGridView();
            linkAddIndex = new LinkLabel();
            buttonClose = new Button();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvIndexes).BeginInit();
            SuspendLayout();

            tlpData.AutoSize = true;
            tlpData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.Padding = new Padding(10);
            tlpData.RowCount = 4;
            for (int i = 0; i < tlpData.RowCount; i++)
            {
                tlpData.RowStyles.Add(new RowStyle());
            }

            tbName.Width = 200;
            tbName.TextChanged += tbName_TextChanged;
            tlpData.Controls.Add(NewLabel("Group Name"), 0, 0);
            tlpData.Controls.Add(tbName, 1, 0);

            dgvIndexes.BackgroundColor = SystemColors.Control;
            dgvIndexes.BorderStyle = BorderStyle.Fixed3D;
            dgvIndexes.Size = new Size(280, 50);
            dgvIndexes.RowTemplate.Height = 23;
            dgvIndexes.CurrentCellDirtyStateChanged += dgvIndexes_CurrentCellDirtyStateChanged;
            dgvIndexes.CellValueChanged += dgvIndexes_CellValueChanged;
            dgvIndexes.CellContentClick += dgvIndexes_CellContentClick;
            tlpData.Controls.Add(NewLabel("Indexes"), 0, 1);
            tlpData.Controls.Add(dgvIndexes, 1, 1);

            linkAddIndex.Text = "Add Index";
            linkAddIndex.AutoSize = true;
            linkAddIndex.LinkClicked += linkAddIndex_LinkClicked;
            tlpData.Controls.Add(linkAddIndex, 1, 2);

            buttonClose.Text = "Close";
            buttonClose.Size = new Size(75, 23);
            buttonClose.Anchor = AnchorStyles.Right;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            tlpData.Controls.Add(buttonClose, 1, 3);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageIndexGroup";
            ((ISupportInitialize)dgvIndexes).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private static Label NewLabel(string text)
        {
            var label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }
    }
}
