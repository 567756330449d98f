// Stands in for the Welnetix search engine server: the commands the administrator and the query
// window send, recognised by pattern (no SQL engine) and answered from real input: the files
// named, the connections and tasks this server holds, and this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

using Welnetix.Library;
using Welnetix.Metadata;

namespace Welnetix.Stub
{
    static class Commands
    {
        const RegexOptions IGNORE_CASE = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        public static Result Run(Server server, Connection c, string sql)
        {
            var raw = sql.Trim().TrimEnd(';').Trim();
            var text = Regex.Replace(raw, @"\s+", " ");
            Match m;
            if (Is(text, @"^\$VERSIONS$", out m))
                return Versions();
            if (Is(text, @"^select \$usage from \$usages where \$list ?= ?'(.*)'$", out m))
                return Usages(server, m.Groups[1].Value);
            if (Is(raw, @"^\$FILEID,(.*)$", out m))
                return new Result("$FILEID", "S").Add(Files.FileId(Files.Existing(c.Folder, m.Groups[1].Value)));
            if (Is(text, @"^\$ENVIRONMENTID$", out m))
                return Result.Id("$ENVIRONMENTID", c.EnvironmentId);
            if (Is(text, @"^\$CONNECTIONID$", out m))
                return Result.Id("$CONNECTIONID", c.Id);
            if (Is(sql.TrimStart(), @"^\$SAVEFILE,[^,]*,[^,]*,([^;]*);(.*)$", out m))
            {
                File.WriteAllText(Files.FullPath(c.Folder, m.Groups[1].Value), m.Groups[2].Value);
                return new Result("$RESULT", "I");
            }
            if (Is(raw, @"^drop\s+environment\s+if\s+exists\s+in\s+""(.*)""$", out m))
            {
                Files.Drop(Files.FullPath(c.Folder, m.Groups[1].Value));
                return new Result("$RESULT", "I");
            }
            if (Is(raw, @"^select\s+\$retrieve_file\('((?:[^']|'')*)',\s*'(blob|clob)\((\d+)\)'\)\s+from\s+\$welnetix$", out m))
                return Retrieve(Files.Existing(c.Folder, m.Groups[1].Value.Replace("''", "'")), m.Groups[2].Value.ToLowerInvariant(), Int32.Parse(m.Groups[3].Value));
            if (Is(text, @"^\$helper with recommend\b.*?(?:recommend_tablelist='((?:[^']|'')*)')?$", out m))
                return new Result("$XML", "S").Add(Files.Recommend(server, c, m.Groups[1].Value.Replace("''", "'")));
            if (Is(text, @"^\$helper with test_databases\b", out m))
                return Files.Test(c, raw);
            if (Is(raw, @"^\$\s*(create\b.*)$", out m))
                return new Result("$FILENAME", "S").Add(Files.CreateEnvironment(c.Folder, m.Groups[1].Value));

            if (text.Contains("from $CURRENT_STATEMENTS S "))
                return Statements(server);
            if (text.Contains("from $CURRENT_CONNECTIONS C1 "))
                return Connections(server);
            if (Is(text, @"^select \$TASKID from \$CURRENT_TASKS where \$CONNECTIONID = (\d+) union all select \$TASKID from \$PAST_TASKS where \$CONNECTIONID = \1$", out m))
                return TaskIds(server, Int32.Parse(m.Groups[1].Value));
            if (Is(text, @" from \$(CURRENT|PAST)_TASK_DETAILS T1 join \$\1_TASKS T2 on .* join \$(CURRENT|PAST)_CONNECTIONS T3 on .* where \(T3\.\$CLIENT_CONNECTIONID (?:= (\d+)|IN \( ?select \$CONNECTIONID from \$PAST_TASKS where \$TASKID = (\d+) ?\)) or T1\.\$TASKID = (\d+) ?\)(?: and T2\.\$TASK_TYPE = '([^']*)')?$", out m))
                return Status(server, m);

            if (Is(text, @"^(UPDATE (?:INDEXES|STATISTICS|ROLLUPS|POWERSEARCH|DELIMITED)|INDEX)(?: ON NODES? (\S+))?(?: for tables? (.+?))?(?: WITH MAX_THREADS=\d+)?$", out m))
                return Updates.Run(server, c, raw, m);
            if (Is(text, @"^select (.+?) from ((?:""[^""]*""|[^\s""$]+)(?:\.(?:""[^""]*""|[^\s""]+))?)(?: where (.+?))?(?: limit (\d+))?$", out m))
                return Select(c, m);
            throw new LanridorCommandException(0, String.Format("The Welnetix stand-in does not know the command \"{0}\".", text));
        }

