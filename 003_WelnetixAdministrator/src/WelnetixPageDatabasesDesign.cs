/*
 * Lets an environment file's nodes be edited in a grid and lists its databases in a second grid,
 * with one row for each pairing of a database with one of its nodes. The constructor builds the
 * columns and wires the Add links and collapse toggles of both sections. InitializePanel must come
 * before UpdatePanel, because UpdatePanel reads the environment file it stores. Node names and
 * connection strings are written to the node as cells change. Database rows are read-only and
 * change only through the Edit pop-up, the controller's delete, or a node rename. Changes made
 * here set the file's modified flag, except for edits made in the database pop-up. _inProgress
 * keeps refills of the node grid from being taken as user edits.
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
    /// The Design page of the environment panel in advanced view: the environment's nodes, edited
    /// in place, and its databases, one row per database node. A database node is edited in the
    /// pop-up of WelnetixPageDatabaseNode; a database's name opens it in the explorer.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageDatabasesDesign : UserControl
    {
        /// <summary>
        /// Passed to the controller on add and delete, and used to select a database in the
        /// explorer.
        /// </summary>
        private WelnetixTreeNodeEnvironment _envNode;
        private WelnetixEnvFile _lanridorEnvironmentFile;
        private DataGridViewColumn _nodeName;
        private DataGridViewColumn _nodeConnection;
        private DataGridViewColumn _databaseName;
        private DataGridViewColumn _databaseEdit;
        private DataGridViewColumn _databaseDelete;
        /// <summary>
        /// True while DisplayNodeGrid writes cells, so dgvNodes_CellValueChanged ignores those
        /// writes.
        /// </summary>
        private bool _inProgress;

        private WelnetixController Controller { get; set; }

        public WelnetixPageDatabasesDesign(WelnetixController controller)
        {
            DoubleBuffered = true;
            InitializeComponent();

            // In the designer the constructor stops here: no columns or links are added, and
            // Controller stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            Controller = controller;

            // The cell order 0 Name, 1 Type, 2 Connection String must match DisplayNodeRow.
            _nodeName = dgvNodes.AddColumn("Name", "Node Name", 200, DataGridViewContentAlignment.NotSet);
            dgvNodes.AddColumn("Type", "Type", 120, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            // Left editable, like Name; dgvNodes_CellValueChanged writes edits in either column
            // back to the node.
            _nodeConnection = dgvNodes.AddColumn("ConnectionString", "Connection String", 0, DataGridViewContentAlignment.NotSet);

            // The cell order 0 Database, 1 Node, 2 Type, 3 Data Source, 4 Tables must match
            // DisplayDatabaseRow.
            _databaseName = dgvDatabases.AddColumn("Name", "Database Name", 200, DataGridViewContentAlignment.NotSet);
            // Read-only because a click on a database's name is handled by dgvDatabases_CellClick,
            // which opens it.
            _databaseName.ReadOnly = true;
            dgvDatabases.AddColumn("Node", "Node", 120, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvDatabases.AddColumn("Type", "Type", 100, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvDatabases.AddColumn("Physical", "Data Source", 0, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            // Filled with the length of the database's Tables array.
            dgvDatabases.AddNumericColumn("Tables", "Tables", 70, DataGridViewContentAlignment.MiddleRight, false);
            _databaseEdit = dgvDatabases.AddImageColumn("Edit", "", Resources.edit);
            _databaseDelete = dgvDatabases.AddImageColumn("Delete", "", Resources.delete);

            labelNodes.Content = dgvNodes;
            labelNodes.AddLink("Add Node").LinkClicked += (s, a) => AddNewNode();
            // Collapsing or expanding either section resizes the grids that are still expanded.
            labelNodes.ToggleClicked += (s, a) => RefreshScroll();
            labelDatabases.Content = dgvDatabases;
            labelDatabases.AddLink("Add Database").LinkClicked += (s, a) => AddNewDatabase();
            labelDatabases.ToggleClicked += (s, a) => RefreshScroll();
        }

        public void InitializePanel(WelnetixTreeNodeEnvironment treeNode)
        {
            _envNode = treeNode;
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            // The toggle is bound once per tree node; UpdatePanel only brings its mode in line
            // with the file.
            basadToggle.Initialize(Controller, _lanridorEnvironmentFile);
        }

        public void UpdatePanel()
        {
            basadToggle.AdvancedMode = _lanridorEnvironmentFile.AdvancedMode;
            header.Text = _lanridorEnvironmentFile.FileName;
            DisplayNodeGrid();
            DisplayDatabaseGrid();
        }

        public void RefreshScroll()
        {
            // A collapsed grid is not resized.
            if (labelNodes.IsExpanded)
            {
                dgvNodes.AdjustHeight(0);
            }
            if (labelDatabases.IsExpanded)
            {
                dgvDatabases.AdjustHeight(0);
            }
        }

        public void EndEdit()
        {
            // Commits any cell being edited, so a typed value reaches dgvNodes_CellValueChanged
            // and the node.
            dgvNodes.EndEdit();
            dgvDatabases.EndEdit();
        }

        public void AddNewDatabase()
        {
            try
            {
                // If the controller throws, the modified flag is not set and the grid is not
                // redrawn.
                Controller.AddNewDatabase(_envNode);
                _lanridorEnvironmentFile.SetModifiedFlag(true);
                DisplayDatabaseGrid();
                RefreshScroll();
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// A new node is added to the environment and placed in each of its databases.
        /// </summary>
        public void AddNewNode()
        {
            try
            {
                // Both grids are refilled because the new node gives each database another row.
                _lanridorEnvironmentFile.Content.AddNode();
                _lanridorEnvironmentFile.SetModifiedFlag(true);
                DisplayNodeGrid();
                DisplayDatabaseGrid();
                RefreshScroll();
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void DisplayNodeGrid()
        {
            try
            {
                // Set before Rows.Clear and the cell writes; the finally block clears it even if a
                // row fails.
                _inProgress = true;
                dgvNodes.SuspendLayout();
                dgvNodes.Rows.Clear();
                foreach (LanridorEnvironmentNode node in _lanridorEnvironmentFile.Content.Nodes)
                {
                    DataGridViewRow row = dgvNodes.Rows[dgvNodes.Rows.Add()];
                    row.Tag = node;
                    row.Cells[0].Value = node.Name;
                    row.Cells[1].Value = WelnetixEnum.GetStringValue(node.Type);
                    row.Cells[2].Value = node.ConnectionString;
                }
                dgvNodes.ResumeLayout();
            }
            finally
            {
                _inProgress = false;
            }
            labelNodes.RefreshContent();
        }

        private void DisplayDatabaseGrid()
        {
            dgvDatabases.SuspendLayout();
            dgvDatabases.Rows.Clear();
            // For example, two databases with three nodes each give six rows; a database with no
            // nodes gives none.
            foreach (LanridorDatabase db in _lanridorEnvironmentFile.Content.Databases)
            {
                foreach (LanridorDatabaseNode dbNode in db.Nodes)
                {
                    DataGridViewRow row = dgvDatabases.Rows[dgvDatabases.Rows.Add()];
                    row.Tag = dbNode;
                    DisplayDatabaseRow(row, dbNode);
                }
            }
            dgvDatabases.ResumeLayout();
            labelDatabases.RefreshContent();
        }

        private void DisplayDatabaseRow(DataGridViewRow row, LanridorDatabaseNode dbNode)
        {
            row.Cells[0].Value = dbNode.Database.Name;
            // A database node without a node leaves the Node cell empty.
            row.Cells[1].Value = dbNode.Node == null ? null : dbNode.Node.Name;
            row.Cells[2].Value = dbNode.DatabaseType.ToString();
            row.Cells[3].Value = dbNode.Physical;
            row.Cells[4].Value = dbNode.Database.Tables.Length;
        }

        /// <summary>
        /// A node's name and connection string are written to it as they are edited; the database
        /// rows show the new name.
        /// </summary>
        private void dgvNodes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips changes made while the grid is being refilled, and the header row.
            if (_inProgress || e.RowIndex < 0) return;

            var node = dgvNodes.Rows[e.RowIndex].Tag as LanridorEnvironmentNode;
            if (node == null) return;

            // Convert.ToString turns a null cell into "". Clearing a connection string that is
            // already null compares "" with "" and records no change.
            string value = Convert.ToString(dgvNodes[e.ColumnIndex, e.RowIndex].Value);
            if (e.ColumnIndex == _nodeName.Index && value != node.Name)
            {
                node.Name = value;
                // The database grid is refilled because its Node column shows node names.
                DisplayDatabaseGrid();
            }
            else if (e.ColumnIndex == _nodeConnection.Index && value != (node.ConnectionString ?? string.Empty))
            {
                node.ConnectionString = value;
            }
            else
            {
                // Unchanged values and the read-only Type column leave the modified flag
                // untouched.
                return;
            }
            _lanridorEnvironmentFile.SetModifiedFlag(true);
        }

        private void dgvDatabases_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;

            try
            {
                DataGridViewRow row = dgvDatabases.Rows[e.RowIndex];
                var dbNode = row.Tag as LanridorDatabaseNode;
                if (dbNode == null)
                {
                    throw new Exception("Internal error (null database node)");
                }

                if (e.ColumnIndex == _databaseEdit.Index)
                {
                    var page = new WelnetixPageDatabaseNode();
                    // Only this row is redrawn, and the modified flag is not set here.
                    page.DataChanged += (s, a) => DisplayDatabaseRow(row, dbNode);
                    page.InitializePage(_lanridorEnvironmentFile, dbNode, true);
                    page.Show(row.Cells[0]);
                }
                else if (e.ColumnIndex == _databaseDelete.Index)
                {
                    // Only when the controller reports the deletion is the grid refilled. The
                    // whole grid is rebuilt because every row of that database, one per node, goes
                    // away.
                    if (Controller.DeleteDatabase(_envNode, dbNode.Database))
                    {
                        _lanridorEnvironmentFile.SetModifiedFlag(true);
                        DisplayDatabaseGrid();
                        RefreshScroll();
                    }
                }
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// A click on a database's name opens the database.
        /// </summary>
        private void dgvDatabases_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Name column of a data row opens the database.
            if (e.RowIndex < 0 || e.ColumnIndex != _databaseName.Index) return;

            var dbNode = dgvDatabases.Rows[e.RowIndex].Tag as LanridorDatabaseNode;
            if (dbNode != null)
            {
                _envNode.SelectDatabase(dbNode.Database);
            }
        }

        private TableLayoutPanel tlpData;
        private WelnetixHeaderLabel header;
        private WelnetixToggleBasicAdvanced basadToggle;
        private WelnetixCollapsiblePanel labelNodes;
        private WelnetixDataGridView dgvNodes;
        private WelnetixCollapsiblePanel labelDatabases;
        private WelnetixDataGridView dgvDatabases;

        /// <summary>
        /// Five section rows: header in row 0, Basic/Advanced toggle in row 1, nodes in row 2,
        /// databases in row 3. Row 4 takes the height left over.
        /// </summary>
        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            header = new WelnetixHeaderLabel();
            basadToggle = new WelnetixToggleBasicAdvanced();
            labelNodes = new WelnetixCollapsiblePanel();
            dgvNodes = new WelnetixDataGridView();
            labelDatabases = new WelnetixCollapsiblePanel();
            dgvDatabases = new WelnetixDataGridView();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvNodes).BeginInit();
            ((ISupportInitialize)dgvDatabases).BeginInit();
            SuspendLayout();

            WelnetixLayout.SetSections(tlpData, 5);
            WelnetixLayout.AddDesignHeader(tlpData, header, basadToggle);
            WelnetixLayout.AddGridSection(tlpData, 2, labelNodes, "Nodes", dgvNodes);
            dgvNodes.CellValueChanged += dgvNodes_CellValueChanged;
            WelnetixLayout.AddGridSection(tlpData, 3, labelDatabases, "Databases", dgvDatabases);
            dgvDatabases.CellContentClick += dgvDatabases_CellContentClick;
            dgvDatabases.CellClick += dgvDatabases_CellClick;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageDatabasesDesign";
            Size = new Size(800, 500);
            ((ISupportInitialize)dgvNodes).EndInit();
            ((ISupportInitialize)dgvDatabases).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
