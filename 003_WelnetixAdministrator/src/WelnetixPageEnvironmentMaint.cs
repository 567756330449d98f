/*
 * Lists the environment's tables in a check-box grid and starts update runs on the checked ones.
 * InitializePanel must come first: it creates the page's one WelnetixTaskUpdate, hooks its Started
 * and Completed events and hands it to the environment file. UpdatePanel then builds the grid
 * through GetLayout and DisplayRows, which fill _nodes with info objects tied to their rows. Check
 * changes cascade in dgvTables_CheckedChanged, and UpdateSelection copies the checks into the
 * selected flags of _nodes. ExecuteUpdate gives _nodes, the task and the thread count to Prepare,
 * and runs only once Started has fired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The Maintenance page of the environment panel: the tables to update, grouped under their
    /// node and database when there are several, with a check box each. ExecuteUpdate runs an
    /// update task (Tools menu) through WelnetixTaskUpdate, which fills in the progress; the past
    /// runs of this session can be shown again from the history list.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageEnvironmentMaint : UserControl
    {
        /// <summary>
        /// Set by InitializePanel; the rest of the page reads its Status, Content and UpdateTable.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;
        /// <summary>
        /// Created by the first InitializePanel and kept for the page's life, always bound to
        /// dgvTables.
        /// </summary>
        private WelnetixTaskUpdate _taskUpdate;
        /// <summary>
        /// The nodes, databases and tables of the grid, each with its row; every run uses them.
        /// </summary>
        private List<WelnetixTaskUpdateInfo.NodeInfo> _nodes;
        /// <summary>
        /// The names of the environment's nodes, databases and tables the grid was built from; the
        /// grid is built again only when they change.
        /// </summary>
        private string _layout;
        /// <summary>
        /// Set by the Started handler; ExecuteUpdate clears it before Prepare and reads it
        /// afterwards to know whether there is anything to run.
        /// </summary>
        private bool _started;
        /// <summary>
        /// True while rows are rebuilt or a history entry is replayed, so dgvTables_CheckedChanged
        /// ignores the check values written by code.
        /// </summary>
        private bool _inProgress;

        /// <summary>
        /// Both are raised from the task's handlers, after the Cancel button and history list have
        /// been switched for the new state.
        /// </summary>
        public event EventHandler UpdateStarted;
        public event EventHandler UpdateCompleted;

        public WelnetixPageEnvironmentMaint(WelnetixController controller)
        {
            DoubleBuffered = true;
            InitializeComponent();

            // In the designer the grid gets no columns and no events are hooked.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // WelnetixTaskUpdate finds its cells by these column names; the check box is cell 0.
            dgvTables.AddChoiceColumn();
            dgvTables.AddColumn("Name", "Name", 0, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            WelnetixLayout.BlankEmptyImages(dgvTables, dgvTables.AddImageColumn("Progress", "", null).Index);
            dgvTables.AddColumn("Status", "Status", 150, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvTables.AddColumn("Date", "Date", 130, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            dgvTables.AddColumn("Rows", "Rows", 100, DataGridViewContentAlignment.MiddleRight).ReadOnly = true;
            dgvTables.AddColumn("Keywords", "Keywords", 100, DataGridViewContentAlignment.MiddleRight).ReadOnly = true;
            dgvTables.AddColumn("Elapsed", "Elapsed", 80, DataGridViewContentAlignment.MiddleRight).ReadOnly = true;
            // Header check changes only need the selection copied; a single row's change goes
            // through the cascade first.
            dgvTables.CheckedChanged += dgvTables_CheckedChanged;
            dgvTables.HeaderCheckedChanged += (s, a) => UpdateSelection();
            dgvTables.CellClick += dgvTables_CellClick;
        }

        public void InitializePanel(WelnetixTreeNodeEnvironment treeNode)
        {
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;

            // Threads beyond the host's cores are not offered.
            numThreads.Maximum = Math.Max(1, _lanridorEnvironmentFile.Host.TotalCores);

            // Only the first call creates the task and hooks its events, so the handlers are never
            // added twice.
            if (_taskUpdate == null)
            {
                _taskUpdate = new WelnetixTaskUpdate(_lanridorEnvironmentFile, dgvTables);
                _taskUpdate.Started += (s, a) =>
                {
                    // History is locked while a run writes to the rows; _started tells
                    // ExecuteUpdate that Prepare found work.
                    _started = true;
                    buttonCancel.Enabled = true;
                    cbHistory.Enabled = false;
                    if (UpdateStarted != null)
                    {
                        UpdateStarted(this, EventArgs.Empty);
                    }
                };
                _taskUpdate.Completed += (s, a) =>
                {
                    buttonCancel.Enabled = false;
                    cbHistory.Enabled = true;
                    // A run that reached the engine can be looked at again.
                    WelnetixTaskUpdateInfo info = _taskUpdate.UpdateInfo;
                    // Insert at 0 keeps the newest run at the top of the list, and the Contains
                    // check stops the same info object from being listed twice.
                    if (info != null && info.taskID != 0 && !cbHistory.Items.Contains(info))
                    {
                        cbHistory.Items.Insert(0, info);
                    }
                    if (UpdateCompleted != null)
                    {
                        UpdateCompleted(this, EventArgs.Empty);
                    }
                };
                _lanridorEnvironmentFile.UpdateTask = _taskUpdate;
            }
        }

        /// <summary>
        /// Builds the grid when the environment's layout changed (not while an update runs) and
        /// checks the table that a table panel asked to update.
        /// </summary>
        public void UpdatePanel()
        {
            // While indexing, the rows belong to the running task, so neither the layout nor the
            // check boxes are touched.
            if (_lanridorEnvironmentFile.Status != WelnetixEnvFile.STATUS.INDEXING)
            {
                string layout = GetLayout(_lanridorEnvironmentFile.Content);
                // Comparing layout strings keeps the checks and progress of an unchanged grid; a
                // table added to a database changes the string and rebuilds every row, clearing
                // all checks.
                if (layout != _layout)
                {
                    _layout = layout;
                    DisplayRows(_lanridorEnvironmentFile.Content);
                }

                LanridorTable table = _lanridorEnvironmentFile.UpdateTable;
                if (table != null)
                {
                    // Cleared before selecting, so one request is served only once.
                    _lanridorEnvironmentFile.UpdateTable = null;
                    SelectTable(table);
                }
            }
        }

        /// <summary>
        /// Brings the first checked row into view.
        /// </summary>
        public void RefreshScroll()
        {
            foreach (DataGridViewRow row in dgvTables.Rows)
            {
                // AddRow puts false in every check cell, so the cast always finds a bool; with no
                // checked row nothing scrolls.
                if ((bool)row.Cells[0].Value)
                {
                    dgvTables.ScrollRowIntoView(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the task on the checked rows; with none checked, WelnetixTaskUpdate asks whether
        /// to update everything.
        /// </summary>
        public void ExecuteUpdate(string task)
        {
            // A second run is refused while the environment is indexing.
            if (_lanridorEnvironmentFile.Status == WelnetixEnvFile.STATUS.INDEXING)
            {
                WelnetixMessageBox.Info("An update is in progress.");
                return;
            }
            // _layout starts null, so the first UpdatePanel always differs from GetLayout's string
            // and builds _nodes.
            if (_nodes == null)
            {
                UpdatePanel();
            }

            try
            {
                // Commits a check box still being edited, so its value reaches the selected flags
                // before Prepare reads them.
                dgvTables.EndEdit();
                var info = new WelnetixTaskUpdateInfo();
                info.task = task;
                info.maxThreads = (int)numThreads.Value;
                // The list is shared with the grid: the selected flags set by UpdateSelection are
                // what the task sees, and each info carries its own grid row.
                info.nodes = _nodes;

                // Prepare raises Started only when there is something to run.
                _started = false;
                _taskUpdate.Prepare(info);
                if (_started)
                {
                    _taskUpdate.ExecuteAsync();
                }
            }
            catch (Exception ex)
            {
                // Errors from Prepare or from starting the run are shown in a message box instead
                // of leaving the method.
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// Joins the names with separators; e.g. nodes A and B and database D with tables T1 and T2
        /// give "A/B/D:T1,T2,". UpdatePanel rebuilds only when this string differs from the last
        /// one.
        /// </summary>
        private static string GetLayout(LanridorEnvironment content)
        {
            var sb = new StringBuilder();
            foreach (LanridorEnvironmentNode node in content.Nodes)
            {
                sb.Append(node.Name).Append('/');
            }
            foreach (LanridorDatabase db in content.Databases)
            {
                sb.Append(db.Name).Append(':');
                foreach (LanridorTable table in db.Tables)
                {
                    sb.Append(table.Name).Append(',');
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A grid environment has a row per node, and several databases a row each; the tables
        /// come under them, indented. A simple environment lists its tables only.
        /// </summary>
        private void DisplayRows(LanridorEnvironment content)
        {
            try
            {
                // Holds off dgvTables_CheckedChanged while AddRow writes false into each check
                // box.
                _inProgress = true;
                dgvTables.SuspendLayout();
                dgvTables.ClearAnimation();
                dgvTables.Rows.Clear();
                // The old info objects go with their rows; a history entry is given this new list
                // when it is shown.
                _nodes = new List<WelnetixTaskUpdateInfo.NodeInfo>();

                var envNodes = new List<LanridorEnvironmentNode>(content.Nodes);
                // A null node stands for an environment without nodes: it gets no row but still
                // holds the databases, so _nodes always has at least one entry.
                if (envNodes.Count == 0)
                {
                    envNodes.Add(null);
                }

                foreach (LanridorEnvironmentNode envNode in envNodes)
                {
                    var nodeInfo = new WelnetixTaskUpdateInfo.NodeInfo(envNode);
                    nodeInfo.dgv = dgvTables;
                    if (envNode != null)
                    {
                        nodeInfo.row = AddRow(envNode.Name, 0, nodeInfo);
                    }
                    _nodes.Add(nodeInfo);

                    foreach (LanridorDatabase db in content.Databases)
                    {
                        var dbInfo = new WelnetixTaskUpdateInfo.DatabaseInfo(nodeInfo, db);
                        dbInfo.dgv = dgvTables;
                        // A single database gets no row; dbInfo.row stays null, which the cascade
                        // and UpdateSelection test for.
                        if (content.Databases.Length > 1)
                        {
                            dbInfo.row = AddRow(db.Name, envNode == null ? 0 : 1, dbInfo);
                        }
                        nodeInfo.databases.Add(dbInfo);

                        // E.g. two nodes and three databases put nodes at 0, databases at 1 and
                        // tables at 2; no nodes and one database put tables at 0. Every node
                        // repeats all databases and tables, so with two nodes each table has two
                        // rows.
                        int level = (envNode == null ? 0 : 1) + (content.Databases.Length > 1 ? 1 : 0);
                        foreach (LanridorTable table in db.Tables)
                        {
                            var tableInfo = new WelnetixTaskUpdateInfo.TableInfo(dbInfo, table);
                            tableInfo.dgv = dgvTables;
                            tableInfo.row = AddRow(table.Name, level, tableInfo);
                            // The last build the environment knows of is shown until a run
                            // replaces it.
                            tableInfo.row.Cells["Date"].Value = WelnetixStaticClass.FormatDate(table.DateBuilt, true, false);
                            // A cardinality of 0 leaves the Rows cell blank instead of showing 0.
                            if (table.Cardinality != 0)
                            {
                                tableInfo.row.Cells["Rows"].Value = WelnetixStaticClass.FormatNumber(table.Cardinality);
                            }
                            dbInfo.tables.Add(tableInfo);
                        }
                    }
                }
                dgvTables.UpdateChoiceHeaderUI();
            }
            finally
            {
                // Runs even when reading the content throws, so the grid is not left suspended and
                // check changes are not ignored for good.
                dgvTables.ResumeLayout();
                _inProgress = false;
            }
        }

        private DataGridViewRow AddRow(string name, int level, object info)
        {
            DataGridViewRow row = dgvTables.Rows[dgvTables.Rows.Add()];
            row.Cells[0].Value = false;
            // Four spaces per level; e.g. level 2 puts eight spaces before the table name.
            row.Cells["Name"].Value = new string(' ', level * 4) + name;
            // The handlers cast the Tag to learn whether a row is a node, database or table.
            row.Tag = info;
            return row;
        }

        private void SelectTable(LanridorTable table)
        {
            foreach (DataGridViewRow row in dgvTables.Rows)
            {
                var tableInfo = row.Tag as WelnetixTaskUpdateInfo.TableInfo;
                // Matched by table and database names, so under several nodes every row of that
                // table is checked; all other rows, node and database rows included, are cleared.
                row.Cells[0].Value = tableInfo != null && tableInfo.lanridorTable.Name == table.Name &&
                    tableInfo.lanridorTable.Database.Name == table.Database.Name;
            }
            // The selected flags follow the new checks.
            UpdateSelection();
        }

        /// <summary>
        /// A row checked or cleared takes the rows under it along; a node or database row is
        /// checked when all rows under it are.
        /// </summary>
        private void dgvTables_CheckedChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped during rebuilds and history replays, and for a negative row index, which is
            // no data row.
            if (_inProgress || e.RowIndex < 0) return;

            DataGridViewRow row = dgvTables.Rows[e.RowIndex];
            bool value = (bool)row.Cells[0].Value;
            // A table row's Tag is a TableInfo, so both casts give null and only the upward pass
            // below applies to it.
            var nodeInfo = row.Tag as WelnetixTaskUpdateInfo.NodeInfo;
            var dbInfo = row.Tag as WelnetixTaskUpdateInfo.DatabaseInfo;
            if (nodeInfo != null)
            {
                foreach (WelnetixTaskUpdateInfo.DatabaseInfo db in nodeInfo.databases)
                {
                    SetDatabase(db, value);
                }
            }
            else if (dbInfo != null)
            {
                SetDatabase(dbInfo, value);
            }

            // Upward pass over every node: a database row is checked only when all its tables are,
            // a node row only when all its databases are; e.g. checking one of two tables leaves
            // the database and node cleared, checking the second sets both.
            foreach (WelnetixTaskUpdateInfo.NodeInfo node in _nodes)
            {
                bool allDatabases = true;
                foreach (WelnetixTaskUpdateInfo.DatabaseInfo db in node.databases)
                {
                    // A database without tables keeps its own check.
                    bool allTables = db.tables.Count != 0 || db.row == null || (bool)db.row.Cells[0].Value;
                    foreach (WelnetixTaskUpdateInfo.TableInfo table in db.tables)
                    {
                        allTables &= (bool)table.row.Cells[0].Value;
                    }
                    if (db.row != null)
                    {
                        db.row.Cells[0].Value = allTables;
                    }
                    // Databases without a row still count toward their node.
                    allDatabases &= allTables;
                }
                if (node.row != null)
                {
                    node.row.Cells[0].Value = allDatabases;
                }
            }
            UpdateSelection();
        }

        /// <summary>
        /// Writes the check to the database row, when it has one, and to each of its table rows.
        /// </summary>
        private static void SetDatabase(WelnetixTaskUpdateInfo.DatabaseInfo dbInfo, bool value)
        {
            if (dbInfo.row != null)
            {
                dbInfo.row.Cells[0].Value = value;
            }
            foreach (WelnetixTaskUpdateInfo.TableInfo table in dbInfo.tables)
            {
                table.row.Cells[0].Value = value;
            }
        }

        /// <summary>
        /// The selection WelnetixTaskUpdate reads is that of the check boxes.
        /// </summary>
        private void UpdateSelection()
        {
            // Nothing to copy before the first DisplayRows.
            if (_nodes == null) return;

            foreach (WelnetixTaskUpdateInfo.NodeInfo node in _nodes)
            {
                // Nodes and databases without a row come out unselected here, apart from the node
                // case below.
                node.selected = node.row != null && (bool)node.row.Cells[0].Value;
                foreach (WelnetixTaskUpdateInfo.DatabaseInfo db in node.databases)
                {
                    db.selected = db.row != null && (bool)db.row.Cells[0].Value;
                    foreach (WelnetixTaskUpdateInfo.TableInfo table in db.tables)
                    {
                        table.selected = (bool)table.row.Cells[0].Value;
                    }
                }
                // A node without a row of its own is selected when all its database rows are.
                if (node.row == null)
                {
                    // E.g. no nodes and databases A and B: the node is selected only when both
                    // database rows are checked. With a single database, whose selected is false
                    // for lack of a row, the node is never selected; with no databases TrueForAll
                    // gives true.
                    node.selected = node.databases.TrueForAll(db => db.selected);
                }
            }
            dgvTables.UpdateChoiceHeaderUI();
            // Repaints the grid so the check marks set by code show at once.
            dgvTables.Invalidate();
        }

        /// <summary>
        /// A failed run leaves "Click here to see the error." on a row, with the error in the
        /// cell's Tag.
        /// </summary>
        private void dgvTables_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only Status cells of data rows are looked at, and only a Tag that is an Exception is
            // shown.
            if (e.RowIndex < 0 || e.ColumnIndex != dgvTables.Columns["Status"].Index) return;

            var ex = dgvTables[e.ColumnIndex, e.RowIndex].Tag as Exception;
            if (ex != null)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button is enabled only between the task's Started and Completed events.
            _taskUpdate.Cancel();
        }

        private void cbHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries are the info objects added when a run completed; any other selection does
            // nothing.
            var info = cbHistory.SelectedItem as WelnetixTaskUpdateInfo;
            if (info == null) return;

            try
            {
                _inProgress = true;
                // The stored info is given the current _nodes, whose rows may belong to a grid
                // rebuilt after that run.
                info.nodes = _nodes;
                _taskUpdate.RefreshHistory(info);
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
            finally
            {
                _inProgress = false;
            }
            // Called after _inProgress is cleared, so the selected flags follow whatever checks
            // the refresh left.
            UpdateSelection();
        }

        private TableLayoutPanel tlpData;
        private WelnetixHeaderLabel header;
        private FlowLayoutPanel flowTools;
        private NumericUpDown numThreads;
        private WelnetixComboBox cbHistory;
        private Button buttonCancel;
        private WelnetixDataGridView dgvTables;

        /// <summary>
        /// Three rows: the header and tools take their own height and the grid the rest; numThreads
        /// stays at 1 to 1 until InitializePanel raises the maximum.
        /// </summary>
        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            header = new WelnetixHeaderLabel();
            flowTools = new FlowLayoutPanel();
            numThreads = new NumericUpDown();
            cbHistory = new WelnetixComboBox();
            buttonCancel = new Button();
            dgvTables = new WelnetixDataGridView();
            tlpData.SuspendLayout();
            flowTools.SuspendLayout();
            ((ISupportInitialize)numThreads).BeginInit();
            ((ISupportInitialize)dgvTables).BeginInit();
            SuspendLayout();

            tlpData.ColumnCount = 1;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.RowCount = 3;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            WelnetixLayout.SetHeader(header);
            header.Text = "Tables to update (Tools menu: Update Indexes, Statistics, PowerSearch, Rollups, Delimited Files)";
            tlpData.Controls.Add(header, 0, 0);

            flowTools.AutoSize = true;
            flowTools.Dock = DockStyle.Fill;
            flowTools.Controls.Add(NewLabel("Threads"));
            numThreads.Minimum = 1;
            numThreads.Maximum = 1;
            numThreads.Width = 50;
            flowTools.Controls.Add(numThreads);
            flowTools.Controls.Add(NewLabel("History"));
            cbHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            cbHistory.Width = 160;
            cbHistory.SelectedIndexChanged += cbHistory_SelectedIndexChanged;
            flowTools.Controls.Add(cbHistory);
            buttonCancel.Text = "Cancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Enabled = false;
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            flowTools.Controls.Add(buttonCancel);
            tlpData.Controls.Add(flowTools, 0, 1);

            dgvTables.BackgroundColor = SystemColors.Window;
            dgvTables.BorderStyle = BorderStyle.Fixed3D;
            dgvTables.Dock = DockStyle.Fill;
            tlpData.Controls.Add(dgvTables, 0, 2);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageEnvironmentMaint";
            Size = new Size(800, 500);
            ((ISupportInitialize)numThreads).EndInit();
            ((ISupportInitialize)dgvTables).EndInit();
            flowTools.ResumeLayout(false);
            flowTools.PerformLayout();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The 8-pixel top margin lowers the label within the tool row.
        /// </summary>
        private static Label NewLabel(string text)
        {
            var label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Margin = new Padding(6, 8, 3, 0);
            return label;
        }
    }
}
