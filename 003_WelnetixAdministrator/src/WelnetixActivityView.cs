/*
 * Two tree grids show the connections and statements of one engine host, read off the UI thread.
 * InitializePanel sets the scope in two shared fields: a whole host, or one environment file and
 * that file's host. ActivateAsync, which the Refresh link also calls, copies those fields and
 * reads both tables on a task. BeginInvoke then hands them to DisplayActivity on the UI thread,
 * which refills each grid through DisplayRows. InitializePanel must run first, or ActivateAsync
 * does nothing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The Activity page of a host or an environment: the connections and the statements the
    /// engine holds, as WelnetixHost reads them (for an environment, only its own). Grid nodes are
    /// shown as children of their controller row.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixActivityView : UserControl
    {
        /// <summary>
        /// Null until an InitializePanel overload runs; ActivateAsync returns early while it is
        /// null.
        /// </summary>
        private WelnetixHost _lanridorHost;
        /// <summary>
        /// Null on a host page, so the whole host's activity is read; on an environment page the
        /// read covers only that file.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;

        public WelnetixActivityView()
        {
            DoubleBuffered = true;
            InitializeComponent();

            // In the designer no columns, handlers or links are set up, so the page builds without
            // a host.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // The columns follow the DataTables of WelnetixHost.GetOpenConnections and
            // GetOpenStatements one for one after the tree column, which takes the indent.
            dgvConnections.AddColumn("EnvFile", "Environment", 200, DataGridViewContentAlignment.NotSet);
            dgvConnections.AddColumn("Type", "Type", 70, DataGridViewContentAlignment.NotSet);
            dgvConnections.AddNumericColumn("PID", "PID", 60, DataGridViewContentAlignment.MiddleRight, true);
            dgvConnections.AddNumericColumn("ClientPID", "Client PID", 70, DataGridViewContentAlignment.MiddleRight, true);
            dgvConnections.AddColumn("Client", "Client", 0, DataGridViewContentAlignment.NotSet);
            dgvConnections.AddNumericColumn("Port", "Port", 50, DataGridViewContentAlignment.MiddleRight, true);
            dgvConnections.AddDateColumn("Start", "Start Time", false);
            dgvConnections.AddNumericColumn("ID", "ID", 50, DataGridViewContentAlignment.MiddleRight, true);
            // Hidden columns still take their place, so each DataTable value lands in the grid
            // column at the same position.
            dgvConnections.AddColumn("ClientCID", "", 0, DataGridViewContentAlignment.NotSet).Visible = false;
            dgvConnections.AddColumn("EnvRole", "", 0, DataGridViewContentAlignment.NotSet).Visible = false;
            dgvConnections.AddColumn("EnvID", "", 0, DataGridViewContentAlignment.NotSet).Visible = false;
            dgvConnections.AddDateColumn("Last", "Last Activity", false);
            dgvConnections.AddColumn("State", "State", 100, DataGridViewContentAlignment.NotSet);

            dgvStatements.AddColumn("EnvFile", "Environment", 200, DataGridViewContentAlignment.NotSet);
            dgvStatements.AddColumn("Sql", "Statement", 0, DataGridViewContentAlignment.NotSet);
            dgvStatements.AddNumericColumn("Rows", "Rows", 70, DataGridViewContentAlignment.MiddleRight, true);
            dgvStatements.AddColumn("Elapsed", "Elapsed", 60, DataGridViewContentAlignment.MiddleRight);
            dgvStatements.AddColumn("State", "State", 100, DataGridViewContentAlignment.NotSet);
            dgvStatements.AddNumericColumn("ID", "ID", 50, DataGridViewContentAlignment.MiddleRight, true);
            dgvStatements.AddColumn("ConnID", "", 0, DataGridViewContentAlignment.NotSet).Visible = false;
            dgvStatements.AddColumn("ClientCID", "", 0, DataGridViewContentAlignment.NotSet).Visible = false;
            dgvStatements.AddDateColumn("Start", "Start Time", false);
            dgvStatements.AddDateColumn("Last", "Last Activity", false);
            dgvStatements.AddColumn("Type", "Type", 90, DataGridViewContentAlignment.NotSet);
            dgvStatements.AddColumn("CPU", "CPU", 60, DataGridViewContentAlignment.MiddleRight);

            // The grids expand and collapse their node rows only while someone listens.
            dgvConnections.RowExpanded += (s, a) => { };
            dgvStatements.RowExpanded += (s, a) => { };
            // A row that is no parent has no tree image.
            WelnetixLayout.BlankEmptyImages(dgvConnections, 0);
            WelnetixLayout.BlankEmptyImages(dgvStatements, 0);

            labelConnections.Content = dgvConnections;
            labelStatements.Content = dgvStatements;
            // Refresh reads again for the scope the last InitializePanel call set.
            labelConnections.AddLink("Refresh").LinkClicked += (s, a) => ActivateAsync();
        }

        public void InitializePanel(WelnetixTreeNodeHost treeNode)
        {
            _lanridorHost = treeNode.LanridorHost;
            // Clearing the file here makes the next read cover the whole host, even after an
            // environment page used this view.
            _lanridorEnvironmentFile = null;
        }

        public void InitializePanel(WelnetixTreeNodeEnvironment treeNode)
        {
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            // The host comes from the environment file, so host and file always belong together.
            _lanridorHost = _lanridorEnvironmentFile.Host;
        }

        /// <summary>
        /// Reads the activity on a worker thread and shows it when it arrives. A host that is not
        /// connected, or a failed read, shows empty grids.
        /// </summary>
        public void ActivateAsync()
        {
            if (_lanridorHost == null) return;

            // The answer is handed to the UI thread through the handle, so it must exist.
            if (!IsHandleCreated) CreateHandle();

            // The task works on these copies, so an InitializePanel call made while a read runs
            // cannot mix one page's host with another page's file.
            WelnetixHost host = _lanridorHost;
            WelnetixEnvFile envFile = _lanridorEnvironmentFile;
            Task.Factory.StartNew(() =>
            {
                DataTable connections = null, statements = null;
                if (host.IsConnected)
                {
                    // Example: a host page has envFile null, so both tables come from the host; an
                    // environment page asks the file for its own tables.
                    connections = envFile == null ? host.OpenConnections : envFile.OpenConnections;
                    statements = envFile == null ? host.OpenStatements : envFile.OpenStatements;
                }
                // Calling BeginInvoke on a disposed control throws, so a page closed during the
                // read drops the answer.
                if (!IsDisposed)
                {
                    // BeginInvoke does not wait, so the task ends at once and the grids fill when
                    // the UI thread runs the queued call.
                    BeginInvoke((MethodInvoker)(() => DisplayActivity(connections, statements)));
                }
            });
        }

        private void DisplayActivity(DataTable connections, DataTable statements)
        {
            // The control can be disposed between queueing and this run, so the check is made
            // again on the UI thread.
            if (IsDisposed) return;

            // Layout waits until both grids and both panels are refreshed, so the page lays out
            // once.
            SuspendLayout();
            DisplayRows(dgvConnections, connections);
            DisplayRows(dgvStatements, statements);
            labelConnections.RefreshContent();
            labelStatements.RefreshContent();
            ResumeLayout();
        }

        private static void DisplayRows(WelnetixActivityDataGrid grid, DataTable table)
        {
            grid.SuspendLayout();
            // Clearing first means a null table, from a disconnected host or a failed read, leaves
            // the grid empty.
            grid.Rows.Clear();
            if (table != null)
            {
                // The row holds its values before the grid takes it, so the grid formats each
                // date once as the row is added (given by ReplaceValues, a formatted date would
                // be formatted again from its own text); ReplaceValues then gives the tree column
                // the node type alone.
                foreach (DataRow row in table.Rows)
                {
                    object[] values = row.ItemArray;
                    object nodeType = values[0];
                    values[0] = null;
                    DataGridViewRow gridRow = new DataGridViewRow();
                    gridRow.CreateCells(grid, values);
                    grid.ReplaceValues(grid.Rows.Add(gridRow), new object[] { nodeType });
                }
                // Once every row is in, the node rows are expanded, so children show under their
                // controller row without a click.
                grid.ExpandAllRows(true);
            }
            grid.ResumeLayout();
        }

        private TableLayoutPanel tlpData;
        private WelnetixCollapsiblePanel labelConnections;
        private WelnetixActivityDataGrid dgvConnections;
        private WelnetixCollapsiblePanel labelStatements;
        private WelnetixActivityDataGrid dgvStatements;

        /// <summary>
        /// Four table rows: each panel label takes its natural height, and each grid below it takes
        /// half of the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            labelConnections = new WelnetixCollapsiblePanel();
            dgvConnections = new WelnetixActivityDataGrid();
            labelStatements = new WelnetixCollapsiblePanel();
            dgvStatements = new WelnetixActivityDataGrid();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvConnections).BeginInit();
            ((ISupportInitialize)dgvStatements).BeginInit();
            SuspendLayout();

            tlpData.ColumnCount = 1;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.RowCount = 4;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            labelConnections.PromptText = "Connections";
            labelConnections.Dock = DockStyle.Fill;
            labelStatements.PromptText = "Statements";
            labelStatements.Dock = DockStyle.Fill;
            foreach (var grid in new WelnetixActivityDataGrid[] { dgvConnections, dgvStatements })
            {
                grid.BackgroundColor = SystemColors.Window;
                grid.BorderStyle = BorderStyle.Fixed3D;
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
            }
            tlpData.Controls.Add(labelConnections, 0, 0);
            tlpData.Controls.Add(dgvConnections, 0, 1);
            tlpData.Controls.Add(labelStatements, 0, 2);
            tlpData.Controls.Add(dgvStatements, 0, 3);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Dock = DockStyle.Fill;
            Name = "WelnetixActivityView";
            Size = new Size(800, 500);
            ((ISupportInitialize)dgvConnections).EndInit();
            ((ISupportInitialize)dgvStatements).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
