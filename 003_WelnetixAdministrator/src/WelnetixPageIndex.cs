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
    internal class WelnetixPageIndex : UserControl
    {
        private WelnetixPopUpPage _panel;
        private LanridorIndex _lanridorIndex;
        /// <summary>
        /// Set while the page is filled from the index, so the change handlers leave it alone.
        /// </summary>
        private bool _inProgress;

        public event EventHandler DataChanged;

        public WelnetixPageIndex()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        public void InitializePage(WelnetixEnvFile envFile, LanridorIndex lanridorIndex)
        {
            _lanridorIndex = lanridorIndex;
            _panel = new WelnetixPopUpPage();

            try
            {
                _inProgress = true;
                SuspendLayout();
                tbName.Text = lanridorIndex.Name;
                tbType.Text = WelnetixEnum.GetStringValue(lanridorIndex.Type);

                // The cell order 0 Column, 1 Start Byte, 2 Length must match DisplayComponentRow.
                DataGridViewComboBoxColumn columnName = dgvComponents.AddComboBoxColumn("Column", "Column Name", 0, null);
                columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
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
        /// The pop-up takes the page's size once the page is shown in it, as WelnetixPageConstraint
        /// does.
        /// </summary>
        public void Show(DataGridViewCell cell)
        {
            Size = tlpData.PreferredSize;
            _panel.Show(cell, this);
            AdjustSize();
        }

        private void DisplayComponentRow(LanridorIndexComponent comp)
        {
            int i = dgvComponents.Rows.Add(new object[] { comp.Column.Name, comp.StartByte.ToString(), comp.Length.ToString() });
            dgvComponents.Rows[i].Tag = comp;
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

        /// <summary>
        /// Index names are kept in uppercase, as in the index grid.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (_inProgress) return;

            string name = tbName.Text.ToUpper();
            if (name != tbName.Text)
            {
                int position = tbName.SelectionStart;
                tbName.Text = name;
                tbName.SelectionStart = position;
                return;
            }
            _lanridorIndex.Name = name;
            OnDataChanged();
        }

        private void dgvComponents_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A choice in the column list is committed at once.
            if (dgvComponents.IsCurrentCellDirty && dgvComponents.CurrentCell is DataGridViewComboBoxCell)
            {
                dgvComponents.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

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

                string value = Convert.ToString(dgvComponents[e.ColumnIndex, e.RowIndex].Value);
                if (e.ColumnIndex == 0)
                {
                    LanridorColumn c = _lanridorIndex.Table.FindColumn(value);
                    if (c == null)
                    {
                        throw new Exception("Internal error (null column)");
                    }
                    if (c == comp.Column)
                    {
                        return;
                    }
                    comp.Column = c;
                }
                else
                {
                    int number;
                    if (!int.TryParse(value, out number) || number < 0)
                    {
                        // A value that is no count goes back to the one the index holds.
                        _inProgress = true;
                        dgvComponents[e.ColumnIndex, e.RowIndex].Value = (e.ColumnIndex == 1 ? comp.StartByte : comp.Length).ToString();
                        _inProgress = false;
                        return;
                    }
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
                _inProgress = false;
                WelnetixMessageBox.Error(ex);
            }
        }

        private void dgvComponents_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !dgvComponents.IsDeleteColumn(e.ColumnIndex)) return;

            try
            {
                var comp = dgvComponents.Rows[e.RowIndex].Tag as LanridorIndexComponent;
                // The index is changed first, so the grid keeps the row if that fails.
                _lanridorIndex.DeleteComponent(comp);
                dgvComponents.SuspendLayout();
                dgvComponents.Rows.RemoveAt(e.RowIndex);
                dgvComponents.AdjustHeight(0);
                dgvComponents.ResumeLayout();
                AdjustSize();
                OnDataChanged();
            }
            catch (Exception ex)
            {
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            dgvComponents.EndEdit();
            _panel.Close();
        }

        private TableLayoutPanel tlpData;
        private TextBox tbName;
        private TextBox tbType;
        private WelnetixDataGridView dgvComponents;
        private LinkLabel linkAddColumn;
        private Button buttonClose;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            tbName = new TextBox();
            tbType = new TextBox();
            dgvComponents = new WelnetixDataGridView();
            linkAddColumn = new LinkLabel();
            buttonClose = new Button();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvComponents).BeginInit();
            SuspendLayout();

            tlpData.AutoSize = true;
            tlpData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.Padding = new Padding(10);
            tlpData.RowCount = 5;
            for (int i = 0; i < tlpData.RowCount; i++)
            {
                tlpData.RowStyles.Add(new RowStyle());
            }

            tbName.Width = 200;
            tbName.TextChanged += tbName_TextChanged;
            tbType.Width = 120;
            tbType.ReadOnly = true;
            tlpData.Controls.Add(NewLabel("Index Name"), 0, 0);
            tlpData.Controls.Add(tbName, 1, 0);
            tlpData.Controls.Add(NewLabel("Type"), 0, 1);
            tlpData.Controls.Add(tbType, 1, 1);

            dgvComponents.BackgroundColor = SystemColors.Control;
            dgvComponents.BorderStyle = BorderStyle.Fixed3D;
            dgvComponents.Size = new Size(330, 50);
            dgvComponents.RowTemplate.Height = 23;
            dgvComponents.CurrentCellDirtyStateChanged += dgvComponents_CurrentCellDirtyStateChanged;
            dgvComponents.CellValueChanged += dgvComponents_CellValueChanged;
            dgvComponents.CellContentClick += dgvComponents_CellContentClick;
            tlpData.Controls.Add(NewLabel("Index Columns"), 0, 2);
            tlpData.Controls.Add(dgvComponents, 1, 2);

            linkAddColumn.Text = "Add Column";
            linkAddColumn.AutoSize = true;
            linkAddColumn.LinkClicked += linkAddColumn_LinkClicked;
            tlpData.Controls.Add(linkAddColumn, 1, 3);

            buttonClose.Text = "Close";
            buttonClose.Size = new Size(75, 23);
            buttonClose.Anchor = AnchorStyles.Right;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            tlpData.Controls.Add(buttonClose, 1, 4);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageIndex";
            ((ISupportInitialize)dgvComponents).EndInit();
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