        static bool Is(string text, string pattern, out Match match)
        {
            match = Regex.Match(text, pattern, IGNORE_CASE);
            return match.Success;
        }

        /// <summary>
        /// This machine and this program; the stand-in is never licensed.
        /// </summary>
        static Result Versions()
        {
            var result = new Result("$TAG,$PRODUCT,$VERSION,$INFO", "SSIS");
            var processors = Environment.ProcessorCount;
            result.Add("NODENAME", "Node name", 0, Dns.GetHostName());
            result.Add("HARDWARE", "Hardware", 0, RuntimeInformation.OSArchitecture.ToString());
            result.Add("PROCESSORS", "Processors", processors, processors.ToString());
            result.Add("TOTAL_CORES", "Total cores", processors, processors.ToString());
            var memory = File.Exists("/proc/meminfo") ? File.ReadAllLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:")) : null;
            if (memory != null)
                result.Add("PHYSICAL_MEMORY", "GB", 0, (Int64.Parse(Regex.Match(memory, @"\d+").Value) / 1048576.0).ToString("0.0", CultureInfo.InvariantCulture));
            var release = File.Exists("/etc/os-release") ? File.ReadAllLines("/etc/os-release").FirstOrDefault(l => l.StartsWith("PRETTY_NAME=")) : null;
            result.Add("OS_NAME", "Operating system", 0, release != null ? release.Substring(12).Trim('"') : Environment.OSVersion.Platform.ToString());
            result.Add("OS_VERSION", "Operating system version", 0, Environment.OSVersion.Version.ToString());
            result.Add("WELNETIX", "Welnetix", Int32.Parse(Library.Version.Number.Split('.')[0]), "Welnetix stand-in " + Library.Version.Number);
            result.Add("LICENSEE", "Licensee", 0, "Unlicensed");
            return result;
        }

        /// <summary>
        /// The lines of usages/LIST.txt in the data folder.
        /// </summary>
        static Result Usages(Server server, string list)
        {
            var result = new Result("$USAGE", "S");
            var file = Path.Combine(Path.Combine(server.DataFolder, "usages"), list + ".txt");
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                    result.Add(line);
            return result;
        }

        static Result Retrieve(string file, string kind, int size)
        {
            var bytes = new byte[size];
            var count = 0;
            using (var stream = File.OpenRead(file))
                for (int n; count < size && (n = stream.Read(bytes, count, size - count)) > 0; count += n)
                {
                }
            Array.Resize(ref bytes, count);
            if (kind == "blob")
                return new Result("$RETRIEVE_FILE", "B").Add(bytes);
            return new Result("$RETRIEVE_FILE", "S").Add(Encoding.UTF8.GetString(bytes));
        }

        static object EnvironmentFile(Connection c)
        {
            return c.EnvironmentId == 0 ? null : c.File;
        }

        static object EnvironmentId(Connection c)
        {
            return c.EnvironmentId == 0 ? (object)null : c.EnvironmentId;
        }

