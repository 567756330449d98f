/*
 * Lets the user choose a simple index for each column of a data file's single table, then builds
 * the indexes and shows the progress in a one-row grid. InitializePage must run before the other
 * members, since LanridorTable reads the first table of the first database of the stored file.
 * Edits in dgvIndexes go to the column through ChangeIndexType and raise DataChanged.
 * UpdateIndexesAsync gives Prepare a one-table INDEX request and starts it only when the
 * environment is INDEXING afterwards; IndexingCompleted re-enables the page and, on success,
 * redraws the indexes and calls the caller's callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Indexing page of the data-file wizard: the index of each column, and Create Indexes, which
    /// runs the INDEX task on the data file through WelnetixTaskUpdate and shows its progress.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageFileIndexing : UserControl
    {
        /// <summary>
        /// The wizard buttons and status label this page shows, hides and relabels.
        /// </summary>
        private WelnetixNavigator _navigator;
        /// <summary>
        /// Created by the first UpdateIndexesAsync and disposed with the page.
        /// </summary>
        private WelnetixTaskUpdate _taskUpdate;
        /// <summary>
        /// Callback of the latest UpdateIndexesAsync, called only after a run that ended without an
        /// exception.
        /// </summary>
        private Action _completed;
        /// <summary>
        /// Set by an accepted index change, cleared by SaveChanges; QueryChanges reports it.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// True while code fills the index cells, so dgvIndexes_CellValueChanged does not take them
        /// for user edits.
        /// </summary>
        private bool _displaying;

        private TableLayoutPanel tlpPage;
        private Label labelHelp;
        private WelnetixDataGridView dgvIndexes;
        private Label labelProgress;
        private WelnetixDataGridView dgvTables;

        public event EventHandler<ExpandLayoutEventArgs> ExpandLayout;
        public event EventHandler<SetMinimumSizeEventArgs> SetMinimumSize;
        public event EventHandler DataChanged;

        private WelnetixEnvFile WelnetixEnvFile { get; set; }
        /// <summary>
        /// Every access goes through the first database and its first table.
        /// </summary>
        private LanridorTable LanridorTable { get { return WelnetixEnvFile.Content.Databases[0].Tables[0]; } }

        /// <summary>
        /// True while the indexes are not built for the current definition.
        /// </summary>
        public bool UpdateNeeded { get; set; }
        /// <summary>
        /// True when at least one column has a simple index.
        /// </summary>
        public bool HasIndexes { get { return LanridorTable.Columns.Any(c => c.hasSimpleIndex); } }

        public WelnetixPageFileIndexing()
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // A column index is a simple index, which CUSTOM and NATIVE indexes never are. The combo
            // cells hold the types' texts: a cell given the WelnetixEnum itself shows nothing while
            // it is edited under Mono.
            dgvIndexes.AddColumn("Name", "Column Name").ReadOnly = true;
            dgvIndexes.AddColumn("Datatype", "Datatype", 150).ReadOnly = true;
            dgvIndexes.AddComboBoxColumn("Index", "Index", 120, WelnetixEnum.LanridorIndexTypes.Where(t => (LanridorIndexType)t.Value != LanridorIndexType.Custom && (LanridorIndexType)t.Value != LanridorIndexType.NATIVE).Select(t => (object)t.Text).ToArray());
            dgvIndexes.AddColumn("Options", "Index Options").ReadOnly = true;
            // Commits each combo pick at once, so CellValueChanged fires on the choice instead of
            // when the cell is left.
            dgvIndexes.CurrentCellDirtyStateChanged += (s, a) =>
                {
                    if (dgvIndexes.CurrentCell is DataGridViewComboBoxCell)
                        dgvIndexes.CommitEdit(DataGridViewDataErrorContexts.Commit);
                };
            dgvIndexes.CellValueChanged += dgvIndexes_CellValueChanged;

            // The columns WelnetixTaskUpdate writes its progress to.
            dgvTables.AddColumn("Name", "Table");
            dgvTables.AddImageColumn("Progress");
            dgvTables.AddColumn("Status", "Status", 120);
            dgvTables.AddColumn("Date", "Date", 130);
            dgvTables.AddNumericColumn("Rows", "Rows");
            dgvTables.AddNumericColumn("Keywords", "Keywords");
            dgvTables.AddColumn("Elapsed", "Elapsed", 80, DataGridViewContentAlignment.MiddleRight);
            dgvTables.ReadOnly = true;
        }

        public void InitializePage(WelnetixEnvFile envFile, SampleData sampleData, WelnetixNavigator navigator)
        {
            WelnetixEnvFile = envFile;
            _navigator = navigator;
            // E.g. a file with an indexed column whose DateBuilt is still MinValue needs a build;
            // a table without indexes never does.
            UpdateNeeded = HasIndexes && LanridorTable.DateBuilt == DateTime.MinValue;
        }

        public void DisplayPage()
        {
            _navigator.ButtonNext.Visible = _navigator.ButtonResample.Visible = _navigator.ButtonIndexing.Visible = false;
            _navigator.ButtonChange.Visible = false;
            _navigator.ButtonCreate.Visible = _navigator.ButtonQuery.Visible = true;
            // While indexing, ButtonCreate keeps the Cancel text that UpdateIndexesAsync gave it.
            if (WelnetixEnvFile.Status != WelnetixEnvFile.STATUS.INDEXING)
                _navigator.ButtonCreate.Text = "Create Indexes";

            DisplayIndexes();

            if (ExpandLayout != null)
                ExpandLayout(this, new ExpandLayoutEventArgs(true));
            if (SetMinimumSize != null)
                SetMinimumSize(this, new SetMinimumSizeEventArgs(new Size(600, 350)));
        }

        /// <summary>
        /// Keeps the progress grid to the height of its rows; the index grid takes the rest.
        /// </summary>
        public void AdjustColumnLayout()
        {
            dgvTables.AdjustHeight(1);
        }

        /// <summary>
        /// Builds the indexes of the data file. The file is saved by the panel beforehand; completed
        /// runs once they are built.
        /// </summary>
        public void UpdateIndexesAsync(Action completed)
        {
            LanridorTable table = LanridorTable;
            _completed = completed;

            // Cleared on each run and given one row for the table, which the TableInfo below
            // carries.
            dgvTables.Rows.Clear();
            DataGridViewRow row = dgvTables.Rows[dgvTables.Rows.Add()];
            row.Cells["Name"].Value = table.Name;
            AdjustColumnLayout();

            if (_taskUpdate == null)
            {
                // Unlike the environment page, this task also gets the navigator's status label
                // and Create button; Completed is hooked once, with the task.
                _taskUpdate = new WelnetixTaskUpdate(WelnetixEnvFile, dgvTables, _navigator.LabelStatus, _navigator.ButtonCreate);
                _taskUpdate.Completed += (s, a) => IndexingCompleted();
            }

            // One node, database and table, all selected, give the plain INDEX command.
            var info = new WelnetixTaskUpdateInfo { task = WelnetixTaskUpdate.TASK_INDEX };
            // FirstOrDefault gives null for a file without nodes, the same node-less case
            // DisplayRows of the environment page uses.
            var nodeInfo = new WelnetixTaskUpdateInfo.NodeInfo(WelnetixEnvFile.Content.Nodes.FirstOrDefault()) { selected = true };
            var databaseInfo = new WelnetixTaskUpdateInfo.DatabaseInfo(nodeInfo, table.Database);
            databaseInfo.tables.Add(new WelnetixTaskUpdateInfo.TableInfo(databaseInfo, table) { dgv = dgvTables, row = row, selected = true });
            nodeInfo.databases.Add(databaseInfo);
            info.nodes.Add(nodeInfo);

            _taskUpdate.Prepare(info);
            // The run starts only when the environment is INDEXING after Prepare; otherwise the
            // buttons are left as they were.
            if (WelnetixEnvFile.Status == WelnetixEnvFile.STATUS.INDEXING)
            {
                _navigator.ButtonCreate.Text = "Cancel";
                // Back, Query and the index grid stay locked until IndexingCompleted enables them
                // again.
                _navigator.ButtonBack.Enabled = _navigator.ButtonQuery.Enabled = dgvIndexes.Enabled = false;
                _taskUpdate.ExecuteAsync();
            }
        }

        public void CancelIndexing()
        {
            // Before the first run there is no task to cancel.
            if (_taskUpdate != null)
                _taskUpdate.Cancel();
        }

        public void SaveChanges()
        {
            // Commits a pending combo edit first, so a change committed here does not leave
            // _changed set.
            dgvIndexes.EndEdit();
            _changed = false;
        }

        public bool QueryChanges()
        {
            return _changed;
        }

        public void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            flags.IsOpened = true;
            flags.IsModified = WelnetixEnvFile.IsModified;
            flags.AllowSaveAs = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The task is released only on an explicit Dispose, not on the finalizer path.
            if (disposing && _taskUpdate != null)
            {
                _taskUpdate.Dispose();
                _taskUpdate = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The task has read the file's content again, so the grid is rebuilt from the new table.
        /// </summary>
        private void IndexingCompleted()
        {
            _navigator.ButtonBack.Enabled = _navigator.ButtonQuery.Enabled = dgvIndexes.Enabled = true;

            // After an exception the page is usable again, but UpdateNeeded stays, the grid is not
            // redrawn and the callback is not called.
            if (_taskUpdate.Exception != null)
                return;

            UpdateNeeded = false;
            DisplayIndexes();
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);

            if (_completed != null)
                _completed();
        }

        private void DisplayIndexes()
        {
            _displaying = true;
            // The combo values written here raise no change, thanks to _displaying.
            dgvIndexes.Rows.Clear();
            foreach (LanridorColumn column in LanridorTable.Columns)
            {
                DataGridViewRow row = dgvIndexes.Rows[dgvIndexes.Rows.Add()];
                row.Tag = column;
                row.Cells["Name"].Value = column.Name;
                row.Cells["Datatype"].Value = column.Datatype.ToString();
                DisplayIndex(row, column);
            }
            _displaying = false;
        }

        private void DisplayIndex(DataGridViewRow row, LanridorColumn column)
        {
            // Columns without a simple index show the None text.
            row.Cells["Index"].Value = WelnetixEnum.Get(column.hasSimpleIndex ? column.Index.Type : LanridorIndexType.None).Text;
            // Options appear only for a simple index with at least one option; otherwise the cell
            // is null.
            row.Cells["Options"].Value = column.hasSimpleIndex && column.Index.Options.Length > 0 ? new WelnetixIndexOptions(column.Index, false).ToString() : null;
        }

        private void dgvIndexes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only user changes in the Index column of a data row are handled.
            if (_displaying || e.RowIndex < 0 || dgvIndexes.Columns[e.ColumnIndex].Name != "Index")
                return;

            DataGridViewRow row = dgvIndexes.Rows[e.RowIndex];
            LanridorColumn column = (LanridorColumn)row.Tag;
            // The cell holds the type's text, so it is matched back to its enum entry by text; an
            // unknown text gives null and nothing changes.
            var type = WelnetixEnum.LanridorIndexTypes.FirstOrDefault(t => t.Text.Equals(row.Cells["Index"].Value));

            // Only when ChangeIndexType returns true is the row redrawn and the page marked
            // changed.
            if (type != null && column.ChangeIndexType((LanridorIndexType)type.Value))
            {
                // The redraw writes the Index cell again, so it is guarded to keep this handler
                // from running on its own write.
                _displaying = true;
                DisplayIndex(row, column);
                _displaying = false;

                _changed = true;
                // After an edit the button reads Create Indexes again.
                _navigator.ButtonCreate.Text = "Create Indexes";
                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Four rows: the help text, the index grid taking the spare height, the Progress label,
        /// and the progress grid docked to the top at the height AdjustColumnLayout gives it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpPage = new TableLayoutPanel();
            this.labelHelp = new Label();
            this.dgvIndexes = new WelnetixDataGridView();
            this.labelProgress = new Label();
            this.dgvTables = new WelnetixDataGridView();
            this.tlpPage.SuspendLayout();
            ((ISupportInitialize)(this.dgvIndexes)).BeginInit();
            ((ISupportInitialize)(this.dgvTables)).BeginInit();
            this.SuspendLayout();
            //
            // tlpPage
            //
            this.tlpPage.ColumnCount = 1;
            this.tlpPage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpPage.Controls.Add(this.labelHelp, 0, 0);
            this.tlpPage.Controls.Add(this.dgvIndexes, 0, 1);
            this.tlpPage.Controls.Add(this.labelProgress, 0, 2);
            this.tlpPage.Controls.Add(this.dgvTables, 0, 3);
            this.tlpPage.Dock = DockStyle.Fill;
            this.tlpPage.Location = new Point(0, 0);
            this.tlpPage.Margin = new Padding(0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.RowCount = 4;
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.Size = new Size(860, 350);
            this.tlpPage.TabIndex = 0;
            //
            // labelHelp
            //
            this.labelHelp.AutoSize = true;
            this.labelHelp.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHelp.Margin = new Padding(9, 9, 3, 6);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.TabIndex = 0;
            this.labelHelp.Text = "Step 3: Choose the index of each column, then click Create Indexes.";
            //
            // dgvIndexes
            //
            this.dgvIndexes.BackgroundColor = SystemColors.Window;
            this.dgvIndexes.BorderStyle = BorderStyle.Fixed3D;
            this.dgvIndexes.Dock = DockStyle.Fill;
            this.dgvIndexes.Margin = new Padding(6, 3, 6, 3);
            this.dgvIndexes.Name = "dgvIndexes";
            this.dgvIndexes.TabIndex = 1;
            //
            // labelProgress
            //
            this.labelProgress.AutoSize = true;
            this.labelProgress.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelProgress.Margin = new Padding(6, 6, 3, 3);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.TabIndex = 2;
            this.labelProgress.Text = "Progress";
            //
            // dgvTables
            //
            this.dgvTables.BackgroundColor = SystemColors.Window;
            this.dgvTables.BorderStyle = BorderStyle.Fixed3D;
            this.dgvTables.Dock = DockStyle.Top;
            this.dgvTables.Margin = new Padding(6, 3, 6, 6);
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.TabIndex = 3;
            //
            // WelnetixPageFileIndexing
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpPage);
            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(0);
            this.Name = "WelnetixPageFileIndexing";
            this.Size = new Size(860, 350);
            this.tlpPage.ResumeLayout(false);
            this.tlpPage.PerformLayout();
            ((ISupportInitialize)(this.dgvIndexes)).EndInit();
            ((ISupportInitialize)(this.dgvTables)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
