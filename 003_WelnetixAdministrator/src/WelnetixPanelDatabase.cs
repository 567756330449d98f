/*
 * Shows one database of an environment file: a header with its name and an unsaved marker, a page
 * editing the name and first node, a grid of all its nodes with an edit image column, and its
 * tables. The constructor builds the grid columns once, before any database is known;
 * InitializePanel binds a tree node and must precede UpdatePanel, RefreshScroll, AddTable and the
 * view toggle, which all read the fields it sets. Edits in either node editor refresh the header
 * and Save through UpdateText. The Design, Maintenance and Activity toggle writes ViewMode on the
 * environment file, and leaving Design selects the environment node in the explorer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Administrator.Properties;
using Welnetix.Metadata;
using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The tab of a database node (advanced view): the database's name and connection, edited in
    /// WelnetixPageDatabaseNode with its Test button, its other nodes when it has several, and its
    /// tables. Maintenance and Activity are those of the environment, as in the table panel.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPanelDatabase : WelnetixUserControl
    {
        /// <summary>
        /// The tables grid reads this through the lambda given in the constructor, so it sees the
        /// node bound later by InitializePanel.
        /// </summary>
        private WelnetixTreeNodeDatabase _databaseNode;
        private WelnetixEnvFile _lanridorEnvironmentFile;
        private LanridorDatabase _lanridorDatabase;
        /// <summary>
        /// Kept so a cell click can be matched to the edit column by its Index.
        /// </summary>
        private DataGridViewColumn _nodeEdit;

        private WelnetixController Controller { get; set; }

        public WelnetixPanelDatabase(WelnetixController controller)
        {
            InitializeComponent();

            // In the Windows Forms designer the rest of the setup is skipped, so only the layout
            // is shown.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            Controller = controller;
            toolStrip.Renderer = new OmniSearchToolStripRenderer();

            // The cell order 0 Node, 1 Type, 2 Data Source must match DisplayNodeGrid.
            dgvNodes.AddColumn("Node", "Node Name", 200, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvNodes.AddColumn("Type", "Type", 100, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvNodes.AddColumn("Physical", "Data Source", 0, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            _nodeEdit = dgvNodes.AddImageColumn("Edit", "", Resources.edit);

            // The lambda defers reading _databaseNode until the grid needs it; at this point it is
            // still null.
            WelnetixPageTablesDesign.AddTableColumns(dgvTables, 0, () => _databaseNode);

            labelDatabase.Content = pageDatabaseNode;
            labelNodes.Content = dgvNodes;
            labelTables.Content = dgvTables;
            // The link and the Add Table tool button both go through AddTable.
            labelTables.AddLink("Add Table").LinkClicked += (s, a) => AddTable();

            // Index 0 is Design and 1 is Maintenance; SelectedIndex is compared with these numbers
            // below.
            toggleButtonGroup.AddButtons(new string[] { "Design", "Maintenance", "Activity" });
        }

        public void InitializePanel(WelnetixTreeNodeDatabase treeNode)
        {
            _databaseNode = treeNode;
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            _lanridorDatabase = treeNode.LanridorDatabase;

            SuspendLayout();
            // Each newly bound database starts in the Design view.
            toggleButtonGroup.SelectedIndex = 0;
            // The page edits the database's name and its first node; it marks the file modified
            // itself.
            pageDatabaseNode.InitializePage(_lanridorEnvironmentFile, _lanridorDatabase.Nodes[0]);
            // Edits in the page refresh the header and the Save button.
            pageDatabaseNode.DataChanged += (s, a) => UpdateText();
            ResumeLayout();
        }

        public void UpdatePanel()
        {
            SuspendLayout();
            UpdateText();

            // The other nodes of the database are listed only when it has several.
            labelNodes.Visible = dgvNodes.Visible = _lanridorDatabase.Nodes.Length > 1;
            // The grid is filled even while hidden, so it is ready if the node count changes.
            DisplayNodeGrid();
            WelnetixPageTablesDesign.DisplayTables(dgvTables, _lanridorDatabase);
            labelTables.RefreshContent();

            toggleButtonGroup.SelectedIndex = 0;
            // ViewMode is written directly, so a later toggle click compares against Design and
            // acts only on a real change.
            _lanridorEnvironmentFile.ViewMode = toggleButtonGroup.SelectedIndex;
            ResumeLayout();
        }

        public void RefreshScroll()
        {
            if (_lanridorDatabase.Nodes.Length > 1)
            {
                // The node grid is sized only when shown, and the tables grid only while its
                // section is expanded.
                dgvNodes.AdjustHeight(0);
            }
            if (labelTables.IsExpanded)
            {
                dgvTables.AdjustHeight(0);
            }
        }

        public void EndEdit()
        {
            dgvNodes.EndEdit();
            dgvTables.EndEdit();
        }

        public void AddTable()
        {
            // A null result means no table was added, and the modified flag is left as it was.
            if (Controller.AddTable(_databaseNode, _lanridorDatabase) != null)
            {
                _lanridorEnvironmentFile.SetModifiedFlag(true);
            }
        }

        public void AddIndexGroup()
        {
            try
            {
                // Only shows a message; nothing changes in the file.
                WelnetixMessageBox.Info("Under construction");
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// As in the table panel: the Maintenance view is chosen, which selects the environment
        /// node, and the update runs there.
        /// </summary>
        public void PerformToolUpdate(string task)
        {
            if (toggleButtonGroup.SelectedIndex != 1)
            {
                toggleButtonGroup.SelectedIndex = 1;
                // Setting SelectedIndex alone does not run the handler, so it is called here to
                // record the view and move the explorer.
                toggleButtonGroup_ButtonClick(toggleButtonGroup, EventArgs.Empty);
            }
            // If the selection is not an environment node, for example because the database node
            // has no environment parent, the task does not run.
            var environmentNode = Controller.Explorer.SelectedNode as WelnetixTreeNodeEnvironment;
            if (environmentNode != null)
            {
                environmentNode.ExecuteUpdate(task);
            }
        }

        /// <summary>
        /// A trailing asterisk marks unsaved changes; Save is enabled only then.
        /// </summary>
        private void UpdateText()
        {
            bool modified = _lanridorEnvironmentFile.IsModified;
            // For example, a database named SALES with unsaved changes shows "SALES*".
            header.Text = modified ? _lanridorDatabase.Name + "*" : _lanridorDatabase.Name;
            tsbSave.Enabled = modified;
        }

        private void DisplayNodeGrid()
        {
            dgvNodes.SuspendLayout();
            // The rows are rebuilt from scratch, and each row's Tag keeps its node for the edit
            // click.
            dgvNodes.Rows.Clear();
            foreach (LanridorDatabaseNode dbNode in _lanridorDatabase.Nodes)
            {
                DataGridViewRow row = dgvNodes.Rows[dgvNodes.Rows.Add()];
                row.Tag = dbNode;
                DisplayNodeRow(row, dbNode);
            }
            dgvNodes.ResumeLayout();
        }

        private void DisplayNodeRow(DataGridViewRow row, LanridorDatabaseNode dbNode)
        {
            // A node without a Node object shows an empty name cell.
            row.Cells[0].Value = dbNode.Node == null ? null : dbNode.Node.Name;
            row.Cells[1].Value = dbNode.DatabaseType.ToString();
            row.Cells[2].Value = dbNode.Physical;
        }

        private void dgvNodes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and clicks outside the edit column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != _nodeEdit.Index) return;

            try
            {
                DataGridViewRow row = dgvNodes.Rows[e.RowIndex];
                var dbNode = row.Tag as LanridorDatabaseNode;
                // Each click builds a new page for that node; its DataChanged redraws only that
                // row and the header.
                var page = new WelnetixPageDatabaseNode();
                page.DataChanged += (s, a) =>
                {
                    DisplayNodeRow(row, dbNode);
                    UpdateText();
                };
                page.InitializePage(_lanridorEnvironmentFile, dbNode, true);
                // The page opens at the row's first cell.
                page.Show(row.Cells[0]);
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            Controller.SaveFile(false);
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Controller.CloseFile();
        }

        /// <summary>
        /// Acts only when the view changes; any view other than Design moves the explorer to the
        /// environment node, which shows it.
        /// </summary>
        private void toggleButtonGroup_ButtonClick(object sender, EventArgs e)
        {
            // An unchanged view does nothing, so clicking the current button has no effect.
            if (_lanridorEnvironmentFile.ViewMode != toggleButtonGroup.SelectedIndex)
            {
                _lanridorEnvironmentFile.ViewMode = toggleButtonGroup.SelectedIndex;
                // Design is shown by this panel itself; the other views belong to the environment
                // node.
                if (toggleButtonGroup.SelectedIndex != 0)
                {
                    var parent = _databaseNode.EnvironmentNode;
                    if (parent != null)
                    {
                        Controller.Explorer.SelectedNode = parent;
                    }
                }
            }
        }

        private TableLayoutPanel tlpContent;
        private WelnetixToggleButtonGroup toggleButtonGroup;
        private ToolStrip toolStrip;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbAddTable;
        private ToolStripButton tsbAddIndexGroup;
        private WelnetixHeaderLabel header;
        private TableLayoutPanel tlpData;
        private WelnetixCollapsiblePanel labelDatabase;
        private WelnetixPageDatabaseNode pageDatabaseNode;
        private WelnetixCollapsiblePanel labelNodes;
        private WelnetixDataGridView dgvNodes;
        private WelnetixCollapsiblePanel labelTables;
        private WelnetixDataGridView dgvTables;

        private void InitializeComponent()
        {
            tlpContent = new TableLayoutPanel();
            toggleButtonGroup = new WelnetixToggleButtonGroup();
            toolStrip = new ToolStrip();
            tsbSave = new ToolStripButton();
            tsbClose = new ToolStripButton();
            tsbAddTable = new ToolStripButton();
            tsbAddIndexGroup = new ToolStripButton();
            header = new WelnetixHeaderLabel();
            tlpData = new TableLayoutPanel();
            labelDatabase = new WelnetixCollapsiblePanel();
            pageDatabaseNode = new WelnetixPageDatabaseNode();
            labelNodes = new WelnetixCollapsiblePanel();
            dgvNodes = new WelnetixDataGridView();
            labelTables = new WelnetixCollapsiblePanel();
            dgvTables = new WelnetixDataGridView();
            tlpContent.SuspendLayout();
            toolStrip.SuspendLayout();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvNodes).BeginInit();
            ((ISupportInitialize)dgvTables).BeginInit();
            SuspendLayout();

            tlpContent.ColumnCount = 1;
            tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpContent.Dock = DockStyle.Fill;
            tlpContent.Padding = new Padding(0, 0, 1, 0);
            tlpContent.RowCount = 4;
            tlpContent.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tlpContent.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            toggleButtonGroup.AutoSize = true;
            toggleButtonGroup.BackColor = Color.LightGray;
            toggleButtonGroup.Dock = DockStyle.Fill;
            toggleButtonGroup.Margin = new Padding(0);
            toggleButtonGroup.ButtonClick += toggleButtonGroup_ButtonClick;
            tlpContent.Controls.Add(toggleButtonGroup, 0, 0);

            toolStrip.BackColor = SystemColors.Control;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Padding = new Padding(6, 7, 5, 0);
            tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSave.Image = Resources.save;
            tsbSave.Text = "Save";
            tsbSave.Click += tsbSave_Click;
            tsbClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbClose.Image = Resources.close;
            tsbClose.Text = "Close";
            tsbClose.Click += tsbClose_Click;
            tsbAddTable.Text = "Add Table";
            tsbAddTable.Click += (s, a) => AddTable();
            tsbAddIndexGroup.Text = "Add Index Group";
            tsbAddIndexGroup.Click += (s, a) => AddIndexGroup();
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbSave, tsbClose, new ToolStripSeparator(), tsbAddTable, tsbAddIndexGroup });
            toolStrip.Dock = DockStyle.Fill;
            tlpContent.Controls.Add(toolStrip, 0, 1);

            WelnetixLayout.SetHeader(header);
            tlpContent.Controls.Add(header, 0, 2);

            tlpData.AutoScroll = true;
            WelnetixLayout.SetSections(tlpData, 4);

            labelDatabase.PromptText = "Database";
            labelDatabase.Dock = DockStyle.Fill;
            tlpData.Controls.Add(labelDatabase, 0, 0);
            pageDatabaseNode.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tlpData.Controls.Add(pageDatabaseNode, 1, 0);

            WelnetixLayout.AddGridSection(tlpData, 1, labelNodes, "Nodes", dgvNodes);
            dgvNodes.CellContentClick += dgvNodes_CellContentClick;
            WelnetixLayout.AddGridSection(tlpData, 2, labelTables, "Tables", dgvTables);
            tlpContent.Controls.Add(tlpData, 0, 3);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpContent);
            Name = "WelnetixPanelDatabase";
            Size = new Size(975, 600);
            ((ISupportInitialize)dgvNodes).EndInit();
            ((ISupportInitialize)dgvTables).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            tlpContent.ResumeLayout(false);
            tlpContent.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
