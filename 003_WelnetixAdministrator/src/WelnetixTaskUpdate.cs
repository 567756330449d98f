/*
 * Runs an update or index command on the server for the nodes, databases and tables selected in a
 * grid, and shows per-row progress while the command runs. Prepare resets the hierarchy held in
 * UpdateInfo, checks the selection and builds the command text. ExecuteAsync or ExecuteSync then
 * starts the command on a background task, plus a polling loop that reads the server's task-detail
 * tables and writes status, counts and spinners into the rows on the UI thread. The two sides
 * share the volatile connection ID, cancel and done flags and the Exception property, and polling
 * stops when any of them says so. A final CleanUp pass settles the rows and raises Completed,
 * while RefreshHistory separately fills the same rows from a finished task's past records.
 */
namespace Welnetix.Administrator
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Welnetix.OmniSearch.Configuration;


    /// <summary>
    /// Owns a timer that must be released through Dispose. One instance can run several updates,
    /// because Prepare resets all per-run state before each run.
    /// </summary>
    internal class WelnetixTaskUpdate : IDisposable
    {
        /// <summary>
        /// Task names are also command text: FormatCommand and Prepare append node lists, table
        /// lists or thread options to them, and the status queries use them as the task type filter
        /// value.
        /// </summary>
        public const string TASK_UPDATE_INDEXES = "UPDATE INDEXES";
        public const string TASK_UPDATE_STATISTICS = "UPDATE STATISTICS";
        public const string TASK_UPDATE_ROLLUPS = "UPDATE ROLLUPS";
        public const string TASK_UPDATE_POWERSEARCH = "UPDATE POWERSEARCH";
        public const string TASK_UPDATE_DELIMITED = "UPDATE DELIMITED";
        /// <summary>
        /// INDEX is the one task for which the status and history queries drop the task type
        /// filter.
        /// </summary>
        public const string TASK_INDEX = "INDEX";

        /// <summary>
        /// Finds the task started by a connection, where {0} is the connection ID. It looks in both
        /// current and past tasks, so a task that has already finished is still found; CheckTaskID
        /// takes the first row.
        /// </summary>
        const string _sqlTaskID =
                        @"select $TASKID
                            from $CURRENT_TASKS
                           where $CONNECTIONID = {0}
                           union all
                          select $TASKID
                            from $PAST_TASKS
                           where $CONNECTIONID = {0}";


        /// <summary>
        /// Live progress query: one row per object of the current task, matched either through the
        /// client connection ID ({0}) or the task ID ({1}), with {2} as the optional type filter.
        /// Columns come back as 0 state, 1 node, 2 object, 3 start time, 4 rows, 5 keywords, 6
        /// elapsed, and UpdateProgress and UpdateTableStatus read them by these ordinals.
        /// </summary>
        const string _sqlTaskStatus1 =
                        @"select T1.$STATE,
                                      T3.$NODE, 
                                      T1.$OBJECT,
                                      T1.$START_TIME,
                                      T1.$ROWS_PROCESSED,
                                      T1.$KEYWORDS_PROCESSED,
                                      T1.$ELAPSED 
                                 from $CURRENT_TASK_DETAILS T1
                                 join $CURRENT_TASKS T2
                                   on T1.$TASKID = T2.$TASKID
                                 join $CURRENT_CONNECTIONS T3
                                   on T2.$CONNECTIONID = T3.$CONNECTIONID
                                where (T3.$CLIENT_CONNECTIONID = {0}
                                   or T1.$TASKID = {1}) {2}";

        /// <summary>
        /// Same columns and parameters as the live query, but read from past task details and past
        /// tasks while still joined to current connections. CleanUp runs it once to pick up objects
        /// whose task has moved out of the current tables.
        /// </summary>
        const string _sqlTaskStatus2 =
                        @"select T1.$STATE,
                                      T3.$NODE, 
                                      T1.$OBJECT,
                                      T1.$START_TIME,
                                      T1.$ROWS_PROCESSED,
                                      T1.$KEYWORDS_PROCESSED,
                                      T1.$ELAPSED 
                                 from $PAST_TASK_DETAILS T1
                                 join $PAST_TASKS T2
                                   on T1.$TASKID = T2.$TASKID
                                 join $CURRENT_CONNECTIONS T3
                                   on T2.$CONNECTIONID = T3.$CONNECTIONID
                                where (T3.$CLIENT_CONNECTIONID = {0}
                                   or T1.$TASKID = {1}) {2}";

        /// <summary>
        /// History query over past details, tasks and connections. {0} is the stored task ID, used
        /// both to find that task's connection and to match the task directly, and {1} is the type
        /// filter. Only RefreshHistory uses it.
        /// </summary>
        const string _sqlTaskStatus3 =
                        @"select T1.$STATE,
                                      T3.$NODE, 
                                      T1.$OBJECT,
                                      T1.$START_TIME,
                                      T1.$ROWS_PROCESSED,
                                      T1.$KEYWORDS_PROCESSED,
                                      T1.$ELAPSED 
                                 from $PAST_TASK_DETAILS T1
                                 join $PAST_TASKS T2
                                   on T1.$TASKID = T2.$TASKID
                                 join $PAST_CONNECTIONS T3
                                   on T2.$CONNECTIONID = T3.$CONNECTIONID
                                where (T3.$CLIENT_CONNECTIONID IN
                                        (select $CONNECTIONID 
                                           from $PAST_TASKS 
                                          where $TASKID = {0}) 
                                   or T1.$TASKID = {0}) {1}";


        /// <summary>
        /// Appended after the closing bracket of the where clause, so it narrows both alternatives;
        /// T2 is the task table in every status query. For example, task UPDATE ROLLUPS adds and
        /// T2.$TASK_TYPE = 'UPDATE ROLLUPS'.
        /// </summary>
        const string _sqlSuffix = @" and T2.$TASK_TYPE = '{0}'";

        /// <summary>
        /// Texts written into the Status column. CleanUpRow compares its chosen text against
        /// STATUS_UPDATED to decide whether to show the check icon.
        /// </summary>
        const string STATUS_PENDING = "Pending...";
        const string STATUS_UPDATING = "Updating...";
        const string STATUS_UPDATED = "Updated";

        /// <summary>
        /// Grid column positions, resolved once by name in the constructor. The same positions are
        /// used on node, database and table rows, which can sit in different grids, so those grids
        /// must share this column layout. Cell 0 is used as the selection checkbox throughout.
        /// </summary>
        int _nameIndex, _progressIndex, _statusIndex, _dateIndex, _rowsIndex, _keywordsIndex, _elapsedIndex;
        bool _disposed;
        /// <summary>
        /// Drives the elapsed display. Execute starts it, ExecuteUpdate or CleanUp stops it, and
        /// its TotalSeconds supplies the time in the success message.
        /// </summary>
        WelnetixTimer _timer;

        /// <summary>
        /// Shared across threads: the update task sets _connectionID and _updateDone, Cancel sets
        /// _cancelled, and the polling loop reads them through CheckConnectionID and
        /// StopProcessing.
        /// </summary>
        volatile bool _cancelled;
        volatile int _connectionID;
        volatile bool _updateDone;

        #region Event

        /// <summary>
        /// Started fires only when Prepare accepts the selection. Completed fires from
        /// OnCompletedTask both when Prepare gives up and after CleanUp, so on the rejected paths a
        /// listener sees Completed without Started.
        /// </summary>
        public event EventHandler Started, Completed;

        #endregion Event

        #region Properties

        /// <summary>
        /// Holds the node, database and table hierarchy with its grid rows, plus the task name,
        /// command, task ID, thread count and start time text. Each Prepare or RefreshHistory call
        /// replaces it.
        /// </summary>
        public WelnetixTaskUpdateInfo UpdateInfo { get; private set; }

        /// <summary>
        /// Last error recorded by the update task, the polling loop or CleanUp; any non-null value
        /// also stops polling. A cancel is stored here as an exception as well.
        /// </summary>
        public Exception Exception { get; private set; }

        WelnetixEnvFile WelnetixEnvFile { get; set; }

        WelnetixDataGridView TablesView { get; set; }

        /// <summary>
        /// StatusLabel and ElapsedButton are optional. When a label is given, CleanUp reports the
        /// outcome there instead of marking rows; when the button is given, timer ticks write the
        /// time to the button instead of the grid cells.
        /// </summary>
        Label StatusLabel { get; set; }

        Button ElapsedButton { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Looks up the seven named columns, so each must exist in the tables grid or the lookup
        /// fails. The timer is given whichever form is active at construction.
        /// </summary>
        public WelnetixTaskUpdate(WelnetixEnvFile envFile, WelnetixDataGridView tables, Label status = null, Button elapsed = null)
        {
            WelnetixStaticClass.TraceOutput(this, "WelnetixTaskUpdate");
            this.WelnetixEnvFile = envFile;
            TablesView = tables;
            StatusLabel = status;
            ElapsedButton = elapsed;

            _nameIndex = tables.Columns["Name"].Index;
            _progressIndex = tables.Columns["Progress"].Index;
            _statusIndex = tables.Columns["Status"].Index;
            _dateIndex = tables.Columns["Date"].Index;
            _rowsIndex = tables.Columns["Rows"].Index;
            _keywordsIndex = tables.Columns["Keywords"].Index;
            _elapsedIndex = tables.Columns["Elapsed"].Index;

            _timer = new WelnetixTimer(Form.ActiveForm);
            // The handler marshals to the grid's thread before touching any control. With no
            // button, the per-row elapsed cells are refreshed only while the grid can take focus.
            _timer.Timer += (s, a) =>
            {
                WelnetixStaticClass.ExecInUIThread(TablesView, () =>
                {
                    if (ElapsedButton != null)
                        ElapsedButton.Text = a.Time;
                    else if (TablesView.CanFocus)
                        ExecuteTimer();
                });
            };

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Must run before ExecuteAsync or ExecuteSync, since it builds the command they send. It
        /// clears the previous run's cells and per-item counters but keeps the checkboxes, then
        /// resets the command, task ID and start time. On the early-return paths the command stays
        /// null, Completed fires and the environment status goes back to ready.
        /// </summary>
        public void Prepare(WelnetixTaskUpdateInfo updateInfo)
        {
            WelnetixStaticClass.TraceOutput(this, "Execute");

            UpdateInfo = updateInfo;
            ClearCurrentData(false);
            UpdateInfo.command = null;
            UpdateInfo.taskID = 0;
            UpdateInfo.time = null;
            _cancelled = false;
            _connectionID = 0;
            _updateDone = false;
            Exception = null;

            // PrepareRows both reports whether anything is selected and marks selected rows
            // Pending. With nothing selected the user may choose to update everything: every item
            // is then selected and re-marked Pending, and the bare task is sent with no node or
            // table list.
            if (!PrepareRows())
            {
                if (!WelnetixMessageBox.Confirm("Update Confirmation", "Do you want to update all tables?"))
                {
                    WelnetixMessageBox.Info("Select the tables you want to update by clicking on the checkbox on the individual table.", "LanridorAdmin");
                    OnCompletedTask(EventArgs.Empty);
                    return;
                }

                SelectAll();
                PrepareRows();
                UpdateInfo.command = UpdateInfo.task;
            }
            else
            {
                // FormatCommand returns error text when the selection cannot be expressed as one
                // command, and in that case it sets no command.
                string error = FormatCommand();
                if (!string.IsNullOrWhiteSpace(error))
                {
                    WelnetixMessageBox.Error(error);
                    OnCompletedTask(EventArgs.Empty);
                    return;
                }
            }

            // The thread option goes after any node or table list. For example, UPDATE INDEXES ON
            // NODES A,C with maxThreads 4 becomes UPDATE INDEXES ON NODES A,C WITH MAX_THREADS=4.
            if (UpdateInfo.maxThreads != 1)
                UpdateInfo.command += string.Format(" WITH MAX_THREADS={0}", UpdateInfo.maxThreads);

            if (Started != null)
                Started(this, EventArgs.Empty);

            // Marks the environment busy; OnCompletedTask sets it back to ready at the end of the
            // run.
            WelnetixEnvFile.Status = WelnetixEnvFile.STATUS.INDEXING;
        }

        public void ExecuteAsync()
        {
            Execute(true);
        }

        public void ExecuteSync()
        {
            Execute(false);
        }

        /// <summary>
        /// Asks the user first. On confirmation it sets the flag that ends polling and asks the
        /// driver to cancel; CleanUp later shows unfinished rows as Cancelled.
        /// </summary>
        public void Cancel()
        {
            WelnetixStaticClass.TraceOutput(this, "Cancel");

            if (WelnetixMessageBox.Confirm("Cancel", "Do you want to cancel the current update?"))
            {
                _cancelled = true;
                WelnetixEnvFile.Odbc.Cancel(0);
            }
        }

        /// <summary>
        /// Rebuilds the grid from a past run instead of watching a live one. It unchecks
        /// everything, then rechecks only the tables found in that task's history, so the
        /// checkboxes show what the task covered. It needs the task ID that CheckTaskID stored
        /// during an earlier run; with zero it leaves the grid cleared.
        /// </summary>
        public void RefreshHistory(WelnetixTaskUpdateInfo updateInfo)
        {
            WelnetixStaticClass.TraceOutput(this, "Refresh");

            UpdateInfo = updateInfo;
            ClearCurrentData(true);

            // Verify we have enough data
            if (updateInfo.taskID == 0)
                return;

            // Uses the history query with the task ID filling both of its uses, and the same type
            // filter rule as the live queries.
            var sql = string.Format(_sqlTaskStatus3, updateInfo.taskID, updateInfo.task == TASK_INDEX ? "" : string.Format(_sqlSuffix, updateInfo.task));
            OmniSearchOdbcStatement stmt = WelnetixEnvFile.Host.Odbc.ExecuteQuery(sql);
            while (stmt.Read())
            {
                string state = stmt.GetString(0, true), nodeName = stmt.GetString(1, true), tableName = stmt.GetString(2, true), databaseName = null;

                // Is there a database?
                int dot = tableName.IndexOf('.');
                if (dot != -1)
                {
                    databaseName = tableName.Substring(0, dot);
                    tableName = tableName.Substring(dot + 1);
                }

                foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
                {
                    // A blank node name matches every node.
                    if (!string.IsNullOrWhiteSpace(nodeName) && nodeInfo.lanridorNode.Name != nodeName)
                        continue;

                    foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                    {
                        if (databaseName != null && databaseInfo.lanridorDatabase.Name != databaseName)
                            continue;

                        foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                        {
                            if (tableInfo.lanridorTable.Name != tableName)
                                continue;

                            // Every history row that is found checks its table, whatever its
                            // state.
                            tableInfo.row.Cells[0].Value = true;

                            // Inapplicable objects get only a status text and add nothing to dates
                            // or totals.
                            if (state == "Inapplicable")
                            {
                                if (UpdateInfo.task == TASK_UPDATE_INDEXES || UpdateInfo.task == TASK_INDEX)
                                    state = "Not indexed";
                                else
                                    state = "Not applicable";
                            }
                            else
                            {
                                // A blank or Completed state shows as Updated; any other state is
                                // shown as read.
                                if (string.IsNullOrWhiteSpace(state) || state == "Completed")
                                    state = STATUS_UPDATED;

                                DateTime start = stmt.GetDateTime(3);
                                tableInfo.rowCount = stmt.GetInt64(4);
                                tableInfo.kwdCount = stmt.GetInt64(5);
                                tableInfo.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(start, true, false);
                                tableInfo.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(tableInfo.rowCount);
                                tableInfo.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(tableInfo.kwdCount);
                                tableInfo.row.Cells[_elapsedIndex].Value = stmt.GetElapsed(6);

                                // The end time is the start plus the elapsed seconds from column
                                // 6, and it sets the node and database spans. Example: tables
                                // starting at 10:00:00 for 30 s and at 10:01:00 for 90 s give a
                                // span from 10:00:00 to 10:02:30, which is 150 seconds elapsed.
                                DateTime stop = start.AddSeconds(stmt.GetDouble(6));

                                // DateTime.MinValue means not yet set, so the first table seen
                                // sets the span and later tables only widen it.
                                if (nodeInfo.start == DateTime.MinValue || nodeInfo.start > start)
                                    nodeInfo.start = start;
                                if (nodeInfo.stop == DateTime.MinValue || nodeInfo.stop < stop)
                                    nodeInfo.stop = stop;
                                nodeInfo.rowCount += tableInfo.rowCount;
                                nodeInfo.kwdCount += tableInfo.kwdCount;

                                if (databaseInfo.start == DateTime.MinValue || databaseInfo.start > start)
                                    databaseInfo.start = start;
                                if (databaseInfo.stop == DateTime.MinValue || databaseInfo.stop < stop)
                                    databaseInfo.stop = stop;
                                databaseInfo.rowCount += tableInfo.rowCount;
                                databaseInfo.kwdCount += tableInfo.kwdCount;
                            }

                            tableInfo.row.Cells[_statusIndex].Value = state;
                            // Each table name is matched once per database; the search then moves
                            // on to the next database.
                            break;
                        }
                    }
                }
            }
            // Second pass rolls up checkboxes and totals. A database is checked only if all its
            // tables are, and a node only if every database with a row is fully checked. Rows are
            // marked Updated even when none of their tables appear in the history; they then keep
            // MinValue dates and zero totals.
            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                bool allChecked = true;
                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    // Databases without their own row are skipped, so they do not affect the
                    // node's checkbox.
                    if (databaseInfo.row == null)
                        continue;

                    bool chkDatabase = true;
                    // The bool cast relies on ClearCurrentData(true) having set every table
                    // checkbox to false first.
                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                        if (!((bool)tableInfo.row.Cells[0].Value))
                        {
                            chkDatabase = allChecked = false;
                            break;
                        }
                    databaseInfo.row.Cells[0].Value = chkDatabase;

                    databaseInfo.row.Cells[_statusIndex].Value = STATUS_UPDATED;
                    databaseInfo.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(databaseInfo.start, true, false);
                    databaseInfo.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(databaseInfo.rowCount);
                    databaseInfo.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(databaseInfo.kwdCount);
                    databaseInfo.row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(databaseInfo.stop-databaseInfo.start);
                }

                if (nodeInfo.row != null)
                {
                    nodeInfo.row.Cells[0].Value = allChecked;

                    nodeInfo.row.Cells[_statusIndex].Value = STATUS_UPDATED;
                    nodeInfo.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(nodeInfo.start, true, false);
                    nodeInfo.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(nodeInfo.rowCount);
                    nodeInfo.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(nodeInfo.kwdCount);
                    nodeInfo.row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(nodeInfo.stop - nodeInfo.start);
                }
            }
        }

        /// <summary>
        /// Releases only the timer; repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                WelnetixStaticClass.TraceOutput(this, "Dispose");

                if (_timer != null)
                    _timer.Dispose();

                _disposed = true;
            }
        }

        #endregion Methods

        #region Utility

        /// <summary>
        /// The update runs on a thread-pool task. The progress loop runs either on a second task
        /// or, for the synchronous call, on the caller's thread until CleanUp has run. Both start
        /// together, so the loop first waits for the update task to publish its connection ID.
        /// </summary>
        void Execute(bool async)
        {
            if (_timer != null)
                _timer.Start();

            Task.Factory.StartNew(() =>
            {
                ExecuteUpdate();
            });

            if (async)
                Task.Factory.StartNew(() =>
                {
                    ExecuteProgress();
                });
            else
                ExecuteProgress();
        }

        /// <summary>
        /// Resets display cells and per-item state at all three levels. With clearSelection false
        /// the user's selection survives, which Prepare needs; RefreshHistory passes true so that
        /// only tables found in the history end up checked. Tables have no stop time to reset.
        /// </summary>
        private void ClearCurrentData(bool clearSelection)
        {
            WelnetixStaticClass.TraceOutput(this, "ClearCurrentData({0})", clearSelection);

            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                if (nodeInfo.row != null)
                    ClearRow(nodeInfo.row, clearSelection);

                nodeInfo.spinner = nodeInfo.done = false;
                nodeInfo.start = nodeInfo.stop = DateTime.MinValue;
                nodeInfo.rowCount = nodeInfo.kwdCount = 0;
                if (clearSelection)
                    nodeInfo.selected = false;

                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    if (databaseInfo.row != null)
                        ClearRow(databaseInfo.row, clearSelection);

                    databaseInfo.spinner = databaseInfo.done = false;
                    databaseInfo.start = databaseInfo.stop = DateTime.MinValue;
                    databaseInfo.rowCount = databaseInfo.kwdCount = 0;
                    if (clearSelection)
                        databaseInfo.selected = false;

                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        if (tableInfo.row != null)
                            ClearRow(tableInfo.row, clearSelection);

                        tableInfo.spinner = tableInfo.done = false;
                        tableInfo.start = DateTime.MinValue;
                        tableInfo.rowCount = tableInfo.kwdCount = 0;
                        if (clearSelection)
                            tableInfo.selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Walks all three levels independently, so a selected table under an unselected database
        /// still counts. Returns false only when nothing at any level is selected.
        /// </summary>
        private bool PrepareRows()
        {
            WelnetixStaticClass.TraceOutput(this, "PrepareRows");

            bool found = false;
            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                if (nodeInfo.selected)
                {
                    found = true;
                    if (nodeInfo.row != null)
                        nodeInfo.row.Cells[_statusIndex].Value = STATUS_PENDING;
                }
                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    if (databaseInfo.selected)
                    {
                        found = true;
                        if (databaseInfo.row != null)
                            databaseInfo.row.Cells[_statusIndex].Value = STATUS_PENDING;
                    }
                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        if (tableInfo.selected)
                        {
                            found = true;
                            if (tableInfo.row != null)
                                tableInfo.row.Cells[_statusIndex].Value = STATUS_PENDING;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Sets both the selection flag and the visible checkbox at each level. It then refreshes
        /// the header checkbox of the grid holding the first node row, of the grid holding the
        /// first database row, and of the tables grid. It reads the first node and first database
        /// by index and sets every table checkbox without a null check, so it expects at least one
        /// node, one database and a row for every table.
        /// </summary>
        private void SelectAll()
        {
            WelnetixStaticClass.TraceOutput(this, "SelectAll");

            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                nodeInfo.selected = true;
                if (nodeInfo.row != null) 
                    nodeInfo.row.Cells[0].Value = true;

                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    databaseInfo.selected = true;
                    if (databaseInfo.row != null) 
                        databaseInfo.row.Cells[0].Value = true;

                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        tableInfo.row.Cells[0].Value = true;
                        tableInfo.selected = true;
                    }
                }
            }
            if (UpdateInfo.nodes[0].row != null)
                ((WelnetixDataGridView)UpdateInfo.nodes[0].row.DataGridView).UpdateChoiceHeaderUI();
            if (UpdateInfo.nodes[0].databases[0].row != null)
                ((WelnetixDataGridView)UpdateInfo.nodes[0].databases[0].row.DataGridView).UpdateChoiceHeaderUI();
            TablesView.UpdateChoiceHeaderUI();
        }


        /// <summary>
        /// Turns the selection into command text or returns an error message; a null return means
        /// the command was set.
        /// </summary>
        private string FormatCommand()
        {
            WelnetixStaticClass.TraceOutput(this, "FormatCommand");

            // With several nodes or databases, the command can only name nodes: all selected gives
            // the bare task, some selected gives ON NODE or ON NODES with a comma list. If no node
            // is selected here, the error says so.
            if (UpdateInfo.nodes.Count > 1 || UpdateInfo.nodes[0].databases.Count > 1)
            {
                int nodeCount = 0;
                foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
                    if (nodeInfo.selected)
                        nodeCount++;

                if (nodeCount == UpdateInfo.nodes.Count)
                {
                    UpdateInfo.command = UpdateInfo.task;                                   // All nodes; do not use NODES syntax
                    return null;
                }

                if (nodeCount > 0)                                                          // Some nodes
                {
                    StringBuilder sb = new StringBuilder();
                    if (nodeCount == 1)
                        sb.Append(" ON NODE ");
                    else
                        sb.Append(" ON NODES ");

                    // Builds the list and checks unselected nodes in one pass. With A and C
                    // selected the result is UPDATE INDEXES ON NODES A,C, but if B has any
                    // database or table selected the whole command is rejected, since only whole
                    // nodes can be named here.
                    foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
                    {
                        if (nodeInfo.selected)
                        {
                            sb.Append(nodeInfo.lanridorNode.Name);
                            sb.Append(",");
                        }
                        else
                        {
                            string error = null;

                            // A selected database is reported before its tables are checked, and
                            // the first offending item ends the search.
                            foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                            {
                                if (databaseInfo.selected)
                                {
                                    error = "You must select the same database to update for each node";
                                    break;
                                }

                                foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                                {
                                    if (tableInfo.selected)
                                    {
                                        error = "You must select the same tables to update for each node";
                                        break;
                                    }
                                }
                                if (error != null)
                                    break;
                            }
                            if (error != null)
                                return error;
                        }
                    }

                    // Drops the trailing comma; at least one node was appended because nodeCount
                    // is above zero.
                    sb.Length--;
                    UpdateInfo.command = UpdateInfo.task + sb.ToString();
                    return null;
                }
                return "You must select whole nodes to update when there are several nodes or databases";
            }
            // Just one node and one database
            else if (UpdateInfo.nodes[0].selected || UpdateInfo.nodes[0].databases[0].selected) // All tables; do not use TABLES syntax
                UpdateInfo.command = UpdateInfo.task;
            else
            {
                // With one node and one database, a checked node or database means every table, so
                // the bare task is used; otherwise the selected tables are listed. This branch
                // runs only after PrepareRows found a selection, so at least one table is selected
                // and the trailing comma removed below exists. Example: t1 and t2 give UPDATE
                // INDEXES for tables t1,t2, and t1 alone gives for table t1.
                StringBuilder sb = new StringBuilder();
                int tableCount = 0;
                foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in UpdateInfo.nodes[0].databases[0].tables)
                {
                    if (tableInfo.selected)
                    {
                        sb.Append(tableInfo.lanridorTable.Name);
                        sb.Append(',');
                        tableCount++;
                    }
                }
                sb.Length--;

                UpdateInfo.command = string.Format("{0} for {1} {2}", UpdateInfo.task, tableCount == 1 ? "table" : "tables", sb.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the environment to ready and notifies listeners. It is called on every ending
        /// path, including the rejected ones in Prepare.
        /// </summary>
        private void OnCompletedTask(EventArgs e)
        {
            WelnetixStaticClass.TraceOutput(this, "OnCompletedTask");

            WelnetixEnvFile.Status = WelnetixEnvFile.STATUS.READY;

            if (Completed != null)
                Completed(this, e);
        }

        /// <summary>
        /// Blanks progress, status, date, counts and elapsed; the checkbox is touched only when the
        /// selection is being cleared.
        /// </summary>
        private void ClearRow(DataGridViewRow row, bool clearSelection)
        {
            if (clearSelection)
                row.Cells[0].Value = false;

            row.Cells[_progressIndex].Value = null;
            row.Cells[_statusIndex].Value = null;
            row.Cells[_dateIndex].Value = null;
            row.Cells[_rowsIndex].Value = null;
            row.Cells[_keywordsIndex].Value = null;
            row.Cells[_elapsedIndex].Value = null;
        }

        /// <summary>
        /// Runs on a background task. The integer returned for $CONNECTIONID is stored before the
        /// command is sent, which lets the polling loop match task rows to this connection while
        /// the command runs.
        /// </summary>
        void ExecuteUpdate()
        {
            WelnetixStaticClass.TraceOutput(this, "ExecuteUpdate");

            try
            {
                WelnetixOdbc odbc = WelnetixEnvFile.Odbc;
                odbc.PerformCheckConnection();

                _connectionID = odbc.ExecuteNonQuery("$CONNECTIONID");
                odbc.ExecuteNonQuery(UpdateInfo.command);

                WelnetixEnvFile.RefreshContent();
            }
            catch (Exception e)
            {
                // Errors are only recorded here: the polling loop sees the non-null Exception and
                // stops, and CleanUp reports it on the rows.
                Exception = e;
            }

            if (_timer != null)
                _timer.Stop();

            // Set last, after the refresh and the timer stop, so that StopProcessing turns true
            // only once the content refresh has finished.
            _updateDone = true;
        }

        /// <summary>
        /// Live elapsed display: each started, unfinished item shows the time since its first
        /// reported start, measured by the local clock.
        /// </summary>
        private void ExecuteTimer()
        {
            WelnetixStaticClass.TraceOutput(this, "ExecuteTimer");

            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                if (nodeInfo.row != null && !nodeInfo.done && nodeInfo.start != DateTime.MinValue)
                    nodeInfo.row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(DateTime.Now - nodeInfo.start);

                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    if (databaseInfo.row != null && !databaseInfo.done && databaseInfo.start != DateTime.MinValue)
                        databaseInfo.row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(DateTime.Now - databaseInfo.start);

                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        if (tableInfo.row != null && !tableInfo.done && tableInfo.start != DateTime.MinValue)
                            tableInfo.row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(DateTime.Now - tableInfo.start);
                    }
                }
            }
        }

        /// <summary>
        /// True once the update task has finished, the user has cancelled, or any thread has
        /// recorded an error.
        /// </summary>
        private bool StopProcessing()
        {
            return _updateDone || _cancelled || Exception != null;
        }

        /// <summary>
        /// Polling loop. It waits for the connection and task IDs, then repeatedly reads live
        /// progress and sleeps in 200 ms slices so that a stop is noticed within one slice. CleanUp
        /// runs on the UI thread in the finally block whatever happens, including after the early
        /// returns.
        /// </summary>
        private void ExecuteProgress()
        {
            WelnetixStaticClass.TraceOutput(this, "ExecuteProgress");

            string sql = null;
            try
            {
                if (!CheckConnectionID())
                    return;                                 // There was an exception

                if (!CheckTaskID())
                    return;                                 // There was an exception

                // Back-off: after a change it polls about once a second (5 slices). After about
                // five polls without change it slows to about every 3 seconds (15 slices), then
                // after fifteen more to about every 5 seconds (25 slices), which is the limit. Any
                // change returns it to the one-second rate.
                int sequentialCount = 0, sleepFactor = 5;
                sql = string.Format(_sqlTaskStatus1, _connectionID, UpdateInfo.taskID, UpdateInfo.task == TASK_INDEX ? "" : string.Format(_sqlSuffix, UpdateInfo.task));

                while (!StopProcessing())
                {
                    if (UpdateProgress(sql, false))
                    {
                        sequentialCount = 0;
                        sleepFactor = 5;
                    }
                    else
                    {
                        if (sequentialCount >= sleepFactor)
                        {
                            sequentialCount = 0;
                            if (sleepFactor == 5)
                                sleepFactor = 15;
                            else if (sleepFactor == 15)
                                sleepFactor = 25;
                        }
                    }

                    for (int i = 0; i < sleepFactor; i++)
                    {
                        System.Threading.Thread.Sleep(200);
                        if (StopProcessing())
                            break;
                    }
                    sequentialCount++;

                    // Between polls it waits on the UI thread until the grid can take focus again
                    // or processing stops.
                    if (TablesView != null)
                    {
                        CheckFocus();
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            finally
            {
                // Invoke waits for the call, so the synchronous caller returns only after CleanUp
                // and Completed have run.
                TablesView.Invoke((MethodInvoker)(() =>
                {
                    CleanUp();
                }));
            }

        }

        /// <summary>
        /// Applies one status row to its table on the UI thread and returns whether anything
        /// visible changed. That return value drives both the back-off and the CleanUp loop.
        /// </summary>
        private bool UpdateTableStatus(OmniSearchOdbcStatement stmt, string strState, string strDB, string strNode, string strTable)
        {
            bool changed = false;
            WelnetixTaskUpdateInfo.TableInfo tableFound = null;

            // Find the lanridor Table object
            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                if (nodeInfo.row != null && nodeInfo.lanridorNode.Name != strNode)
                    continue;

                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    if (strDB != null && strDB != databaseInfo.lanridorDatabase.Name)
                        continue;

                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        if (strTable == tableInfo.lanridorTable.Name)
                        {
                            tableFound = tableInfo;
                            break;
                        }
                    }
                    if (tableFound != null)
                        break;
                }
                break;
            }

            // Something went wrong?
            if (tableFound == null || tableFound.done)
                return changed;

            // Inapplicable marks the table done at once with a status text only; here only UPDATE
            // INDEXES shows Not indexed.
            if (strState == "Inapplicable")
            {
                if (tableFound.row != null)
                    tableFound.row.Cells[_statusIndex].Value = (UpdateInfo.task == WelnetixTaskUpdate.TASK_UPDATE_INDEXES) ? "Not indexed" : "Not applicable";

                tableFound.done = true;
                changed = true;
                return changed;
            }

            long rowCount = stmt.GetInt64(4), kwdCount = stmt.GetInt64(5);


            // A negative index means the row is not in a grid, so scrolling is skipped.
            if (tableFound.row.Index >= 0)
            {
                TablesView.ScrollRowIntoView(tableFound.row);
            }

            // First report for this table: it records the table's start and passes it up to the
            // database and node if they have none yet, switching them to Updating. UpdateInfo.time
            // keeps the first start of the whole run.
            if (tableFound.start == DateTime.MinValue)
            {
                tableFound.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(tableFound.start = stmt.GetDateTime(3), true, false);
                if (tableFound.dbInfo.row != null && tableFound.dbInfo.start == DateTime.MinValue)
                {
                    tableFound.dbInfo.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(tableFound.dbInfo.start = tableFound.start, true, false);
                    tableFound.dbInfo.row.Cells[_statusIndex].Value = STATUS_UPDATING;
                }
                if (tableFound.dbInfo.nodeInfo.row != null && tableFound.dbInfo.nodeInfo.start == DateTime.MinValue)
                {
                    tableFound.dbInfo.nodeInfo.row.Cells[_dateIndex].Value = WelnetixStaticClass.FormatDate(tableFound.dbInfo.nodeInfo.start = tableFound.start, true, false);
                    tableFound.dbInfo.nodeInfo.row.Cells[_statusIndex].Value = STATUS_UPDATING;
                }
                if (UpdateInfo.time == null)
                    UpdateInfo.time = WelnetixStaticClass.FormatDate(tableFound.start, true, false);
                changed = true;
            }

            // Counts are compared with the last values shown, so an unchanged row needs no redraw
            // and does not count as a change.
            if (rowCount != tableFound.rowCount || kwdCount != tableFound.kwdCount)
            {
                tableFound.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(tableFound.rowCount = rowCount);
                tableFound.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(tableFound.kwdCount = kwdCount);
                changed = true;
            }

            // Blank or Completed ends the table: spinner off, Updated status, the server's elapsed
            // time, check icon, and done so it is never updated again. Any other state is shown as
            // given and starts spinners on the table, its database and its node.
            if (string.IsNullOrWhiteSpace(strState) || strState == "Completed")
            {
                if (tableFound.spinner)
                {
                    tableFound.dgv.AnimateImage(tableFound.row.Cells[_progressIndex], false);
                    tableFound.spinner = false;
                }
                tableFound.row.Cells[_statusIndex].Value = STATUS_UPDATED;
                tableFound.row.Cells[_elapsedIndex].Value = stmt.GetElapsed(6);
                tableFound.row.Cells[_progressIndex].Value = WelnetixResources.check;
                tableFound.done = true;
                changed = true;
            }
            else
            {
                tableFound.row.Cells[_statusIndex].Value = strState;
                if (!tableFound.spinner)
                {
                    tableFound.dgv.AnimateImage(tableFound.row.Cells[_progressIndex], true);
                    tableFound.spinner = true;
                }

                if (tableFound.dbInfo.row != null && !tableFound.dbInfo.spinner)
                {
                    tableFound.dbInfo.dgv.AnimateImage(tableFound.dbInfo.row.Cells[_progressIndex], true);
                    tableFound.dbInfo.spinner = true;
                }

                if (tableFound.dbInfo.nodeInfo.row != null && !tableFound.dbInfo.nodeInfo.spinner)
                {
                    tableFound.dbInfo.nodeInfo.dgv.AnimateImage(tableFound.dbInfo.nodeInfo.row.Cells[_progressIndex], true);
                    tableFound.dbInfo.nodeInfo.spinner = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Rolls table state up after any change. A database is done when all its tables are, and a
        /// node when all its databases are. Unfinished items have their totals rebuilt from their
        /// tables on each pass, while done databases add their stored totals. Example: tables with
        /// 100 and 250 rows, one still running, show 350 on the database row but leave both the
        /// database and its node unfinished.
        /// </summary>
        private void UpdateDatabaseStatus()
        {
            foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
            {
                // Finished nodes are skipped entirely, so their rows keep the last values written.
                if (nodeInfo.done)
                    continue;

                // Assumed done, and the flag is cleared when an unfinished database is found.
                nodeInfo.done = true;
                long nodeRowCount = 0, nodeKwdCount = 0;

                foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                {
                    if (databaseInfo.done)
                    {
                        nodeRowCount += databaseInfo.rowCount;
                        nodeKwdCount += databaseInfo.kwdCount;
                        continue;
                    }

                    databaseInfo.done = true;
                    long databaseRowCount = 0, databaseKwdCount = 0;

                    foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                    {
                        if (!tableInfo.done)
                            databaseInfo.done = false;
                        databaseRowCount += tableInfo.rowCount;
                        databaseKwdCount += tableInfo.kwdCount;
                    }
                    nodeRowCount += databaseRowCount;
                    nodeKwdCount += databaseKwdCount;

                    if (!databaseInfo.done)
                        nodeInfo.done = false;

                    if (databaseInfo.row != null)
                    {
                        databaseInfo.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(databaseRowCount);
                        databaseInfo.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(databaseKwdCount);

                        if (databaseInfo.done)
                        {
                            if (databaseInfo.spinner)
                            {
                                databaseInfo.dgv.AnimateImage(databaseInfo.row.Cells[_progressIndex], false);
                                databaseInfo.spinner = false;
                            }

                            databaseInfo.row.Cells[_statusIndex].Value = STATUS_UPDATED;
                            databaseInfo.row.Cells[_progressIndex].Value = WelnetixResources.check;
                            // Totals are stored only once the database is done; until then each
                            // pass sums its tables again.
                            databaseInfo.rowCount = databaseRowCount;
                            databaseInfo.kwdCount = databaseKwdCount;
                        }
                    }
                }
                if (nodeInfo.row != null)
                {
                    nodeInfo.row.Cells[_rowsIndex].Value = WelnetixStaticClass.FormatNumber(nodeRowCount);
                    nodeInfo.row.Cells[_keywordsIndex].Value = WelnetixStaticClass.FormatNumber(nodeKwdCount);

                    // The node row turns Updated only if its spinner was running, which
                    // UpdateTableStatus starts when any of the node's tables reports a non-final
                    // state.
                    if (nodeInfo.done && nodeInfo.spinner)
                    {
                        nodeInfo.dgv.AnimateImage(nodeInfo.row.Cells[_progressIndex], false);
                        nodeInfo.spinner = false;
                        nodeInfo.row.Cells[_statusIndex].Value = STATUS_UPDATED;
                        nodeInfo.row.Cells[_progressIndex].Value = WelnetixResources.check;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one status query and feeds each row to UpdateTableStatus on the UI thread, then
        /// runs the roll-up once if anything changed. Rows in Pending state are skipped. In
        /// clean-up mode it ignores StopProcessing so the final pass reads every row. Errors go to
        /// Exception, and the method still reports whatever changed before them.
        /// </summary>
        private bool UpdateProgress(string sql, bool cleanUp)
        {
            WelnetixStaticClass.TraceOutput(this, "UpdateProgress");

            bool changed = false;
            try
            {
                OmniSearchOdbcStatement stmt = WelnetixEnvFile.Host.Odbc.ExecuteQuery(sql);         // SELECT $STATE,$NODE, $OBJECT,$START_TIME,$ROWS_PROCESSED,$KEYWORDS_PROCESSED,$ELAPSED 
                while (stmt.Read())
                {
                    if (!cleanUp && StopProcessing())
                        break;

                    string strState = stmt.GetString(0, true);
                    if (!string.IsNullOrWhiteSpace(strState))
                        strState = strState.Trim();

                    if (strState == "Pending")
                        continue;

                    string strNode = stmt.GetString(1, true);
                    if (!string.IsNullOrWhiteSpace(strNode))
                        strNode = strNode.Trim();

                    string strTable = stmt.GetString(2, true);
                    if (!string.IsNullOrWhiteSpace(strTable))
                        strTable = strTable.Trim();

                    string strDB = null;
                    int dot = strTable.IndexOf('.');
                    if (dot != -1)
                    {
                        strDB = strTable.Substring(0, dot);
                        strTable = strTable.Substring(dot + 1);
                    }

                    // Invoke waits for the call, so the statement is still on this row when
                    // UpdateTableStatus reads columns 3 to 6 from it.
                    TablesView.Invoke((MethodInvoker)(() =>
                    {
                        if (UpdateTableStatus(stmt, strState, strDB, strNode, strTable))
                            changed = true;

                    }));
                }

                if (changed)
                {
                    TablesView.Invoke((MethodInvoker)(() =>
                    {
                        UpdateDatabaseStatus();
                    }));
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }

            return changed;
        }

        /// <summary>
        /// Waits up to 50 × 100 ms, about five seconds, for the update task to store its connection
        /// ID. On timeout it records an error, which makes ExecuteProgress return and go straight
        /// to CleanUp.
        /// </summary>
        private bool CheckConnectionID()
        {
            WelnetixStaticClass.TraceOutput(this, "CheckConnectionID");

            for (int i = 0; _connectionID == 0 && i < 50; i++)
                System.Threading.Thread.Sleep(100);  // Give a chance for the connection to happen

            if (_connectionID == 0) // Something went wrong?
                Exception = new Exception("Unable to get connection ID");
            return _connectionID != 0;
        }

        /// <summary>
        /// Polls up to 50 times, 100 ms apart, for the task started by this connection, and stores
        /// its ID in UpdateInfo, where RefreshHistory can use it later. A query error is recorded
        /// and ends the wait.
        /// </summary>
        private bool CheckTaskID()
        {
            WelnetixStaticClass.TraceOutput(this, "CheckTaskID");

            int count = 0;
            while (UpdateInfo.taskID == 0 && count < 50)
            {
                try
                {
                    OmniSearchOdbcStatement stmt = WelnetixEnvFile.Host.Odbc.ExecuteQuery(string.Format(_sqlTaskID, _connectionID));
                    if (stmt.Read())
                        UpdateInfo.taskID = stmt.GetInt32(0);

                    if (UpdateInfo.taskID == 0)
                    {
                        System.Threading.Thread.Sleep(100);  // Give a chance for the task to happen
                        count++;
                    }
                }
                catch (Exception e)
                {
                    Exception = e;
                    break;
                }
            }

            return UpdateInfo.taskID != 0;
        }

        /// <summary>
        /// Runs on the UI thread and pumps messages with Application.DoEvents while it waits, so
        /// the form stays responsive while the grid cannot take focus. It ends when the grid can
        /// take focus again or processing stops.
        /// </summary>
        private void CheckFocus()
        {
            WelnetixStaticClass.TraceOutput(this, "CheckFocus");

            TablesView.Invoke((MethodInvoker)(() =>
            {
                while (!TablesView.CanFocus && !StopProcessing())
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(200);
                }
            }));
        }
        /// <summary>
        /// Final pass on the UI thread. It repeats the live query until a pass changes nothing,
        /// then reads the past-task tables once for objects whose task is no longer current. It
        /// then reports the outcome in the status label or on each unfinished row, stops the timer
        /// if the update task has not, and raises Completed.
        /// </summary>
        private void CleanUp()
        {
            WelnetixStaticClass.TraceOutput(this, "CleanUp");

            string sql = string.Format(_sqlTaskStatus1, _connectionID, UpdateInfo.taskID, UpdateInfo.task == TASK_INDEX ? "" : string.Format(_sqlSuffix, UpdateInfo.task));
            do
            { }
            while (UpdateProgress(sql, true));

            sql = string.Format(_sqlTaskStatus2, _connectionID, UpdateInfo.taskID, UpdateInfo.task == TASK_INDEX ? "" : string.Format(_sqlSuffix, UpdateInfo.task));
            UpdateProgress(sql, true);

            // Cancellation is stored as an Exception, so callers that check Exception after
            // Completed see it.
            if (_cancelled)
                Exception = new Exception("Indexing was cancelled");

            if (StatusLabel != null)
            {
                if (_cancelled)
                    StatusLabel.Text = "Indexing was cancelled";
                else if (Exception != null)
                    StatusLabel.Text = WelnetixStaticClass.GetLanridorOdbcMessage(Exception);
                else
                    StatusLabel.Text = string.Format("Indexes were successfully built in {0}", WelnetixStaticClass.FormatElapsed(_timer.TotalSeconds, true));

                ElapsedButton.Text = "Complete!";
            }
            else
            {
                // Only the first row cleaned up gets the clickable error text, with the exception
                // in its tag; the rest just say Error. With an error, node and database rows are
                // cleaned up even when done, while tables are cleaned up only when selected and
                // unfinished, and never get the click text.
                bool showClick = true;

                foreach (WelnetixTaskUpdateInfo.NodeInfo nodeInfo in UpdateInfo.nodes)
                {
                    if (nodeInfo.row != null)
                    {
                        if (!nodeInfo.done || Exception != null)
                        {
                            CleanUpRow(nodeInfo.dgv, nodeInfo.row, nodeInfo.start, nodeInfo.spinner, showClick);
                            showClick = false;
                        }
                    }

                    foreach (WelnetixTaskUpdateInfo.DatabaseInfo databaseInfo in nodeInfo.databases)
                    {
                        if (databaseInfo.row != null)
                        {
                            if (!databaseInfo.done || Exception != null)
                            {
                                CleanUpRow(databaseInfo.dgv, databaseInfo.row, databaseInfo.start, databaseInfo.spinner, showClick);
                                showClick = false;
                            }
                        }

                        foreach (WelnetixTaskUpdateInfo.TableInfo tableInfo in databaseInfo.tables)
                        {
                            if (tableInfo.row != null && !tableInfo.done && tableInfo.selected)
                            {
                                CleanUpRow(tableInfo.dgv, tableInfo.row, tableInfo.start, tableInfo.spinner, false);
                            }
                        }
                    }
                }
            }

            // Covers the paths where the update task has not set its done flag, such as cancel or
            // a polling error.
            if (!_updateDone)
            {
                _timer.Stop();
                _updateDone = true;
            }

            OnCompletedTask(EventArgs.Empty);
        }

        /// <summary>
        /// Writes a row's final state. Cancelled takes precedence over an error, and Updated is
        /// used otherwise. On error the elapsed cell is cleared; otherwise, if the row ever
        /// started, it shows the time since its start by the local clock. The check icon replaces a
        /// running spinner only for Updated rows.
        /// </summary>
        private void CleanUpRow(WelnetixDataGridView dgv, DataGridViewRow row, DateTime start, bool spinner, bool showClick)
        {
            WelnetixStaticClass.TraceOutput(this, "CleanUpRow({0},{1},{2}", row.Cells[1].Value, start, spinner);

            string value = _cancelled ? "Cancelled" :
                (Exception != null ? (showClick ? "Click here to see the error." : "Error") :
                STATUS_UPDATED);

            row.Cells[_statusIndex].Value = value;
            row.Cells[_statusIndex].Tag = showClick ? Exception : null;

            if (Exception != null)      // There was an exception
                row.Cells[_elapsedIndex].Value = null;
            else if (start != DateTime.MinValue)
                row.Cells[_elapsedIndex].Value = WelnetixStaticClass.FormatTime(DateTime.Now - start);

            if (spinner)
            {
                dgv.AnimateImage(row.Cells[_progressIndex], false);
                if (value == STATUS_UPDATED)
                    row.Cells[_progressIndex].Value = WelnetixResources.check;
            }
        }

        #endregion Utility

    }

}
