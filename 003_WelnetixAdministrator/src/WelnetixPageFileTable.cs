/*
 * A two-step wizard page for defining a table from a delimited data file. Step one takes a file
 * name; Next connects to the file's host, reads the head of the file on a worker thread and
 * derives the table's columns from that sample. Step two shows the sampled rows and an editable
 * grid of columns, and every edit writes straight into the first table of the file's content. The
 * page keeps state in _sampleData and that table, and in two flags: _displaying silences the
 * page's own change handlers while it fills its controls, and _changed marks edits not yet saved.
 * InitializePage must run before the page is shown, because every handler reads WelnetixEnvFile
 * and _navigator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// First page of the data-file wizard. Step 1 names the file; Next samples its head and works
    /// out the table's columns from the sample. Step 2 shows the sample and the columns for
    /// editing. A file opened with its definition starts on step 2.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageFileTable : UserControl
    {
        /// <summary>
        /// _step holds STEP_FILE or STEP_COLUMNS and is set only by ShowStep.
        /// </summary>
        private const int STEP_FILE = 1;
        private const int STEP_COLUMNS = 2;
        /// <summary>
        /// Limits only the rows put into the sample grid; the grid's column count is still taken
        /// over every sampled row.
        /// </summary>
        private const int SAMPLE_ROWS = 100;

        /// <summary>
        /// Must match SampleData.Delimiters entry for entry: a combo index selects a delimiter
        /// there, and ShowStep finds a delimiter's name by its index there.
        /// </summary>
        private static readonly string[] DelimiterNames = { "Comma", "Tab", "Semicolon", "Pipe" };

        /// <summary>
        /// Shared with the caller; sampling fills it on a worker thread, and only the UI thread
        /// reads it afterwards.
        /// </summary>
        private SampleData _sampleData;
        private WelnetixNavigator _navigator;
        private int _step;
        /// <summary>
        /// Set by OnDataChanged(true); cleared by SaveChanges and when Next starts a new content;
        /// returned by QueryChanges.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// True while the page writes into its own controls, so the handlers that react to user
        /// edits return before touching the table.
        /// </summary>
        private bool _displaying;

        private TableLayoutPanel tlpPage;
        private TableLayoutPanel tlpFile;
        private Label labelFile;
        private TextBox textBoxFile;
        private Button buttonBrowse;
        private Label labelTable;
        private TextBox textBoxTable;
        private TableLayoutPanel tlpConfig;
        private Label labelDelimiter;
        private ComboBox comboBoxDelimiter;
        private CheckBox checkBoxHeader;
        private Label labelSample;
        private WelnetixDataGridView dgvSample;
        private Label labelColumns;
        private WelnetixDataGridView dgvColumns;

        public event EventHandler<ExpandLayoutEventArgs> ExpandLayout;
        public event EventHandler<SetMinimumSizeEventArgs> SetMinimumSize;
        public event EventHandler DataChanged;
        public event EventHandler ButtonNextClick;

        private WelnetixEnvFile WelnetixEnvFile { get; set; }
        /// <summary>
        /// Valid only once the content holds a table; Next adds one right after InitializeContent.
        /// </summary>
        private LanridorTable LanridorTable { get { return WelnetixEnvFile.Content.Databases[0].Tables[0]; } }

        public bool IsFirstPage { get { return _step == STEP_FILE; } }
        public string FileName { get { return textBoxFile.Text.Trim(); } }

        public WelnetixPageFileTable()
        {
            InitializeComponent();

            // In the designer the page gets no items, columns or handlers, since these need the
            // runtime types.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // Added in DelimiterNames order, so SelectedIndex also indexes SampleData.Delimiters.
            comboBoxDelimiter.Items.AddRange(DelimiterNames);

            dgvSample.ReadOnly = true;
            dgvSample.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            dgvColumns.AddColumn("Name", "Column Name");
            // The combo cells hold the datatypes' texts: a cell given the WelnetixEnum itself shows
            // nothing while it is edited under Mono.
            dgvColumns.AddComboBoxColumn("Datatype", "Datatype", 150, WelnetixEnum.LanridorColumnDatatypeTypes.Where(t => t != WelnetixEnum.Separator).Select(t => (object)t.Text).ToArray());
            dgvColumns.AddColumn("Length", "Length", 80, DataGridViewContentAlignment.MiddleRight);
            // A combo choice is committed at once, so CellValueChanged follows every pick.
            dgvColumns.CurrentCellDirtyStateChanged += (s, a) =>
                {
                    // Without this commit, a combo pick would stay a pending edit and update the
                    // column only after the cell was left.
                    if (dgvColumns.CurrentCell is DataGridViewComboBoxCell)
                        dgvColumns.CommitEdit(DataGridViewDataErrorContexts.Commit);
                };
            dgvColumns.CellValueChanged += dgvColumns_CellValueChanged;

            textBoxFile.KeyDown += (s, a) =>
                {
                    // Enter in the file box runs whatever handler the host attached for Next.
                    if (a.KeyCode == Keys.Enter && ButtonNextClick != null)
                        ButtonNextClick(this, EventArgs.Empty);
                };
            textBoxTable.TextChanged += (s, a) =>
                {
                    // The box upper-cases its input, so a typed name reaches the table already in
                    // upper case; writes made by DisplayColumns are ignored.
                    if (_displaying || textBoxTable.Text == LanridorTable.Name)
                        return;
                    LanridorTable.Name = textBoxTable.Text;
                    OnDataChanged(true);
                };
            // Both settings go through ApplyConfiguration, which also returns early while
            // DisplayColumns sets them.
            comboBoxDelimiter.SelectedIndexChanged += (s, a) => ApplyConfiguration();
            checkBoxHeader.CheckedChanged += (s, a) => ApplyConfiguration();
        }

        public void InitializePage(WelnetixEnvFile envFile, SampleData sampleData, WelnetixNavigator navigator)
        {
            WelnetixEnvFile = envFile;
            _sampleData = sampleData;
            _navigator = navigator;

            textBoxFile.Text = envFile.FileName;
            // The open-file dialog browses only the local file system, so it is offered only for a
            // local host.
            buttonBrowse.Enabled = envFile.Host.IsLocal;

            // A file opened with its stored definition starts on the columns; its sample is read
            // to show the rows.
            if (envFile.IsNewFile)
                ShowStep(STEP_FILE);
            else
            {
                ShowStep(STEP_COLUMNS);
                // Neither connects nor redefines, so the stored columns stay and only the rows are
                // read; the delimiter comes from the table's options when those parse.
                PerformSamplingAsync(false, false, null);
            }
        }

        /// <summary>
        /// On the first step Next names the file and samples it; it returns true, since the
        /// columns step comes next. On the columns step nothing is left to run.
        /// </summary>
        public bool ExecuteButtonNextClickAsync(Action completed)
        {
            if (_step != STEP_FILE)
                return false;

            // Returns true without calling completed, so the caller's continuation does not run
            // and the page stays on step one.
            if (FileName.Length == 0)
            {
                _navigator.LabelStatus.Text = "Enter the name of the data file.";
                return true;
            }

            // Another file starts again from a new content; the old connection is dropped so the
            // data-file connection reaches the new file. Going back and on with the same file keeps
            // the columns as they are.
            if (FileName != WelnetixEnvFile.FileName || LanridorTable.Columns.Length == 0)
            {
                WelnetixEnvFile.CloseContent();
                WelnetixEnvFile.FileName = FileName;
                WelnetixEnvFile.InitializeContent();
                WelnetixEnvFile.Content.Databases[0].AddTable();
                // The fresh content holds nothing the user edited.
                _changed = false;
                // completed runs later on the UI thread, after the columns are shown; it never
                // runs if sampling is already under way.
                PerformSamplingAsync(true, true, completed);
            }
            else
            {
                ShowStep(STEP_COLUMNS);
                if (completed != null)
                    completed();
            }
            return true;
        }

        public void ExecuteButtonBackClick()
        {
            if (_step == STEP_COLUMNS)
                ShowStep(STEP_FILE);
        }

        /// <summary>
        /// Reads the head of the file through the engine on a worker thread. With connect the host
        /// (without which nothing is read) and the data-file connection are made first, which
        /// fails for a file the engine does not have;
        /// with defineColumns the delimiter, header and columns are worked out from the sample and
        /// become the table's. Otherwise the sample is split as the table's options say and the
        /// columns stay as they are.
        /// </summary>
        public void PerformSamplingAsync(bool connect, bool defineColumns, Action completed)
        {
            // While a read is running the status is SAMPLING, so a second call returns without
            // reading and without calling completed.
            if (WelnetixEnvFile.Status != WelnetixEnvFile.STATUS.READY)
                return;

            // Captured so the worker uses the file the run started with.
            WelnetixEnvFile envFile = WelnetixEnvFile;
            // SamplingCompleted touches controls, so it is posted back through this context rather
            // than run on the worker.
            SynchronizationContext ui = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();

            // Keeps re-entry out until SamplingCompleted sets READY again.
            envFile.Status = WelnetixEnvFile.STATUS.SAMPLING;
            // Clears any earlier cancellation so it does not stop this run.
            _sampleData.Cancelled = false;
            _navigator.LabelStatus.Text = string.Format("Sampling {0}...", envFile.Name);
            EnableButtons(false);

            Task.Factory.StartNew(() =>
                {
                    // SamplingCompleted treats a null error as success.
                    Exception error = this.Execute(() =>
                        {
                            if (connect && !envFile.Host.IsConnected)
                                envFile.Host.PerformConnect();
                            if (connect)
                                envFile.Odbc.PerformCheckConnection();
                            // Checked after connecting, so a cancellation made while connecting
                            // skips the read.
                            if (!_sampleData.Cancelled)
                                _sampleData.Read(envFile.Host, envFile.FileName);
                        });
                    // Posted on success and failure alike, so the status and buttons are always
                    // restored.
                    ui.Post(_ => SamplingCompleted(error, defineColumns, completed), null);
                });
        }

        /// <summary>
        /// Shows the delimiter and header settings, which work the columns out again from the
        /// sample when they are changed; a second call hides them.
        /// </summary>
        public void ChangeConfiguration()
        {
            tlpConfig.Visible = !tlpConfig.Visible;
        }

        public void Redisplay()
        {
            // Fills both grids again from the table and the sample for the current step.
            ShowStep(_step);
        }

        public void RefreshScroll()
        {
            if (dgvColumns.CurrentRow != null)
                dgvColumns.ScrollRowIntoView(dgvColumns.CurrentRow);
        }

        public void SetActiveControl()
        {
            if (_step == STEP_FILE)
                textBoxFile.Focus();
            else
                dgvColumns.Focus();
        }

        public void SaveChanges()
        {
            // Commits a cell still being edited, so its CellValueChanged updates the column before
            // the file is saved.
            dgvColumns.EndEdit();
            _changed = false;
        }

        public bool QueryChanges()
        {
            return _changed;
        }

        /// <summary>
        /// Nothing can be saved before a file is named and sampled.
        /// </summary>
        public void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            flags.IsOpened = true;
            // A modified file is reported only on the columns step.
            flags.IsModified = !IsFirstPage && WelnetixEnvFile.IsModified;
            flags.AllowSaveAs = false;
        }

        private void SamplingCompleted(Exception error, bool defineColumns, Action completed)
        {
            // Restored before any early return, so a cancelled or failed run leaves the page
            // usable on the step it was on.
            WelnetixEnvFile.Status = WelnetixEnvFile.STATUS.READY;
            EnableButtons(true);

            // Cancellation is checked before the error, so a run cancelled while failing reports
            // only the cancellation.
            if (_sampleData.Cancelled)
            {
                _navigator.LabelStatus.Text = "Sampling was cancelled";
                return;
            }
            if (error != null)
            {
                _navigator.LabelStatus.Text = error.GetLanridorOdbcMessage();
                return;
            }
            // An empty sample leaves a new content with no columns, which makes the next Next
            // sample again.
            if (_sampleData.Lines.Length == 0)
            {
                _navigator.LabelStatus.Text = string.Format("No data was read from {0}.", WelnetixEnvFile.Name);
                return;
            }
            _navigator.LabelStatus.Text = null;

            if (defineColumns)
            {
                // true lets the sample decide the delimiter and header; the other calls pass false
                // to keep those already set.
                _sampleData.Analyze(true);
                // The name comes from the file name without its extension, so sales.csv yields
                // FormatName("sales").
                LanridorTable.Name = SampleData.FormatName(Path.GetFileNameWithoutExtension(WelnetixEnvFile.Name));
                _sampleData.DefineColumns(LanridorTable);
            }
            else
            {
                // A definition says how its file is delimited; without that the sample tells.
                bool known = LanridorTable.Nodes.Length > 0 && _sampleData.ParseOptions(LanridorTable.Nodes[0].Options);
                _sampleData.Analyze(!known);
            }

            ShowStep(STEP_COLUMNS);
            // Reading an opened file's stored definition is not an edit, so _changed is left as it
            // is, but listeners are still told.
            OnDataChanged(defineColumns);

            if (completed != null)
                completed();
        }

        /// <summary>
        /// A changed delimiter or header works the columns out again from the sample. Index types
        /// of a saved file are kept while its column layout stays the same.
        /// </summary>
        private void ApplyConfiguration()
        {
            // Math.Max turns an empty selection (-1) into the first delimiter.
            char delimiter = SampleData.Delimiters[Math.Max(0, comboBoxDelimiter.SelectedIndex)];
            // Returns when nothing differs, as when DisplayColumns sets the controls to the
            // sample's own values.
            if (_displaying || !_sampleData.IsSampled || (delimiter == _sampleData.Delimiter && checkBoxHeader.Checked == _sampleData.HasHeader))
                return;

            _sampleData.Delimiter = delimiter;
            _sampleData.HasHeader = checkBoxHeader.Checked;
            _sampleData.Analyze(false);
            _sampleData.DefineColumns(LanridorTable);
            WelnetixEnvFile.MergeIndexes();

            ShowStep(STEP_COLUMNS);
            OnDataChanged(true);
        }

        private void ShowStep(int step)
        {
            _step = step;
            bool columns = step == STEP_COLUMNS;

            SuspendLayout();
            // On step two the name can change only by going back, where Next compares it with the
            // content's file name.
            textBoxFile.ReadOnly = columns;
            buttonBrowse.Visible = !columns;
            labelTable.Visible = textBoxTable.Visible = columns;
            labelSample.Visible = dgvSample.Visible = labelColumns.Visible = dgvColumns.Visible = columns;
            // Hidden on leaving step two, so the settings start hidden when it is shown again.
            if (!columns)
                tlpConfig.Visible = false;

            _navigator.ButtonBack.Visible = columns;
            _navigator.ButtonNext.Visible = !columns;
            _navigator.ButtonResample.Visible = _navigator.ButtonIndexing.Visible = _navigator.ButtonQuery.Visible = columns;
            _navigator.ButtonChange.Visible = columns;
            _navigator.ButtonCreate.Visible = false;

            if (columns)
            {
                _navigator.LabelHelp.Text = string.Format("Step 2: Check the table name and the columns found in the sample of the {0}-delimited file{1}.",
                                                          DelimiterNames[Array.IndexOf(SampleData.Delimiters, _sampleData.Delimiter)].ToLower(),
                                                          _sampleData.HasHeader ? ", whose first row holds the column names" : "");
                DisplayColumns();
                // The host learns of each height through ExpandLayout and SetMinimumSize below.
                Height = 450;
            }
            else
            {
                _navigator.LabelHelp.Text = string.Format("Step 1: Enter the name of the delimited data file on {0}.", WelnetixEnvFile.Host.Name);
                // Step one is only as tall as the file row, plus a small margin.
                Height = tlpFile.PreferredSize.Height + 6;
            }
            ResumeLayout();

            if (ExpandLayout != null)
                ExpandLayout(this, new ExpandLayoutEventArgs(columns));
            if (SetMinimumSize != null)
                SetMinimumSize(this, new SetMinimumSizeEventArgs(columns ? new Size(600, 450) : new Size(400, Height)));
        }

        private void DisplayColumns()
        {
            // Covers the whole fill, so the TextChanged, combo, check box and cell handlers ignore
            // these writes.
            _displaying = true;
            LanridorTable table = LanridorTable;

            textBoxTable.Text = table.Name;
            comboBoxDelimiter.SelectedIndex = Array.IndexOf(SampleData.Delimiters, _sampleData.Delimiter);
            checkBoxHeader.Checked = _sampleData.HasHeader;

            // No cell starts editing while the rows go in, or it would hold no value.
            dgvColumns.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvColumns.Rows.Clear();
            foreach (LanridorColumn column in table.Columns)
            {
                // The Tag holds the column itself, so edits in the row write straight into the
                // table.
                DataGridViewRow row = dgvColumns.Rows[dgvColumns.Rows.Add(column.Name, DatatypeText(column.Datatype.Type), column.Datatype.Length.ToString())];
                row.Tag = column;
                // Length can be edited only for a datatype that needs one.
                row.Cells["Length"].ReadOnly = !column.Datatype.LengthRequired;
            }
            // Edits are allowed again once every cell has its value.
            dgvColumns.EditMode = DataGridViewEditMode.EditOnEnter;

            // The sample is shown under the table's column names; fields beyond them get none.
            dgvSample.Rows.Clear();
            dgvSample.Columns.Clear();
            // Example: three columns and a longest row of five fields give five grid columns, the
            // last two without headers; with no rows the table's count is used.
            int count = Math.Max(table.Columns.Length, _sampleData.Rows.Count == 0 ? 0 : _sampleData.Rows.Max(r => r.Length));
            for (int i = 0; i < count; i++)
                dgvSample.AddColumn(null, i < table.Columns.Length ? table.Columns[i].Name : string.Empty);
            foreach (string[] fields in _sampleData.Rows.Take(SAMPLE_ROWS))
                dgvSample.Rows.Add(fields.Cast<object>().ToArray());

            _displaying = false;
        }

        private void dgvColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex is the header row.
            if (_displaying || e.RowIndex < 0)
                return;

            DataGridViewRow row = dgvColumns.Rows[e.RowIndex];
            LanridorColumn column = (LanridorColumn)row.Tag;

            // A value committed again unchanged changes nothing; a blank name keeps the old one.
            if (dgvColumns.Columns[e.ColumnIndex].Name == "Name")
            {
                // An emptied cell gives null, which is treated as blank and so keeps the old name.
                string name = SampleData.FormatName(row.Cells["Name"].Value as string ?? string.Empty);
                if (name.Length == 0)
                    name = column.Name;
                // Writing the formatted name back would raise this handler again; the flag stops
                // that.
                _displaying = true;
                row.Cells["Name"].Value = name;
                _displaying = false;
                if (name == column.Name)
                    return;

                column.Name = name;
                // Sample column i and column row i both follow the table's column order, so
                // renaming row 2 renames sample column 2.
                if (e.RowIndex < dgvSample.Columns.Count)
                {
                    dgvSample.Columns[e.RowIndex].HeaderText = column.Name;
                    dgvSample.Invalidate();
                }
            }
            else
            {
                // A text that matches no datatype keeps the column's current type.
                var datatype = WelnetixEnum.LanridorColumnDatatypeTypes.FirstOrDefault(t => t != WelnetixEnum.Separator && t.Text.Equals(row.Cells["Datatype"].Value));
                var type = datatype != null ? (LanridorColumnDatatypeType)datatype.Value : column.Datatype.Type;
                int length;
                // Example: a blank, "abc" or "0" keeps the old length, and the cell is reset to it
                // below.
                if (!int.TryParse(row.Cells["Length"].Value as string, out length) || length < 1)
                    length = column.Datatype.Length;
                _displaying = true;
                row.Cells["Length"].Value = length.ToString();
                _displaying = false;
                if (type == column.Datatype.Type && length == column.Datatype.Length)
                    return;

                // A new datatype object replaces the old one, and the table's column offsets are
                // recomputed after any type or length change.
                column.Datatype = new LanridorColumnDatatype(column, type, length);
                LanridorTable.UpdateColumnOffsets();
                // Switching to a type that needs no length locks the Length cell.
                row.Cells["Length"].ReadOnly = !column.Datatype.LengthRequired;
            }
            OnDataChanged(true);
        }

        private static string DatatypeText(LanridorColumnDatatypeType type)
        {
            // Gives null for a type that is not listed, which leaves the cell empty.
            return WelnetixEnum.LanridorColumnDatatypeTypes.Where(t => type.Equals(t.Value)).Select(t => t.Text).FirstOrDefault();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Open Data File";
                dialog.Filter = "Delimited files (*.csv;*.txt;*.tsv)|*.csv;*.txt;*.tsv|All files (*.*)|*.*";
                // The dialog opens at the name already typed.
                dialog.FileName = FileName;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxFile.Text = dialog.FileName;
            }
        }

        private void EnableButtons(bool enabled)
        {
            _navigator.ButtonNext.Enabled = _navigator.ButtonBack.Enabled = _navigator.ButtonResample.Enabled = enabled;
            _navigator.ButtonIndexing.Enabled = _navigator.ButtonQuery.Enabled = _navigator.ButtonChange.Enabled = enabled;
            // The file box is disabled while sampling, so the name cannot change during a read.
            textBoxFile.Enabled = enabled;
        }

        private void OnDataChanged(bool changed)
        {
            // false never clears the flag; only SaveChanges and a new content do.
            if (changed)
                _changed = true;
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The page is a six-row layout: the two grids share the leftover height half and half, and
        /// the table-name box upper-cases its input and is limited to the table name's maximum
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpPage = new TableLayoutPanel();
            this.tlpFile = new TableLayoutPanel();
            this.labelFile = new Label();
            this.textBoxFile = new TextBox();
            this.buttonBrowse = new Button();
            this.labelTable = new Label();
            this.textBoxTable = new TextBox();
            this.tlpConfig = new TableLayoutPanel();
            this.labelDelimiter = new Label();
            this.comboBoxDelimiter = new ComboBox();
            this.checkBoxHeader = new CheckBox();
            this.labelSample = new Label();
            this.dgvSample = new WelnetixDataGridView();
            this.labelColumns = new Label();
            this.dgvColumns = new WelnetixDataGridView();
            this.tlpPage.SuspendLayout();
            this.tlpFile.SuspendLayout();
            this.tlpConfig.SuspendLayout();
            ((ISupportInitialize)(this.dgvSample)).BeginInit();
            ((ISupportInitialize)(this.dgvColumns)).BeginInit();
            this.SuspendLayout();
            //
            // tlpPage
            //
            this.tlpPage.ColumnCount = 1;
            this.tlpPage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpPage.Controls.Add(this.tlpFile, 0, 0);
            this.tlpPage.Controls.Add(this.tlpConfig, 0, 1);
            this.tlpPage.Controls.Add(this.labelSample, 0, 2);
            this.tlpPage.Controls.Add(this.dgvSample, 0, 3);
            this.tlpPage.Controls.Add(this.labelColumns, 0, 4);
            this.tlpPage.Controls.Add(this.dgvColumns, 0, 5);
            this.tlpPage.Dock = DockStyle.Fill;
            this.tlpPage.Location = new Point(0, 0);
            this.tlpPage.Margin = new Padding(0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.RowCount = 6;
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpPage.RowStyles.Add(new RowStyle());
            this.tlpPage.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpPage.Size = new Size(860, 450);
            this.tlpPage.TabIndex = 0;
            //
            // tlpFile
            //
            this.tlpFile.AutoSize = true;
            this.tlpFile.ColumnCount = 3;
            this.tlpFile.ColumnStyles.Add(new ColumnStyle());
            this.tlpFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpFile.ColumnStyles.Add(new ColumnStyle());
            this.tlpFile.Controls.Add(this.labelFile, 0, 0);
            this.tlpFile.Controls.Add(this.textBoxFile, 1, 0);
            this.tlpFile.Controls.Add(this.buttonBrowse, 2, 0);
            this.tlpFile.Controls.Add(this.labelTable, 0, 1);
            this.tlpFile.Controls.Add(this.textBoxTable, 1, 1);
            this.tlpFile.Dock = DockStyle.Fill;
            this.tlpFile.Margin = new Padding(6, 3, 6, 3);
            this.tlpFile.Name = "tlpFile";
            this.tlpFile.RowCount = 2;
            this.tlpFile.RowStyles.Add(new RowStyle());
            this.tlpFile.RowStyles.Add(new RowStyle());
            this.tlpFile.TabIndex = 0;
            //
            // labelFile
            //
            this.labelFile.Anchor = AnchorStyles.Left;
            this.labelFile.AutoSize = true;
            this.labelFile.Name = "labelFile";
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "Data file:";
            //
            // textBoxFile
            //
            this.textBoxFile.Dock = DockStyle.Fill;
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.TabIndex = 1;
            //
            // buttonBrowse
            //
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(30, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            //
            // labelTable
            //
            this.labelTable.Anchor = AnchorStyles.Left;
            this.labelTable.AutoSize = true;
            this.labelTable.Name = "labelTable";
            this.labelTable.TabIndex = 3;
            this.labelTable.Text = "Table name:";
            //
            // textBoxTable
            //
            this.textBoxTable.CharacterCasing = CharacterCasing.Upper;
            this.textBoxTable.MaxLength = LanridorTable.MAXSIZE_NAME;
            this.textBoxTable.Name = "textBoxTable";
            this.textBoxTable.Size = new Size(250, 20);
            this.textBoxTable.TabIndex = 4;
            //
            // tlpConfig
            //
            this.tlpConfig.AutoSize = true;
            this.tlpConfig.ColumnCount = 3;
            this.tlpConfig.ColumnStyles.Add(new ColumnStyle());
            this.tlpConfig.ColumnStyles.Add(new ColumnStyle());
            this.tlpConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpConfig.Controls.Add(this.labelDelimiter, 0, 0);
            this.tlpConfig.Controls.Add(this.comboBoxDelimiter, 1, 0);
            this.tlpConfig.Controls.Add(this.checkBoxHeader, 2, 0);
            this.tlpConfig.Dock = DockStyle.Fill;
            this.tlpConfig.Margin = new Padding(6, 3, 6, 3);
            this.tlpConfig.Name = "tlpConfig";
            this.tlpConfig.RowCount = 1;
            this.tlpConfig.RowStyles.Add(new RowStyle());
            this.tlpConfig.TabIndex = 1;
            this.tlpConfig.Visible = false;
            //
            // labelDelimiter
            //
            this.labelDelimiter.Anchor = AnchorStyles.Left;
            this.labelDelimiter.AutoSize = true;
            this.labelDelimiter.Name = "labelDelimiter";
            this.labelDelimiter.TabIndex = 0;
            this.labelDelimiter.Text = "Delimiter:";
            //
            // comboBoxDelimiter
            //
            this.comboBoxDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Name = "comboBoxDelimiter";
            this.comboBoxDelimiter.Size = new Size(120, 21);
            this.comboBoxDelimiter.TabIndex = 1;
            //
            // checkBoxHeader
            //
            this.checkBoxHeader.Anchor = AnchorStyles.Left;
            this.checkBoxHeader.AutoSize = true;
            this.checkBoxHeader.Margin = new Padding(15, 3, 3, 3);
            this.checkBoxHeader.Name = "checkBoxHeader";
            this.checkBoxHeader.TabIndex = 2;
            this.checkBoxHeader.Text = "First row holds the column names";
            this.checkBoxHeader.UseVisualStyleBackColor = true;
            //
            // labelSample
            //
            this.labelSample.AutoSize = true;
            this.labelSample.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelSample.Margin = new Padding(6, 6, 3, 3);
            this.labelSample.Name = "labelSample";
            this.labelSample.TabIndex = 2;
            this.labelSample.Text = "Sample";
            //
            // dgvSample
            //
            this.dgvSample.BackgroundColor = SystemColors.Window;
            this.dgvSample.BorderStyle = BorderStyle.Fixed3D;
            this.dgvSample.Dock = DockStyle.Fill;
            this.dgvSample.Margin = new Padding(6, 3, 6, 3);
            this.dgvSample.Name = "dgvSample";
            this.dgvSample.TabIndex = 3;
            //
            // labelColumns
            //
            this.labelColumns.AutoSize = true;
            this.labelColumns.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelColumns.Margin = new Padding(6, 6, 3, 3);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.TabIndex = 4;
            this.labelColumns.Text = "Columns";
            //
            // dgvColumns
            //
            this.dgvColumns.BackgroundColor = SystemColors.Window;
            this.dgvColumns.BorderStyle = BorderStyle.Fixed3D;
            this.dgvColumns.Dock = DockStyle.Fill;
            this.dgvColumns.Margin = new Padding(6, 3, 6, 3);
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.TabIndex = 5;
            //
            // WelnetixPageFileTable
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpPage);
            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(0);
            this.Name = "WelnetixPageFileTable";
            this.Size = new Size(860, 450);
            this.tlpPage.ResumeLayout(false);
            this.tlpPage.PerformLayout();
            this.tlpFile.ResumeLayout(false);
            this.tlpFile.PerformLayout();
            this.tlpConfig.ResumeLayout(false);
            this.tlpConfig.PerformLayout();
            ((ISupportInitialize)(this.dgvSample)).EndInit();
            ((ISupportInitialize)(this.dgvColumns)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
