using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Administrator.Properties;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The Design page of the environment panel in basic view: the tables of the environment's one
    /// database. A table's name opens it in the explorer; tables are added and deleted through the
    /// controller, as from the tree.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageTablesDesign : UserControl
    {
        private WelnetixTreeNodeEnvironment _envNode;
        private WelnetixEnvFile _lanridorEnvironmentFile;
        private DataGridViewColumn _tableName;
        private DataGridViewColumn _tableDelete;

        private WelnetixController Controller { get; set; }

        public WelnetixPageTablesDesign(WelnetixController controller)
        {
            DoubleBuffered = true;
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            Controller = controller;

            // The cell order 0 Name, 1 Rows, 2 Columns, 3 Indexes, 4 Data File must match
            // DisplayTableRow.
            _tableName = dgvTables.AddColumn("Name", "Table Name", 200, DataGridViewContentAlignment.NotSet);
            _tableName.ReadOnly = true;
            dgvTables.AddNumericColumn("Rows", "Rows", 100, DataGridViewContentAlignment.MiddleRight, false);
            dgvTables.AddNumericColumn("Columns", "Columns", 70, DataGridViewContentAlignment.MiddleRight, false);
            dgvTables.AddNumericColumn("Indexes", "Indexes", 70, DataGridViewContentAlignment.MiddleRight, false);
            dgvTables.AddColumn("Physical", "Data File", 0, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            _tableDelete = dgvTables.AddImageColumn("Delete", "", Resources.delete);

            labelTables.Content = dgvTables;
            labelTables.AddLink("Add Table").LinkClicked += (s, a) => AddTable();
            labelTables.ToggleClicked += (s, a) => RefreshScroll();
        }

        public void InitializePanel(WelnetixTreeNodeEnvironment treeNode)
        {
            _envNode = treeNode;
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            basadToggle.Initialize(Controller, _lanridorEnvironmentFile);
        }

        public void UpdatePanel()
        {
            basadToggle.AdvancedMode = _lanridorEnvironmentFile.AdvancedMode;
            header.Text = _lanridorEnvironmentFile.FileName;

            dgvTables.SuspendLayout();
            dgvTables.Rows.Clear();
            foreach (LanridorTable table in Database.Tables)
            {
                DataGridViewRow row = dgvTables.Rows[dgvTables.Rows.Add()];
                row.Tag = table;
                DisplayTableRow(row, table);
            }
            dgvTables.ResumeLayout();
            labelTables.RefreshContent();
        }

        public void RefreshScroll()
        {
            if (labelTables.IsExpanded)
            {
                dgvTables.AdjustHeight(0);
            }
        }

        public void EndEdit()
        {
            dgvTables.EndEdit();
        }

        /// <summary>
        /// Basic view shows the first database only.
        /// </summary>
        private LanridorDatabase Database
        {
            get { return _lanridorEnvironmentFile.Content.Databases[0]; }
        }

        private void DisplayTableRow(DataGridViewRow row, LanridorTable table)
        {
            row.Cells[0].Value = table.Name;
            row.Cells[1].Value = table.Cardinality;
            row.Cells[2].Value = table.Columns.Length;
            row.Cells[3].Value = table.Indexes.Length;
            row.Cells[4].Value = table.Nodes.Length == 0 ? null : table.Nodes[0].Physical;
        }

        /// <summary>
        /// Basic view has no Tables folder while the database has no table, so the first table
        /// gets one before the controller adds it.
        /// </summary>
        private void AddTable()
        {
            try
            {
                if (_envNode.Nodes.Count == 0)
                {
                    _envNode.Nodes.Add(new WelnetixTreeNodeTables(Controller, _lanridorEnvironmentFile, Database));
                }
                if (Controller.AddTable(_envNode, Database) != null)
                {
                    _lanridorEnvironmentFile.SetModifiedFlag(true);
                }
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void dgvTables_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var table = dgvTables.Rows[e.RowIndex].Tag as LanridorTable;
            if (table == null) return;

            if (e.ColumnIndex == _tableDelete.Index)
            {
                if (Controller.DeleteTable(_envNode, table))
                {
                    _lanridorEnvironmentFile.SetModifiedFlag(true);
                    dgvTables.Rows.RemoveAt(e.RowIndex);
                    labelTables.RefreshContent();
                    RefreshScroll();
                }
            }
        }

        /// <summary>
        /// A click on a table's name opens the table.
        /// </summary>
        private void dgvTables_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != _tableName.Index) return;

            var table = dgvTables.Rows[e.RowIndex].Tag as LanridorTable;
            if (table != null)
            {
                _envNode.SelectTableNode(table);
            }
        }

        private TableLayoutPanel tlpData;
        private WelnetixHeaderLabel header;
        private WelnetixToggleBasicAdvanced basadToggle;
        private WelnetixCollapsiblePanel labelTables;
        private WelnetixDataGridView dgvTables;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            header = new WelnetixHeaderLabel();
            basadToggle = new WelnetixToggleBasicAdvanced();
            labelTables = new WelnetixCollapsiblePanel();
            dgvTables = new WelnetixDataGridView();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvTables).BeginInit();
            SuspendLayout();

            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.RowCount = 3;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            header.AutoSize = true;
            header.Dock = DockStyle.Fill;
            header.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            header.Padding = new Padding(3);
            header.TextAlign = ContentAlignment.MiddleLeft;
            tlpData.Controls.Add(header, 0, 0);
            tlpData.SetColumnSpan(header, 2);
            basadToggle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            basadToggle.AutoSize = true;
            tlpData.Controls.Add(basadToggle, 1, 1);

            labelTables.PromptText = "Tables";
            labelTables.Dock = DockStyle.Fill;
            tlpData.Controls.Add(labelTables, 0, 2);

            dgvTables.BackgroundColor = SystemColors.Window;
            dgvTables.BorderStyle = BorderStyle.Fixed3D;
            dgvTables.Dock = DockStyle.Top;
            dgvTables.CellContentClick += dgvTables_CellContentClick;
            dgvTables.CellClick += dgvTables_CellClick;
            tlpData.Controls.Add(dgvTables, 1, 2);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageTablesDesign";
            Size = new Size(800, 500);
            ((ISupportInitialize)dgvTables).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
