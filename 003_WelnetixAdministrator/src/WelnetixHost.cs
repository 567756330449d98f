/*
 * Wraps one server connection and turns its $-prefixed commands and system tables into what the
 * administrator shows: version rows, license type, core count, a usage list, file contents and
 * IDs, and tables of open connections and statements. A host is built from a name, with the port
 * taken from GetPort. It holds only defaults until PerformConnect opens the connection and reads
 * $VERSIONS and the DEFAULT usages. All queries go through the same Odbc object, so they need it
 * connected. The file readers and GetFileID return empty or null when it is not, while the two
 * table queries catch any failure and return an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using Welnetix.OmniSearch.Configuration;

namespace Welnetix.Administrator
{
    class WelnetixHost
    {
        #region Public Constants

        /// <summary>
        /// Indent levels of the Indent column built by GetOpenConnections and GetOpenStatements. A
        /// row not tied to a grid gets 0 and a GRID_NODE row gets 2. The row just above a node row
        /// is changed from 0 to 1, marking it as that node's parent.
        /// </summary>
        public const int INDENT_STANDALONE = 0;
        public const int INDENT_GRID = 1;
        public const int INDENT_NODE = 2;

        /// <summary>
        /// Column positions in the table GetOpenConnections returns, Indent through State at 0 to
        /// 13; CONN_HOST and CONN_NODE at 14 and 15 match the positions of $HOST and $NODE in that
        /// method's query, not columns of the table.
        /// </summary>
        public const int CONN_INDENT = 0;
        public const int CONN_ENVFILE = 1;
        public const int CONN_TYPE = 2;
        public const int CONN_PID = 3;
        public const int CONN_CLIENTPID = 4;
        public const int CONN_CLIENT = 5;
        public const int CONN_PORT = 6;
        public const int CONN_START = 7;
        public const int CONN_ID = 8;
        public const int CONN_CLIENTCID = 9;
        public const int CONN_ENVROLE = 10;
        public const int CONN_ENVID = 11;
        public const int CONN_LAST = 12;
        public const int CONN_STATE = 13;
        public const int CONN_HOST = 14;
        public const int CONN_NODE = 15;

        /// <summary>
        /// Column positions in the table GetOpenStatements returns, Indent through CPU at 0 to 12;
        /// STMT_ERROR, STMT_NODE and STMT_ENVID at 13 to 15 match the positions of $ERROR, $NODE
        /// and $ENVIRONMENTID in that method's query.
        /// </summary>
        public const int STMT_INDENT = 0;
        public const int STMT_ENVFILE = 1;
        public const int STMT_SQL = 2;
        public const int STMT_RETRIEVED = 3;
        public const int STMT_ELAPSED = 4;
        public const int STMT_STATE = 5;
        public const int STMT_ID = 6;
        public const int STMT_CONNID = 7;
        public const int STMT_CLIENTCID = 8;
        public const int STMT_START = 9;
        public const int STMT_LAST = 10;
        public const int STMT_TYPE = 11;
        public const int STMT_CPU = 12;
        public const int STMT_ERROR = 13;
        public const int STMT_NODE = 14;
        public const int STMT_ENVID = 15;

        #endregion

        #region Nested Types

        /// <summary>
        /// One row of the $VERSIONS result, filled by PerformConnect from result columns 0 to 3 in
        /// order.
        /// </summary>
        internal class WelnetixVersion
        {
            public string Tag { get; set; }
            public string Product { get; set; }
            public int VersionNo { get; set; }
            public string Info { get; set; }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Reads and writes the port held by the connection object, so both always agree.
        /// </summary>
        int Port
        {
            get { return Odbc.Port; }
            set
            {
                Odbc.Port = value;
            }
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return Odbc.HostName;
            }
        }

        public bool IsLocal
        {
            get
            {
                return Odbc.IsLocal;
            }
        }

        public bool IsConnected
        {
            get
            {
                return Odbc.IsConnected;
            }
        }

        /// <summary>
        /// Both enterprise variants count. LicenseType comes from the LIC_TYPE row read in
        /// PerformConnect and is 0 before that, so all three license checks are false until
        /// connected.
        /// </summary>
        public bool IsEnterpriseLicense
        {
            get { return LicenseType == Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_ENTERPRISE ||
                         LicenseType == Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_ENTERPRISE_CLASS
            ; }
        }

        public bool IsStaterLicense
        {
            get { return LicenseType == Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_STARTER; }
        }

        public bool IsSmallBusinessLicense
        {
            get { return LicenseType == Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_SMALL_BUSINESS; }
        }

        /// <summary>
        /// Null until PerformConnect reads $VERSIONS; Usages likewise stays null until the usage
        /// query completes.
        /// </summary>
        public WelnetixVersion[] Versions { get; private set; }

        public string[] Usages { get; private set; }

        public int TotalCores { get; private set; }

        public int LicenseType { get; private set; }

        /// <summary>
        /// Runs the query again on every read; environment ID 0 means no filter.
        /// </summary>
        public DataTable OpenConnections
        {
            get
            {
                return GetOpenConnections(0);
            }
        }

        public DataTable OpenStatements
        {
            get
            {
                return GetOpenStatements(0);
            }
        }

        #endregion

        #region Public Methods

        public static int GetPort(string hostName = null)
        {
            // Default port; the WELNETIX_PORT override is applied only for the local host, since a
            // remote host's environment cannot be read here.
            int port = 7888;

            // The comparison is exact and case-sensitive, so a fully qualified or differently
            // cased name for this machine is treated as remote and gets 7888.
            if ((hostName == null) || (hostName == Dns.GetHostName()))
                return GetWelnetixPort(port);

            return port;
        }

        /// <summary>
        /// Only a positive whole number in WELNETIX_PORT replaces defaultPort: "9000" gives 9000,
        /// while "abc", "0" or "-5" leave the default.
        /// </summary>
        public static int GetWelnetixPort(int defaultPort)
        {
            int port = defaultPort;
            string lanridorPort = Environment.GetEnvironmentVariable("WELNETIX_PORT");
            if (!string.IsNullOrWhiteSpace(lanridorPort))
            {
                int tmp = 0;
                if (int.TryParse(lanridorPort, out tmp) && (tmp > 0))
                {
                    port = tmp;
                }
            }

            return port;
        }

        public WelnetixOdbc Odbc { get; private set; }

        public WelnetixHost(string name)
        {
            // The connection object is created here but opened only by PerformConnect. TotalCores
            // starts at 1 and LicenseType at 0 until the server reports otherwise.
            Odbc = new WelnetixOdbc("welnetix", name, GetPort(name), null);
            Versions = null;
            Usages = null;
            TotalCores = 1;
            LicenseType = 0;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Opens the connection, then reads the $VERSIONS rows and the DEFAULT usage list. If
        /// reading fails, it disconnects and rethrows, so a failed read leaves the host
        /// disconnected. A failure inside Odbc.PerformConnect itself is outside the try and
        /// propagates without the disconnect.
        /// </summary>
        public void PerformConnect()
        {
            Odbc.PerformConnect();

            try
            {
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery("$VERSIONS");
                List<WelnetixVersion> versions = new List<WelnetixVersion>();
                while (stmt.Read())
                {
                    WelnetixVersion verInfo = new WelnetixVersion();
                    verInfo.Tag = stmt.GetString(0, true);
                    verInfo.Product = stmt.GetString(1, true);
                    verInfo.VersionNo = stmt.GetInt32(2);
                    verInfo.Info = stmt.GetString(3, true);
                    versions.Add(verInfo);

                    // The tests run longest phrase first because Contains also matches the shorter
                    // phrase. "Extended Trial" must be checked before "Trial" and "Enterprise
                    // Class" before "Enterprise", or those licenses would be classed as plain
                    // Trial or Enterprise. Text matching none of them yields 0.
                    if (verInfo.Tag == "LIC_TYPE")
                    {
                        if (verInfo.Info.Contains("Extended Trial"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_EXTENDED_TRIAL;
                        }
                        else if (verInfo.Info.Contains("Trial"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_TRIAL;
                        }
                        else if (verInfo.Info.Contains("Enterprise Class"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_ENTERPRISE_CLASS;
                        }
                        else if (verInfo.Info.Contains("Starter"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_STARTER;
                        }
                        else if (verInfo.Info.Contains("Small Business"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_SMALL_BUSINESS;
                        }
                        else if (verInfo.Info.Contains("Enterprise"))
                        {
                            LicenseType = Welnetix.Library.LanridorDL.OACLI_LICENSE_TYPE_ENTERPRISE;
                        }
                        else
                        {
                            LicenseType = 0;
                        }
                    }

                    // TOTAL_CORES carries its count in the VersionNo column; without that row
                    // TotalCores keeps its default of 1.
                    if (verInfo.Tag == "TOTAL_CORES")
                    {
                        TotalCores = verInfo.VersionNo;
                    }

                }
                Versions = versions.ToArray();

                // Reuses the same statement object for the second query after the first has been
                // read to the end.
                stmt.ExecuteQuery("select $usage from $usages where $list='DEFAULT'", false);
                List<string> usages = new List<string>();
                while (stmt.Read())
                {
                    string s = stmt.GetString(0, true);
                    // Only non-blank values are trimmed; a whitespace-only value is kept as read.
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        s = s.Trim();
                    }
                    usages.Add(s);
                }
                // An empty entry is put first only when the server returned usages, e.g. ["A","B"]
                // becomes ["","A","B"]; with none, Usages is an empty array.
                if (usages.Count > 0)
                {
                    usages.Insert(0, string.Empty);
                }
                Usages = usages.ToArray();
            }
            catch (Exception)
            {
                PerformDisconnect();
                throw;
            }
        }

        public void PerformDisconnect()
        {
            Odbc.Disconnect();
        }

        /// <summary>
        /// Sends the given text behind a "$" prefix and returns the first column of the first row,
        /// or null when the result has no rows.
        /// </summary>
        public string CreateEnvironment(string sql)
        {
            OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery("$" + sql);
            if (!stmt.Read())
                return null;
            return stmt.GetString(0, true);
        }

        public void DropEnvironment(string filename)
        {
            Odbc.ExecuteNonQuery(String.Format("drop environment if exists in \"{0}\"", filename));
        }

        /// <summary>
        /// Filename and content travel in one $SAVEFILE command, separated by the semicolon after
        /// the filename.
        /// </summary>
        public void SaveFile(string filename, string content)
        {
            string sql = string.Format("$SAVEFILE,A,0,{0};{1}", filename, content);
            Odbc.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Returns null when disconnected, when the result has no row, or when the error message
        /// contains [U2785]; any other error propagates to the caller.
        /// </summary>
        public string GetFileID(string filename)
        {
            if (!IsConnected)
                return null;
            try
            {
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery(String.Format("$FILEID,{0}", filename));
                return stmt.Read() ? stmt.GetString(0, true) : null;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("[U2785]"))
                    return null;
                throw;
            }
        }

        /// <summary>
        /// Compares names only, so the same machine reached under two different names counts as two
        /// hosts.
        /// </summary>
        public bool IsSameHost(WelnetixHost source)
        {
            return this.Name == source.Name;
        }

        /// <summary>
        /// Compares the server-side IDs of the two paths, so two different path strings that the
        /// server resolves to the same ID match. GetFileID runs once per path, and either result
        /// may be null.
        /// </summary>
        public bool IsSameFile(string file1, string file2)
        {
            return WelnetixStaticClass.SameString(GetFileID(file1), GetFileID(file2));
        }

        /// <summary>
        /// Returns an empty array when disconnected or when the query returns no row. Otherwise the
        /// buffer is exactly size bytes, and since a new array starts zeroed, any bytes GetBytes
        /// does not write stay 0.
        /// </summary>
        public byte[] GetBinaryFileContent(string filename, int size)
        {
            byte[] content = null;
            if (IsConnected)
            {
                // Single quotes are doubled for the SQL string literal, e.g. it's.dat becomes
                // it''s.dat; a null name becomes ''.
                string literal = (filename ?? string.Empty).Replace("'", "''");
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery(String.Format("select $retrieve_file('{0}', 'blob({1})') from $welnetix", literal, size));
                if (stmt.Read())
                {
                    content = new byte[size];
                    stmt.GetBytes(0, 0, content, 0, size);
                }
            }
            return content ?? new byte[0];
        }

        /// <summary>
        /// Same query as GetBinaryFileContent but asking for clob(size); returns string.Empty
        /// rather than null when disconnected or when there is no row.
        /// </summary>
        public string GetFileContent(string filename, int size)
        {
            string content = null;
            if (IsConnected)
            {
                string literal = (filename ?? string.Empty).Replace("'", "''");
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery(String.Format("select $retrieve_file('{0}', 'clob({1})') from $welnetix", literal, size));
                if (stmt.Read())
                    content = stmt.GetString(0, true);
            }
            return content ?? string.Empty;
        }

        #endregion

        #region Public Query Methods

        /// <summary>
        /// Lists current connections, optionally only those of environID (0 keeps all), as a
        /// 14-column table ordered so that connections sharing a client sort together. Any failure
        /// clears the rows and returns the table, which has no columns if the query itself threw.
        /// </summary>
        public DataTable GetOpenConnections(int environID)
        {
            DataTable dt = new DataTable();
            try
            {
                // MAJOR_SORT_CONNECTIONID groups a connection under its client's client, else its
                // own client, else itself; POOL connections without a client get 2147483647 and so
                // sort last. MINOR_SORT_CONNECTIONID puts a GRID_CONTROLLER first within its
                // group. The where clause drops DBINSTAL connections that belong to a client
                // connection.
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery(
@"select    case when C1.$ROLE = 'GRID_NODE' then 2 
                                         else 0 end INDENT, 
                                    E.$FILENAME, 
                                    C1.$TYPE, 
                                    C1.$PID, 
                                    C1.$CLIENT_PID, 
                                    C1.$CLIENT_HOST, 
                                    C1.$PORT, 
                                    C1.$START_TIME, 
                                    C1.$CONNECTIONID, 
                                    C1.$CLIENT_CONNECTIONID, 
                                    C1.$ROLE,
                                    C1.$ENVIRONMENTID, 
                                    C1.$LAST_ACTIVITY, 
                                    C1.$STATE, 
                                    C1.$HOST, 
                                    C1.$NODE, 
                                    case when C2.$CLIENT_CONNECTIONID > 0 then C2.$CLIENT_CONNECTIONID 
                                         when C1.$CLIENT_CONNECTIONID > 0 then C1.$CLIENT_CONNECTIONID 
                                         when C1.$TYPE = 'POOL' then 2147483647 
                                         else C1.$CONNECTIONID end MAJOR_SORT_CONNECTIONID, 
                                    case when C1.$ROLE = 'GRID_CONTROLLER' then 0 
                                         when C1.$TYPE = 'DBINSTAL' then C1.$CLIENT_CONNECTIONID 
                                         else C1.$CONNECTIONID end MINOR_SORT_CONNECTIONID
                          from      $CURRENT_CONNECTIONS C1 
                          left join $CURRENT_CONNECTIONS C2 
                                    on C1.$CLIENT_CONNECTIONID = C2.$CONNECTIONID 
                          left join $ENVIRONMENTS E 
                                    on C1.$ENVIRONMENTID = E.$ENVIRONMENTID 
                          where     not (C1.$TYPE = 'DBINSTAL' and C1.$CLIENT_CONNECTIONID > 0)
                          order by  MAJOR_SORT_CONNECTIONID, C1.$ENVIRONMENTID, 
                                    MINOR_SORT_CONNECTIONID, INDENT");
                // Column order must match the CONN_ constants and the order of values in the
                // Rows.Add call below.
                dt.Columns.Add("Indent", typeof(int));
                dt.Columns.Add("EnvFile", typeof(string));
                dt.Columns.Add("Type", typeof(string));
                dt.Columns.Add("PID", typeof(int));
                dt.Columns.Add("ClientPID", typeof(int));
                dt.Columns.Add("Client", typeof(string));
                dt.Columns.Add("Port", typeof(int));
                dt.Columns.Add("Start", typeof(DateTime));
                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("ClientCID", typeof(int));
                dt.Columns.Add("EnvRole", typeof(string));
                dt.Columns.Add("EnvID", typeof(int));
                dt.Columns.Add("Last", typeof(DateTime));
                dt.Columns.Add("State", typeof(string));
                while (stmt.Read())
                {
                    int indent = stmt.GetInt32(0);

                    // Rows outside a grid node with a client host show that host and the client
                    // PID. Node rows, and rows with no client host, show $HOST with PID 0 instead.
                    string host = stmt.GetString(5, true);
                    int pid = 0;
                    if (!string.IsNullOrWhiteSpace(host) && indent != 2)
                        pid = stmt.GetInt32(4);
                    else
                    {
                        host = stmt.GetString(14, true);
                        pid = 0;
                    }

                    // Surrounding double quotes are removed from the environment file name, and
                    // node rows are indented by four spaces, e.g. "env.db" on a GRID_NODE becomes
                    // four spaces followed by env.db.
                    string envFile = stmt.GetString(1, true).Trim(new char[] { '\"' });
                    if (indent == 2)
                        envFile = "    " + envFile;

                    DateTime start = stmt.GetDateTime(7);
                    int id = stmt.GetInt32(8);
                    // Column 3 is $PID. It is stored in the PID column, while the pid variable,
                    // read from $CLIENT_PID, goes to ClientPID.
                    int cid = stmt.GetInt32(3);

                    string type = stmt.GetString(2, true);
                    // Host is kept only for ODBC, JDBC and GRID connections; other types show an
                    // empty host.
                    if ((type != "ODBC") && (type != "JDBC") && (type != "GRID"))
                        host = string.Empty;

                    string role = stmt.GetString(10, true);
                    int envid = stmt.GetInt32(11);
                    // Filtering happens while reading, so the indent adjustment below sees only
                    // rows that passed.
                    if ((environID == 0) || (envid == environID))
                    {
                        DateTime last = stmt.GetDateTime(12);
                        string state = stmt.GetString(13, true);
                        int cCID = stmt.GetInt32(9);
                        int port = stmt.GetInt32(6);
                        string nodeName = stmt.GetString(15, true);
                        if (!string.IsNullOrWhiteSpace(nodeName))
                        {
                            // A node name is appended in brackets, e.g. an indented env.db on node
                            // N1 becomes the indented env.db[N1].
                            envFile = string.Format("{0}[{1}]", envFile, nodeName);
                        }
                        dt.Rows.Add(new object[] { indent, envFile, type, cid, pid, host, port, start, id, cCID, role, envid, last, state });
                        // When a node row directly follows a row with indent 0, that row becomes 1
                        // to mark it as the grid parent. For query indents 0, 2, 2 the table ends
                        // as 1, 2, 2, because the second node row sees a 2 above it.
                        if ((indent == 2) && (dt.Rows.Count > 1) && ((int)dt.Rows[dt.Rows.Count - 2][0] == 0))
                            dt.Rows[dt.Rows.Count - 2][0] = 1;
                    }
                }
            }
            catch (Exception)
            {
                // Clear removes rows but keeps the columns already added, so callers get an empty
                // table rather than an exception.
                dt.Clear();
            }
            return dt;
        }

        /// <summary>
        /// Lists running statements and tasks together, optionally only those of environID (0 keeps
        /// all), in the same grouping order as GetOpenConnections. Rows with blank SQL text are
        /// left out, and any failure yields an empty table.
        /// </summary>
        public DataTable GetOpenStatements(int environID)
        {
            DataTable dt = new DataTable();
            try
            {
                // Both halves of the union must keep the same column order: task rows supply
                // $TASKID and $TASK_TYPE in the slots of $STATEMENTID and $STATEMENT_TYPE. Unlike
                // the connection query, the ordering does not include the environment ID.
                OmniSearchOdbcStatement stmt = Odbc.ExecuteQuery(
@"select    case when C1.$ROLE = 'GRID_NODE' then 2 
                                         else 0 end INDENT, 
                                    E.$FILENAME, 
                                    S.$SQL_STATEMENT, 
                                    S.$RETRIEVED, 
                                    S.$ELAPSED, 
                                    S.$STATE, 
                                    S.$STATEMENTID, 
                                    C1.$CONNECTIONID, 
                                    C1.$CLIENT_CONNECTIONID,
                                    S.$START_TIME, 
                                    S.$LAST_ACTIVITY, 
                                    S.$STATEMENT_TYPE, 
                                    S.$CPU, 
                                    S.$ERROR, 
                                    C1.$NODE, 
                                    E.$ENVIRONMENTID,
                                    case when C2.$CLIENT_CONNECTIONID > 0 then C2.$CLIENT_CONNECTIONID 
                                         when C1.$CLIENT_CONNECTIONID > 0 then C1.$CLIENT_CONNECTIONID 
                                         when C1.$TYPE = 'POOL' then 2147483647 
                                         else C1.$CONNECTIONID end MAJOR_SORT_CONNECTIONID, 
                                    case when C1.$ROLE = 'GRID_CONTROLLER' then 0 
                                         when C1.$TYPE = 'DBINSTAL' then C1.$CLIENT_CONNECTIONID 
                                         else C1.$CONNECTIONID end MINOR_SORT_CONNECTIONID
                          from      $CURRENT_STATEMENTS S 
                          join      $CURRENT_CONNECTIONS C1
                                    on S.$CONNECTIONID = C1.$CONNECTIONID 
                          left join $CURRENT_CONNECTIONS C2 
                                    on C1.$CLIENT_CONNECTIONID = C2.$CONNECTIONID 
                          left join $ENVIRONMENTS E 
                                    on C1.$ENVIRONMENTID = E.$ENVIRONMENTID 
                          where     not (C1.$TYPE = 'DBINSTAL' and C1.$CLIENT_CONNECTIONID > 0)
                          union all
                          select    case when C1.$ROLE = 'GRID_NODE' then 2 
                                         else 0 end INDENT, 
                                    E.$FILENAME, 
                                    S.$SQL_STATEMENT, 
                                    S.$RETRIEVED, 
                                    S.$ELAPSED, 
                                    S.$STATE, 
                                    S.$TASKID, 
                                    C1.$CONNECTIONID, 
                                    C1.$CLIENT_CONNECTIONID,
                                    S.$START_TIME, 
                                    S.$LAST_ACTIVITY, 
                                    S.$TASK_TYPE, 
                                    S.$CPU, 
                                    S.$ERROR, 
                                    C1.$NODE, 
                                    E.$ENVIRONMENTID,
                                    case when C2.$CLIENT_CONNECTIONID > 0 then C2.$CLIENT_CONNECTIONID 
                                         when C1.$CLIENT_CONNECTIONID > 0 then C1.$CLIENT_CONNECTIONID 
                                         when C1.$TYPE = 'POOL' then 2147483647 
                                         else C1.$CONNECTIONID end MAJOR_SORT_CONNECTIONID, 
                                    case when C1.$ROLE = 'GRID_CONTROLLER' then 0 
                                         when C1.$TYPE = 'DBINSTAL' then C1.$CLIENT_CONNECTIONID 
                                         else C1.$CONNECTIONID end MINOR_SORT_CONNECTIONID
                          from      $CURRENT_TASKS S 
                          join      $CURRENT_CONNECTIONS C1
                                    on S.$CONNECTIONID = C1.$CONNECTIONID 
                          left join $CURRENT_CONNECTIONS C2 
                                    on C1.$CLIENT_CONNECTIONID = C2.$CONNECTIONID 
                          left join $ENVIRONMENTS E 
                                    on C1.$ENVIRONMENTID = E.$ENVIRONMENTID 
                          where     not (C1.$TYPE = 'DBINSTAL' and C1.$CLIENT_CONNECTIONID > 0)
                          order by  MAJOR_SORT_CONNECTIONID, MINOR_SORT_CONNECTIONID, INDENT");
                // Column order must match the STMT_ constants and the order of values in the
                // Rows.Add call below.
                dt.Columns.Add("Indent", typeof(int));
                dt.Columns.Add("EnvFile", typeof(string));
                dt.Columns.Add("Sql", typeof(string));
                dt.Columns.Add("Rows", typeof(int));
                dt.Columns.Add("Elapsed", typeof(string));
                dt.Columns.Add("State", typeof(string));
                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("ConnID", typeof(int));
                dt.Columns.Add("ClientCID", typeof(int));
                dt.Columns.Add("Start", typeof(DateTime));
                dt.Columns.Add("Last", typeof(DateTime));
                dt.Columns.Add("Type", typeof(string));
                dt.Columns.Add("CPU", typeof(string));
                while (stmt.Read())
                {
                    string sql = stmt.GetString(2, true);
                    if (!string.IsNullOrWhiteSpace(sql))
                    {
                        int indent = stmt.GetInt32(0);
                        string envFile = stmt.GetString(1, true).Trim(new char[] { '\"' });
                        // The query yields indent 0 or 2 only, so this indents the same node rows
                        // that GetOpenConnections indents.
                        if (indent != 0)
                            envFile = "    " + envFile;
                        long retrieved = stmt.GetInt64(3);
                        string elapsed = stmt.GetElapsed(4);
                        string state = stmt.GetString(5, true);
                        int id = stmt.GetInt32(6);
                        int cid = stmt.GetInt32(7);
                        int cCID = stmt.GetInt32(8);
                        DateTime start = stmt.GetDateTime(9);
                        DateTime last = stmt.GetDateTime(10);
                        string type = stmt.GetString(11, true);
                        string cpu = stmt.GetElapsed(12);
                        int error = stmt.GetInt32(13);
                        // A nonzero error code other than end-of-data replaces the state only when
                        // the server gave none, e.g. error 42 with a blank state shows "Error:
                        // 42".
                        if ((error != 0) && (error != Welnetix.Library.LanridorDL.OACLI_MSG_END_OF_DATA) && String.IsNullOrWhiteSpace(state))
                        {
                            state = string.Format("Error: {0}", error);
                        }
                        string nodeName = stmt.GetString(14, true);
                        if (!string.IsNullOrWhiteSpace(nodeName))
                        {
                            envFile = string.Format("{0}[{1}]", envFile, nodeName);
                        }
                        int envid = stmt.GetInt32(15);
                        // The environment filter runs after the SQL check, so excluded rows never
                        // affect the indent adjustment below.
                        if ((environID == 0) || (envid == environID))
                        {
                            dt.Rows.Add(new object[] { indent, envFile, sql, retrieved, elapsed, state, id, cid, cCID, start, last, type, cpu });
                            // Same parent marking as in GetOpenConnections: a node row turns an
                            // indent-0 row directly above it into 1.
                            if ((indent != 0) && (dt.Rows.Count > 1) && ((int)dt.Rows[dt.Rows.Count - 2][0] == 0))
                                dt.Rows[dt.Rows.Count - 2][0] = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // As in GetOpenConnections, a failure leaves an empty table with whatever columns
                // had been added.
                dt.Clear();
            }
            return dt;
        }
        #endregion
    }
}
