using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Welnetix.Metadata;
using Welnetix.OmniSearch.Configuration;

namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// A query window: the SQL of one query on an environment or data file, run through
    /// OmniSearchOdbc, with the result rows in a grid. A query file (.odxq) is plain text: the
    /// connection string "[host:port]file" on the first line, the SQL on the lines after it.
    /// </summary>
    public class OmniSearch : UserControl
    {
        public enum Task { Save, Running, Synchronized, GetDefaultQueryDirectory, SaveDefaultQueryDirectory, GetDefaultExportDirectory, SaveDefaultExportDirectory }

        /// <summary>
        /// What a TaskRunning handler is told; for the directory tasks it reads or fills Buffer.
        /// </summary>
        public class TaskEventArgs : EventArgs
        {
            public TaskEventArgs(Task task, bool flag = false, string buffer = null)
            {
                Task = task;
                Flag = flag;
                Buffer = buffer;
            }

            public Task Task { get; private set; }

            public bool Flag { get; private set; }

            public string Buffer { get; set; }
        }

        const string QUERY_FILTER = "Query Files (*.odxq)|*.odxq|All Files (*.*)|*.*";

        public static Color PanelForeColor { get { return Color.White; } }

        public static Color PanelBackColor { get { return Color.FromArgb(62, 106, 152); } }

        readonly OmniSearchOdbc _odbc = new OmniSearchOdbc();
        readonly TextBox _textSql;
        readonly DataGridView _grid;
        readonly ToolStripLabel _labelStatus;
        int _queryNumber;
        bool _loading;

        public event EventHandler<TaskEventArgs> TaskRunning;

        public event EventHandler UpdateUI;

        public OmniSearch()
        {
            _textSql = new TextBox();
            _textSql.Multiline = true;
            _textSql.ScrollBars = ScrollBars.Both;
            _textSql.WordWrap = false;
            _textSql.AcceptsTab = true;
            _textSql.Font = new Font(FontFamily.GenericMonospace, 10f);
            _textSql.Dock = DockStyle.Fill;
            // Under Mono a text box squeezed below a line while its window is first created (a tab
            // laid out late) scrolls a window not yet mapped and waits for an X event that never
            // comes.
            _textSql.MinimumSize = new Size(0, 60);
            _textSql.TextChanged += (s, a) =>
            {
                if (!_loading && !IsModified)
                {
                    SetModified(true);
                    OnUpdateUI();
                }
            };

            _grid = new DataGridView();
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.ColumnHeadersDefaultCellStyle.ForeColor = PanelForeColor;
            _grid.ColumnHeadersDefaultCellStyle.BackColor = PanelBackColor;
            _grid.EnableHeadersVisualStyles = false;

            var split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Size = new Size(600, 400);
            split.SplitterDistance = 100;
            split.Panel1.Controls.Add(_textSql);
            split.Panel2.Controls.Add(_grid);

            var buttonRun = new ToolStripButton("Run", null, (s, a) => RunQuery());
            buttonRun.ToolTipText = "Run the query (F5)";
            _labelStatus = new ToolStripLabel();
            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { buttonRun, new ToolStripSeparator(), _labelStatus });
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;

            Controls.Add(split);
            Controls.Add(toolStrip);
            Size = new Size(600, 400);
        }

        public string FileName { get; private set; }

        public string ConnectionString { get { return _odbc.ConnectionString; } }

        public bool IsModified { get; private set; }

        /// <summary>
        /// The SQL of the query.
        /// </summary>
        internal string Sql
        {
            get { return _textSql.Text; }
            set { _textSql.Text = value; }
        }

        /// <summary>
        /// The rows of the last run, null before the first.
        /// </summary>
        internal DataTable Result { get; private set; }

        /// <summary>
        /// Asks for a query file to open; null when cancelled.
        /// </summary>
        public static string PromptQueryFile(IWin32Window owner, string dir)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = QUERY_FILTER;
                dialog.InitialDirectory = dir;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Starts new query number n of the given type on a table of the file, and runs it when
        /// its SQL is whole. Without a table the environment's first table is taken; false, after
        /// showing why, when the file can't be read.
        /// </summary>
        public bool OpenQueryFile(string fileName, string host, string port, QueryType qt, string tableName, int n)
        {
            SetConnection(fileName, host, port, n);
            if (tableName == null && qt != QueryType.SQLWindow)
            {
                try
                {
                    _odbc.Connect();
                    var environment = new LanridorEnvironment();
                    environment.Initialize(_odbc.XmlContent);
                    tableName = environment.Databases[0].Tables[0].Name;
                }
                catch (Exception ex)
                {
                    _odbc.Disconnect();
                    OmniSearchDlgMessage.ShowError(this, ex);
                    return false;
                }
            }
            SetQuery(GetSql(qt, tableName), null);
            if (qt == QueryType.SelectFromTable || qt == QueryType.ActiveCount)
                RunQuery();
            return true;
        }

        /// <summary>
        /// Opens SQL window number n on the file and runs the initial SQL, if any.
        /// </summary>
        public void OpenSqlWindow(string fileName, string host, string port, int n, string sql)
        {
            SetConnection(fileName, host, port, n);
            SetQuery(sql, null);
            if (!String.IsNullOrWhiteSpace(sql))
                RunQuery();
        }

        /// <summary>
        /// Opens a saved query file, and runs it when execute is set; throws if it can't be read.
        /// </summary>
        public void OpenQuery(string fileName, bool execute)
        {
            var text = File.ReadAllText(fileName);
            var newline = text.IndexOf('\n');
            _odbc.Disconnect();
            _odbc.ConnectionString = (newline < 0 ? text : text.Substring(0, newline)).TrimEnd('\r');
            SetQuery(newline < 0 ? String.Empty : text.Substring(newline + 1), fileName);
            if (execute)
                RunQuery();
        }

        /// <summary>
        /// Saves the query to its file, asking for a name when it has none or saveAs is set.
        /// </summary>
        public void SaveQuery(bool saveAs)
        {
            var fileName = FileName;
            if (saveAs || fileName == null)
            {
                fileName = PromptSave(QUERY_FILTER, Task.GetDefaultQueryDirectory, Task.SaveDefaultQueryDirectory, FileName ?? Title + ".odxq");
                if (fileName == null)
                    return;
            }

            try
            {
                SaveQuery(fileName);
            }
            catch (Exception ex)
            {
                OmniSearchDlgMessage.ShowError(this, ex);
            }
        }

        internal void SaveQuery(string fileName)
        {
            File.WriteAllText(fileName, ConnectionString + Environment.NewLine + Sql);
            FileName = fileName;
            SetModified(false);
            OnTaskRunning(new TaskEventArgs(Task.Save));
            OnUpdateUI();
        }

        /// <summary>
        /// Closes the connection; a modified query is first offered for saving unless its changes
        /// are to be discarded, and Cancel or a save that did not happen sets e.Cancel.
        /// </summary>
        public void CloseQuery(CancelEventArgs e, bool discardChanges = false)
        {
            if (IsModified && !discardChanges)
            {
                var answer = MessageBox.Show(this, String.Format("Save changes to {0}?", Title), "OmniSearch",
                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                    SaveQuery(false);
                if (answer == DialogResult.Cancel || answer == DialogResult.Yes && IsModified)
                {
                    if (e != null)
                        e.Cancel = true;
                    return;
                }
            }
            _odbc.Disconnect();
        }

        /// <summary>
        /// Writes the result rows, running the query first if it has not run, to a file the user
        /// names.
        /// </summary>
        public void ExportQuery()
        {
            if (Result == null)
                RunQuery();
            if (Result == null)
                return;

            var fileName = PromptSave("CSV Files (*.csv)|*.csv|All Files (*.*)|*.*", Task.GetDefaultExportDirectory, Task.SaveDefaultExportDirectory, Path.GetFileNameWithoutExtension(Title) + ".csv");
            if (fileName == null)
                return;

            try
            {
                ExportQuery(fileName);
            }
            catch (Exception ex)
            {
                OmniSearchDlgMessage.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Writes the column names and the result rows as comma separated lines.
        /// </summary>
        internal void ExportQuery(string fileName)
        {
            var text = new StringBuilder();
            var names = new string[Result.Columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = Result.Columns[i].ColumnName;
            AppendCsvLine(text, names);
            foreach (DataRow row in Result.Rows)
                AppendCsvLine(text, row.ItemArray);
            File.WriteAllText(fileName, text.ToString());
        }

        /// <summary>
        /// Runs the SQL and shows its rows; an error is shown in the status line.
        /// </summary>
        internal void RunQuery()
        {
            OnTaskRunning(new TaskEventArgs(Task.Running, true));
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var started = DateTime.Now;
                _odbc.Connect();
                var stmt = _odbc.ExecuteQuery(Sql);
                var result = new DataTable();
                for (int i = 0; i < stmt.FieldCount; i++)
                    result.Columns.Add(stmt.GetName(i));
                while (stmt.Read())
                {
                    var values = new object[stmt.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = stmt.GetString(i, true);
                    result.Rows.Add(values);
                }
                Result = result;
                _grid.DataSource = result;
                _labelStatus.ForeColor = SystemColors.ControlText;
                _labelStatus.Text = String.Format("{0} row(s) in {1:0.000} seconds", result.Rows.Count, (DateTime.Now - started).TotalSeconds);
            }
            catch (Exception ex)
            {
                _labelStatus.ForeColor = Color.Red;
                _labelStatus.Text = OmniSearchOdbc.GetLanridorOdbcMessage(ex: ex);
            }
            finally
            {
                Cursor.Current = cursor;
                OnTaskRunning(new TaskEventArgs(Task.Running, false));
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                RunQuery();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _odbc.Disconnect();
            base.Dispose(disposing);
        }

        static string GetSql(QueryType qt, string tableName)
        {
            switch (qt)
            {
                case QueryType.SelectFromTable: return String.Format("select * from {0}", tableName);
                case QueryType.ActiveCount: return String.Format("select count(*) from {0}", tableName);
                case QueryType.PowerSearch: return String.Format("select * from {0} where ", tableName);
            }
            return String.Empty;
        }

        static void AppendCsvLine(StringBuilder text, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                var value = values[i].ToString();
                if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                text.Append(i == 0 ? "" : ",").Append(value);
            }
            text.Append(Environment.NewLine);
        }

        void SetConnection(string fileName, string host, string port, int n)
        {
            _queryNumber = n;
            _odbc.Disconnect();
            _odbc.ConnectionString = String.Format("[{0}:{1}]{2}", host, port, fileName);
        }

        void SetQuery(string sql, string fileName)
        {
            _loading = true;
            Sql = sql;
            // Shown from its start, so nothing scrolls while the text box is first created.
            _textSql.Select(0, 0);
            _loading = false;
            FileName = fileName;
            Result = null;
            _grid.DataSource = null;
            _labelStatus.Text = null;
            SetModified(false);
        }

        string Title
        {
            get { return FileName == null ? "Query" + _queryNumber : Path.GetFileName(FileName); }
        }

        void SetModified(bool modified)
        {
            IsModified = modified;
            Text = Title + (modified ? "*" : "");
        }

        void OnUpdateUI()
        {
            if (UpdateUI != null)
                UpdateUI(this, EventArgs.Empty);
        }

        string PromptSave(string filter, Task getDirectory, Task saveDirectory, string name)
        {
            var directory = new TaskEventArgs(getDirectory);
            OnTaskRunning(directory);
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.InitialDirectory = directory.Buffer;
                dialog.FileName = name;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return null;
                OnTaskRunning(new TaskEventArgs(saveDirectory, buffer: Path.GetDirectoryName(dialog.FileName)));
                return dialog.FileName;
            }
        }

        void OnTaskRunning(TaskEventArgs args)
        {
            if (TaskRunning != null)
                TaskRunning(this, args);
        }
    }
}
