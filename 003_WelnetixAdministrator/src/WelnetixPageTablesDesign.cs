/*
 * Shows the tables of the environment's first database in a grid on the basic-view Design page.
 * The constructor sets up the columns and links, and InitializePanel remembers the tree node and
 * environment file. UpdatePanel then refreshes the header, the mode toggle and the rows, and it
 * relies on InitializePanel having run. The static AddTableColumns and DisplayTables fill any
 * table grid with the same columns, each row tagged with its LanridorTable so clicks can find the
 * table. Adds and deletes go through the controller, and the environment file is marked modified
 * only when the controller reports success.
 */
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
        /// <summary>
        /// The environment's tree node, read through a lambda by the name-click handler, so it can
        /// be set after the columns are added.
        /// </summary>
        private WelnetixTreeNodeEnvironment _envNode;
        private WelnetixEnvFile _lanridorEnvironmentFile;
        /// <summary>
        /// Kept to recognise clicks on the delete image by column index.
        /// </summary>
        private DataGridViewColumn _tableDelete;

        private WelnetixController Controller { get; set; }

        public WelnetixPageTablesDesign(WelnetixController controller)
        {
            DoubleBuffered = true;
            InitializeComponent();

            // In the designer the page stops after its layout, without columns or a controller.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            Controller = controller;

            // The lambda returns _envNode at click time, which is null until InitializePanel runs.
            AddTableColumns(dgvTables, 200, () => _envNode);
            // Added after the four shared columns; DisplayTables fills it only because a column of
            // this name exists.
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

            DisplayTables(dgvTables, Database);
            labelTables.RefreshContent();
        }

        /// <summary>
        /// Only an expanded panel has its grid resized; a collapsed one is resized when the toggle
        /// fires again.
        /// </summary>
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

        /// <summary>
        /// The columns of the tables of a database, here and in the database panel: 0 Name,
        /// 1 Rows, 2 Columns, 3 Indexes, then the Data File when the grid has it, as DisplayTables
        /// fills them. A click on a table's name opens the table from the tree node.
        /// </summary>
        internal static void AddTableColumns(WelnetixDataGridView grid, int nameWidth, Func<WelnetixTreeNode> treeNode)
        {
            DataGridViewColumn name = grid.AddColumn("Name", "Table Name", nameWidth, DataGridViewContentAlignment.NotSet);
            name.ReadOnly = true;
            grid.AddNumericColumn("Rows", "Rows", 100, DataGridViewContentAlignment.MiddleRight, false);
            grid.AddNumericColumn("Columns", "Columns", 70, DataGridViewContentAlignment.MiddleRight, false);
            grid.AddNumericColumn("Indexes", "Indexes", 70, DataGridViewContentAlignment.MiddleRight, false);
            grid.CellClick += (s, e) =>
            {
                // Header clicks (row -1) and clicks outside the name column are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex != name.Index) return;

                var table = grid.Rows[e.RowIndex].Tag as LanridorTable;
                if (table != null)
                {
                    // treeNode is called at click time, so the grid uses whatever node was set
                    // most recently.
                    treeNode().SelectTableNode(table);
                }
            };
        }

        /// <summary>
        /// Rebuilds every row from the database, clearing the grid first so no old rows stay
        /// behind.
        /// </summary>
        internal static void DisplayTables(WelnetixDataGridView grid, LanridorDatabase db)
        {
            grid.SuspendLayout();
            grid.Rows.Clear();
            foreach (LanridorTable table in db.Tables)
            {
                DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                row.Tag = table;
                row.Cells[0].Value = table.Name;
                // Example: a table with 5000 rows, 8 columns and 2 indexes shows 5000, 8 and 2 in
                // cells 1 to 3.
                row.Cells[1].Value = table.Cardinality;
                row.Cells[2].Value = table.Columns.Length;
                row.Cells[3].Value = table.Indexes.Length;
                if (grid.Columns.Contains("Physical"))
                {
                    // A table with no nodes shows an empty Data File; otherwise the physical file
                    // of its first node is shown.
                    row.Cells["Physical"].Value = table.Nodes.Length == 0 ? null : table.Nodes[0].Physical;
                }
            }
            grid.ResumeLayout();
        }

        /// <summary>
        /// Basic view has no Tables folder while the database has no table, so the first table
        /// gets one before the controller adds it.
        /// </summary>
        private void AddTable()
        {
            try
            {
                // An environment node with no child nodes is taken to lack the Tables folder.
                if (_envNode.Nodes.Count == 0)
                {
                    _envNode.Nodes.Add(new WelnetixTreeNodeTables(Controller, _lanridorEnvironmentFile, Database));
                }
                // A null result means no table was added, and the file is not marked modified.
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
            // Header clicks and rows without a table tag are ignored.
            if (e.RowIndex < 0) return;

            var table = dgvTables.Rows[e.RowIndex].Tag as LanridorTable;
            if (table == null) return;

            if (e.ColumnIndex == _tableDelete.Index)
            {
                // The row is removed only after the controller reports the delete, so a refused
                // delete leaves the grid as it was.
                if (Controller.DeleteTable(_envNode, table))
                {
                    _lanridorEnvironmentFile.SetModifiedFlag(true);
                    dgvTables.Rows.RemoveAt(e.RowIndex);
                    labelTables.RefreshContent();
                    RefreshScroll();
                }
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

            WelnetixLayout.SetSections(tlpData, 3);
            WelnetixLayout.AddDesignHeader(tlpData, header, basadToggle);
            WelnetixLayout.AddGridSection(tlpData, 2, labelTables, "Tables", dgvTables);
            dgvTables.CellContentClick += dgvTables_CellContentClick;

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