        /// <summary>
        /// The connections query of WelnetixHost.GetOpenConnections: no grid here, so there are no
        /// client connections and the sort keys are the connection's own id.
        /// </summary>
        static Result Connections(Server server)
        {
            var result = new Result("INDENT,$FILENAME,$TYPE,$PID,$CLIENT_PID,$CLIENT_HOST,$PORT,$START_TIME,$CONNECTIONID,$CLIENT_CONNECTIONID,$ROLE,$ENVIRONMENTID,$LAST_ACTIVITY,$STATE,$HOST,$NODE,MAJOR_SORT_CONNECTIONID,MINOR_SORT_CONNECTIONID",
                                    "ISSIISITIISITSSSII");
            var pid = System.Diagnostics.Process.GetCurrentProcess().Id;
            lock (server.Sync)
                foreach (var c in server.Connections.Where(c => c.Monitored).OrderBy(c => c.Id))
                    result.Add(0, EnvironmentFile(c), "ODBC", pid, c.ClientPid, c.ClientHost, server.Port, c.Start, c.Id, 0, String.Empty,
                               c.EnvironmentId, c.LastActivity, c.State, Dns.GetHostName(), String.Empty, c.Id, c.Id);
            return result;
        }

        /// <summary>
        /// The statements query of WelnetixHost.GetOpenStatements: each connection's running or
        /// last statement, then its running tasks.
        /// </summary>
        static Result Statements(Server server)
        {
            var result = new Result("INDENT,$FILENAME,$SQL_STATEMENT,$RETRIEVED,$ELAPSED,$STATE,$STATEMENTID,$CONNECTIONID,$CLIENT_CONNECTIONID,$START_TIME,$LAST_ACTIVITY,$STATEMENT_TYPE,$CPU,$ERROR,$NODE,$ENVIRONMENTID,MAJOR_SORT_CONNECTIONID,MINOR_SORT_CONNECTIONID",
                                    "ISSIDSIIITTSDISIII");
            lock (server.Sync)
                foreach (var c in server.Connections.Where(c => c.Monitored).OrderBy(c => c.Id))
                {
                    var s = c.Statement;
                    if (s != null)
                        result.Add(0, EnvironmentFile(c), s.Sql, s.Retrieved, Elapsed(s.Start, s.Elapsed), s.State, s.Id, c.Id, 0, s.Start, s.LastActivity,
                                   s.Type, null, s.Error, String.Empty, EnvironmentId(c), c.Id, c.Id);
                    foreach (var t in server.Tasks.Where(t => t.ConnectionId == c.Id))
                        result.Add(0, EnvironmentFile(c), t.Sql, t.Details.Sum(d => d.Rows), Elapsed(t.Start, t.Elapsed), t.State, t.Id, c.Id, 0, t.Start, t.LastActivity,
                                   t.Type, null, t.Error, String.Empty, EnvironmentId(c), c.Id, c.Id);
                }
            return result;
        }

        static object Elapsed(DateTime start, double? elapsed)
        {
            if (start == DateTime.MinValue)
                return null;
            return elapsed ?? (DateTime.Now - start).TotalSeconds;
        }

        static Result TaskIds(Server server, int connectionId)
        {
            var result = new Result("$TASKID", "I");
            lock (server.Sync)
                foreach (var t in server.Tasks.Where(t => t.ConnectionId == connectionId).Concat(server.PastTasks.Where(t => t.ConnectionId == connectionId).Reverse()))
                    result.Add(t.Id);
            return result;
        }

