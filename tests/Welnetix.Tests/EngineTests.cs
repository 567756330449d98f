/*
 * Exercises OmniSearchOdbc against an engine from StandIn.Start using the SQL the administrator
 * sends. It covers reading an environment, running UPDATE INDEXES and reading its task rows,
 * cancelling a running task, answering simple selects, and storing a data file's definition.
 * Environment builds a one-database model with a NAME column per table, Write saves that model
 * into the engine's data directory, and Load parses XmlContent back into a model. The task tests
 * pair a connection on the env file with a second one opened on HOST, which looks up tasks by the
 * first connection's id.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Welnetix.Library;
using Welnetix.Metadata;
using Welnetix.OmniSearch.Configuration;
using Xunit;

namespace Welnetix.Tests
{
    /// <summary>
    /// OmniSearchOdbc against the engine stand-in, with the commands the administrator sends.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// The connection string of the second connection, which runs the task queries.
        /// </summary>
        const string HOST = "welnetix&$NO_MONITOR,SETCWD=OFF";

        // WelnetixTaskUpdate's _sqlTaskID, and _sqlTaskStatus1 (CURRENT) or 2 (PAST) with the task type suffix.
        const string TASK_ID = "select $TASKID from $CURRENT_TASKS where $CONNECTIONID = {0} union all select $TASKID from $PAST_TASKS where $CONNECTIONID = {0}";
        /// <summary>
        /// {0} is the client connection id, {1} the task id, and {2} is CURRENT or PAST to pick the
        /// table pair. Column 0 is the state, 2 the table and 4 the rows processed, with one row
        /// per table of an UPDATE INDEXES task.
        /// </summary>
        const string TASK_STATUS = @"select T1.$STATE, T3.$NODE, T1.$OBJECT, T1.$START_TIME, T1.$ROWS_PROCESSED, T1.$KEYWORDS_PROCESSED, T1.$ELAPSED
                                       from ${2}_TASK_DETAILS T1 join ${2}_TASKS T2 on T1.$TASKID = T2.$TASKID
                                       join $CURRENT_CONNECTIONS T3 on T2.$CONNECTIONID = T3.$CONNECTIONID
                                      where (T3.$CLIENT_CONNECTIONID = {0} or T1.$TASKID = {1})  and T2.$TASK_TYPE = 'UPDATE INDEXES'";

        static LanridorEnvironment Environment(params string[] tables)
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            foreach (var name in tables)
            {
                var table = env.Databases[0].AddTable();
                table.Name = name;
                // The physical file is the table name plus .csv, which is the name the tests give
                // to the data files they write.
                table.Nodes[0].Physical = name + ".csv";
                var column = table.AddColumn();
                column.Name = "NAME";
                column.Datatype.SetDatatype(new LanridorColumnDatatype("character(10)"));
            }
            return env;
        }

        static string Write(StandIn engine, string file, LanridorEnvironment env)
        {
            var path = Path.Combine(engine.DataDir, file);
            // Writes with overwrite, so a test can replace the file after connecting.
            env.Write(path, true);
            return path;
        }

        static LanridorEnvironment Load(string xml)
        {
            var env = new LanridorEnvironment();
            env.Initialize(xml);
            return env;
        }

        [Fact]
        public void XmlContentReadsTheEnvironmentFileAtEachCall()
        {
            using (var engine = StandIn.Start())
            {
                var file = Write(engine, "env.xml", Environment("A"));
                var odbc = engine.Connect(file);
                Assert.Equal(new[] { "A" }, Load(odbc.XmlContent).Databases[0].Tables.Select(t => t.Name));

                // The file is rewritten after connecting, and the next XmlContent must already
                // show table B.
                Write(engine, "env.xml", Environment("A", "B"));
                Assert.Equal(new[] { "A", "B" }, Load(odbc.XmlContent).Databases[0].Tables.Select(t => t.Name));
                odbc.Disconnect();
            }
        }

        [Fact]
        public void UpdateTaskCompletesWithTheRowCountOfEachDataFile()
        {
            using (var engine = StandIn.Start())
            {
                var file = Write(engine, "env.xml", Environment("A", "B"));
                engine.Write("A.csv", "NAME\nann\nbob\ncid\n");
                engine.Write("B.csv", "dan\n");
                var odbc = engine.Connect(file);
                var host = engine.Connect(HOST);

                var cid = odbc.ExecuteNonQuery("$CONNECTIONID");
                // The call returns only when the task is over, which is why the status query reads
                // the PAST tables.
                odbc.ExecuteNonQuery("UPDATE INDEXES for tables A,B");

                var stmt = host.ExecuteQuery(String.Format(TASK_ID, cid));
                Assert.True(stmt.Read());
                stmt = host.ExecuteQuery(String.Format(TASK_STATUS, cid, stmt.GetInt32(0), "PAST"));
                Assert.True(stmt.Read());
                // A.csv's first line, NAME, is not counted, giving 3 rows. B.csv gives 1.
                Assert.Equal(new object[] { "Completed", "A", 3L }, new object[] { stmt.GetString(0, true), stmt.GetString(2, true), stmt.GetInt64(4) });
                Assert.True(stmt.Read());
                Assert.Equal(new object[] { "Completed", "B", 1L }, new object[] { stmt.GetString(0, true), stmt.GetString(2, true), stmt.GetInt64(4) });
                Assert.False(stmt.Read());

                // The counts reach the environment the administrator reloads after the task.
                Assert.Equal(3u, Load(odbc.XmlContent).Databases[0].Tables[0].Cardinality);
                odbc.Disconnect();
                host.Disconnect();
            }
        }

        [Fact]
        public void CancelEndsACallBlockedInATask()
        {
            using (var engine = StandIn.Start())
            {
                // A pipe as the data file: the task reads rows for as long as they are written.
                var file = Write(engine, "env.xml", Environment("A"));
                var pipe = Path.Combine(engine.DataDir, "A.csv");
                // mkfifo makes A.csv a named pipe that never reaches end of file while the writer
                // keeps going.
                Process.Start("mkfifo", pipe).WaitForExit(5000);
                var stop = false;
                var writer = new Thread(() =>
                {
                    // Opened for reading and writing, so the open does not wait for a reader. The
                    // loop writes one row every 20 ms until stop is set.
                    using (var stream = new FileStream(pipe, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                        for (var row = new byte[] { (byte)'x', (byte)'\n' }; !stop; Thread.Sleep(20))
                        {
                            stream.Write(row, 0, row.Length);
                            stream.Flush();
                        }
                }) { IsBackground = true };
                writer.Start();

                var odbc = engine.Connect(file);
                var host = engine.Connect(HOST);
                var cid = odbc.ExecuteNonQuery("$CONNECTIONID");
                // Run on the thread pool, because the call blocks for as long as the task reads
                // the pipe.
                var update = Task.Run(() => odbc.ExecuteNonQuery("UPDATE INDEXES"));
                long rows = 0;
                // Polls up to 50 times at 100 ms intervals, about five seconds, until the current
                // task reports processed rows, which proves it is running.
                for (int i = 0; i < 50 && rows == 0; i++, Thread.Sleep(100))
                {
                    var stmt = host.ExecuteQuery(String.Format(TASK_ID, cid));
                    if (stmt.Read() && (stmt = host.ExecuteQuery(String.Format(TASK_STATUS, cid, stmt.GetInt32(0), "CURRENT"))).Read())
                        rows = stmt.GetInt64(4);
                }
                Assert.True(rows > 0);

                odbc.Cancel(0);
                // Waiting on the faulted task throws an AggregateException, and the engine's
                // message is on its inner exception.
                var ex = Assert.ThrowsAny<Exception>(() => update.Wait(5000));
                Assert.Contains("cancelled", ex.InnerException.Message);
                stop = true;
                Assert.True(writer.Join(5000));

                // After the cancel, the same connection still answers with its original id.
                Assert.Equal(cid, odbc.ExecuteNonQuery("$CONNECTIONID"));
                odbc.Disconnect();
                host.Disconnect();
            }
        }

        [Fact]
        public void SelectAnswersTheFormsOfTheQueryWindow()
        {
            using (var engine = StandIn.Start())
            {
                // A data file without a stored definition: one table named after it, columns from
                // its first line.
                var odbc = engine.Connect(engine.Write("people.csv", "NAME,CITY\nann,Oslo\nbob,Rome\ncid,Oslo\n"));
                // Returns each row as its fields joined by commas.
                Func<string, string[]> rows = sql =>
                {
                    var stmt = odbc.ExecuteQuery(sql);
                    var result = new System.Collections.Generic.List<string>();
                    while (stmt.Read())
                        result.Add(String.Join(",", Enumerable.Range(0, stmt.FieldCount).Select(i => stmt.GetString(i, true))));
                    return result.ToArray();
                };

                Assert.Equal(new[] { "3" }, rows("select count(*) from people"));
                Assert.Equal(new[] { "ann,Oslo", "cid,Oslo" }, rows("select * from people where CITY = 'Oslo'"));
                // The quoted lower-case name resolves to the same table.
                Assert.Equal(new[] { "bob" }, rows("select NAME from \"people\" where NAME like 'b%'"));
                // Fields follow the select list's order, and limit 1 keeps only the first data
                // row.
                Assert.Equal(new[] { "Oslo,ann" }, rows("select CITY, NAME from people limit 1"));
                odbc.Disconnect();
            }
        }

        [Fact]
        public void ReconnectWithDeleteLanridorStoresTheDefinitionOfADataFile()
        {
            using (var engine = StandIn.Start())
            {
                var data = engine.Write("people.csv", "7,Oslo\n");
                var table = Environment("PEOPLE").Databases[0].Tables[0];
                // The connection string is the bracketed host and port followed by the data file's
                // path.
                var odbc = new OmniSearchOdbc { ConnectionString = String.Format("[localhost:{0}]{1}", engine.Port, data) };

                // As WelnetixPanelFile.SaveFile does it.
                odbc.Options = "DELETE_LANRIDOR";
                // The table's create statement, passed without an in clause.
                odbc.As = table.CreateDDL(null);
                odbc.Connect();
                odbc.Disconnect();
                // Clears both, so the second connect only reads what the first one stored.
                odbc.Options = odbc.As = null;
                odbc.Connect();
                var stored = Load(odbc.XmlContent).Databases[0].Tables.Single();
                // The stored table keeps the given names, and its node's physical path is the data
                // file.
                Assert.Equal(new object[] { "PEOPLE", "NAME", data }, new object[] { stored.Name, stored.Columns.Single().Name, stored.Nodes[0].Physical });
                odbc.Disconnect();

                // Without a definition the table comes from the file itself.
                odbc.Options = "DELETE_LANRIDOR";
                odbc.Connect();
                Assert.Equal(new[] { "COL1", "COL2" }, Load(odbc.XmlContent).Databases[0].Tables[0].Columns.Select(c => c.Name));
                odbc.Disconnect();
            }
        }
    }
}