        /// <summary>
        /// The task status queries of WelnetixTaskUpdate: one row per table of the tasks that match.
        /// No connection has a client connection here, so only the task id can match.
        /// $PAST_CONNECTIONS holds the open connections too: a past task's details come back
        /// whether or not its connection has closed.
        /// </summary>
        static Result Status(Server server, Match m)
        {
            var result = new Result("$STATE,$NODE,$OBJECT,$START_TIME,$ROWS_PROCESSED,$KEYWORDS_PROCESSED,$ELAPSED", "SSSTIID");
            var pastTasks = m.Groups[1].Value.ToUpperInvariant() == "PAST";
            var pastConnections = m.Groups[2].Value.ToUpperInvariant() == "PAST";
            var taskId = Int32.Parse(m.Groups[5].Value);
            var type = m.Groups[6].Success ? m.Groups[6].Value : null;
            lock (server.Sync)
                foreach (var t in pastTasks ? server.PastTasks : server.Tasks)
                {
                    var c = (pastConnections ? server.PastConnections.Concat(server.Connections) : server.Connections).FirstOrDefault(x => x.Id == t.ConnectionId);
                    if (c == null || t.Id != taskId || (type != null && !String.Equals(t.Type, type, StringComparison.OrdinalIgnoreCase)))
                        continue;
                    foreach (var d in t.Details)
                        result.Add(d.State, String.Empty, d.Object, d.Start == DateTime.MinValue ? (object)null : d.Start, d.Rows, d.Keywords, Elapsed(d.Start, d.Elapsed));
                }
            return result;
        }

        /// <summary>
        /// The SELECTs of a query window over one table's data file: "*", a column list or
        /// count(*); an optional "where column = value" or "where column like 'pattern'"; an
        /// optional "limit n".
        /// </summary>
        static Result Select(Connection c, Match m)
        {
            var name = Unquote(m.Groups[2].Value.Split('.').Last());
            var table = Files.Load(c).Databases.SelectMany(db => db.Tables).FirstOrDefault(t => Same(t.Name, name));
            if (table == null)
                throw new LanridorCommandException(0, String.Format("Table \"{0}\" is not defined in {1}.", name, c.File));
            var columns = table.Columns.Select(col => col.Name).ToArray();

            var list = m.Groups[1].Value.Trim();
            var count = Regex.IsMatch(list, @"^count\s*\(\s*\*\s*\)$", RegexOptions.IgnoreCase);
            var names = list == "*" ? columns : list.Split(',').Select(Unquote).ToArray();
            var picks = count ? new int[0] : names.Select(n => Column(columns, n)).ToArray();

            Func<string[], bool> where = row => true;
            if (m.Groups[3].Success)
            {
                var condition = Regex.Match(m.Groups[3].Value, @"^(""[^""]*""|\S+) (=|like) (.+)$", IGNORE_CASE);
                if (!condition.Success)
                    throw new LanridorCommandException(0, String.Format("The Welnetix stand-in only answers \"where column = value\" or \"like\", not \"{0}\".", m.Groups[3].Value));
                var index = Column(columns, Unquote(condition.Groups[1].Value));
                var value = condition.Groups[3].Value.Trim();
                if (value.StartsWith("'") && value.EndsWith("'") && value.Length > 1)
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                if (condition.Groups[2].Value == "=")
                    where = row => index < row.Length && row[index].TrimEnd() == value;
                else
                {
                    var pattern = new Regex("^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.Singleline);
                    where = row => index < row.Length && pattern.IsMatch(row[index].TrimEnd());
                }
            }
            var limit = m.Groups[4].Success ? Int32.Parse(m.Groups[4].Value) : Int32.MaxValue;

            var result = count ? new Result(new[] { "COUNT(*)" }, "I") : new Result(names, new string('S', names.Length));
            long rows = 0;
            foreach (var row in DataFile.Rows(table, c))
            {
                if (!where(row))
                    continue;
                if (count)
                    rows++;
                else if (result.Rows.Count >= limit)
                    break;
                else
                    result.Add(picks.Select(i => i < row.Length ? row[i] : null).ToArray());
            }
            if (count)
                result.Add(rows);
            return result;
        }

        static int Column(string[] columns, string name)
        {
            for (int i = 0; i < columns.Length; i++)
                if (Same(columns[i], name))
                    return i;
            throw new LanridorCommandException(0, String.Format("Column \"{0}\" is not defined.", name));
        }

        static string Unquote(string name)
        {
            return name.Trim().Trim('"');
        }

        public static bool Same(string a, string b)
        {
            return String.Equals(a == null ? null : a.Trim(), b == null ? null : b.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
