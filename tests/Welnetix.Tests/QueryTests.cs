/*
 * Tests the OmniSearch query control, odxquery's MainForm and the administrator's query handling
 * against an engine run in this process by StandIn.Start. That engine listens on a free loopback
 * port and owns a temporary data folder. Most tests write the CSV in DATA into that folder and
 * open it through Open, then check the control's Result, Sql, title, modified state and files.
 * Answer auto-answers the modal prompts that closing a changed query shows. Temporary .odxq files
 * are deleted in finally blocks, and the process-wide WELNETIX_PORT variable is restored after the
 * test that changes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Welnetix.Administrator;
using Welnetix.OmniSearch.Windows;
using Xunit;

namespace Welnetix.Tests
{
    /// <summary>
    /// The query window (OmniSearch control) and odxquery's MainForm, against the engine stand-in.
    /// </summary>
    public class QueryTests
    {
        /// <summary>
        /// A header and two rows. "Paris, FR" is quoted so a comma inside a field must stay one
        /// value. Every line, the last included, ends in Environment.NewLine, so the export test
        /// can compare the whole file text exactly.
        /// </summary>
        static readonly string DATA = "NAME,CITY" + Environment.NewLine + "Ann,\"Paris, FR\"" + Environment.NewLine + "Bob,Oslo" + Environment.NewLine;

        /// <summary>
        /// Writes DATA as people.csv into the engine's folder and opens it on localhost at the
        /// engine's port, with the table defaulting to "people". OpenQueryFile's result is asserted
        /// true, so a failed open stops the calling test here.
        /// </summary>
        static OmniSearch.Windows.OmniSearch Open(StandIn engine, QueryType qt, string table = "people")
        {
            var os = new OmniSearch.Windows.OmniSearch();
            Assert.True(os.OpenQueryFile(engine.Write("people.csv", DATA), "localhost", engine.Port.ToString(), qt, table, 1));
            return os;
        }

        /// <summary>
        /// Turns each row of Result into an array of its cells. Cast&lt;string&gt; throws
        /// InvalidCastException if any cell is not a string, so every test using this expects text
        /// cells.
        /// </summary>
        static string[][] Rows(OmniSearch.Windows.OmniSearch os)
        {
            return os.Result.Rows.Cast<System.Data.DataRow>().Select(r => r.ItemArray.Cast<string>().ToArray()).ToArray();
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused loopback port. The listener is stopped
        /// before returning, so nothing listens there and a client connecting to it gets no server.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs the action with the dialogs it shows answered.
        /// </summary>
        internal static void Answer(DialogResult answer, Action action)
        {
            // On each Idle event, sets DialogResult on every open modal form, which closes it with
            // that answer; Idle also fires while a dialog shown inside action runs its modal loop.
            // ToList copies the forms first because closing them changes Application.OpenForms
            // during the walk.
            EventHandler idle = (s, a) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = answer);
            Application.Idle += idle;
            action();
            Application.Idle -= idle;
        }

        [Fact]
        public void AQueryRunThroughTheControlReturnsTheDataFileRows()
        {
            using (var engine = StandIn.Start())
            using (var os = Open(engine, QueryType.SelectFromTable))
            {
                // The column names come from the CSV header line, and the quoted field comes back
                // without its quotes.
                Assert.Equal(new[] { "NAME", "CITY" }, os.Result.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { new[] { "Ann", "Paris, FR" }, new[] { "Bob", "Oslo" } }, Rows(os));
            }
        }

        [Fact]
        public void ASavedQueryOpensAgainWithItsConnectionAndSql()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odxq");
            try
            {
                using (var os = new OmniSearch.Windows.OmniSearch())
                using (var again = new OmniSearch.Windows.OmniSearch())
                {
                    // No engine runs at somehost:7555, so saving and reopening a query needs only
                    // its connection text and SQL, not a live connection.
                    os.OpenSqlWindow("/data/env.xml", "somehost", "7555", 2, null);
                    // The SQL spans two lines, so the round trip must keep embedded newlines.
                    os.Sql = "select NAME" + Environment.NewLine + "from people where CITY = 'Oslo'";
                    os.SaveQuery(file);

                    again.OpenQuery(file, false);
                    // The connection string is rebuilt as "[host:port]path" from the arguments
                    // given to OpenSqlWindow.
                    Assert.Equal("[somehost:7555]/data/env.xml", again.ConnectionString);
                    Assert.Equal(os.Sql, again.Sql);
                    Assert.Equal(file, again.FileName);
                    Assert.False(again.IsModified);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnExportWritesTheResultRows()
        {
            using (var engine = StandIn.Start())
            using (var os = Open(engine, QueryType.SelectFromTable))
            {
                var file = Path.Combine(engine.DataDir, "export.csv");
                // The exported text must equal DATA byte for byte, including the header, the
                // re-quoted "Paris, FR" and the trailing newline.
                os.ExportQuery(file);
                Assert.Equal(DATA, File.ReadAllText(file));
            }
        }

        [Fact]
        public void NewQueriesStartWithTheSqlOfTheirTypeAndRunOnlyWhenItIsWhole()
        {
            using (var engine = StandIn.Start())
            {
                // Each query type's initial SQL. Only SelectFromTable and ActiveCount produce a
                // Result on open; PowerSearch ends in "where " and the SQL window is empty, so
                // neither is run.
                var expected = new Dictionary<QueryType, string> {
                    { QueryType.SelectFromTable, "select * from people" },
                    { QueryType.ActiveCount, "select count(*) from people" },
                    { QueryType.PowerSearch, "select * from people where " },
                    { QueryType.SQLWindow, "" } };
                foreach (var pair in expected)
                    using (var os = Open(engine, pair.Key))
                    {
                        Assert.Equal(pair.Value, os.Sql);
                        Assert.Equal(pair.Key == QueryType.SelectFromTable || pair.Key == QueryType.ActiveCount, os.Result != null);
                        // The count comes back as the string "2" for the two data rows in DATA.
                        if (pair.Key == QueryType.ActiveCount)
                            Assert.Equal("2", Rows(os)[0][0]);
                    }

                // No table (File > New > Query): the environment's first table.
                using (var os = Open(engine, QueryType.SelectFromTable, null))
                    Assert.Equal("select * from people", os.Sql);

                // A data file's Run Query: a SQL window that runs its initial SQL.
                using (var os = new OmniSearch.Windows.OmniSearch())
                {
                    // The fifth argument is SQL run as soon as the window opens, here against the
                    // data file's own path.
                    os.OpenSqlWindow(Path.Combine(engine.DataDir, "people.csv"), "localhost", engine.Port.ToString(), 1, "select count(*) from people");
                    Assert.Equal("2", Rows(os)[0][0]);
                }
            }
        }

        [Fact]
        public void EditingMarksTheQueryModifiedAndSavingOrDiscardingEndsIt()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odxq");
            try
            {
                using (var os = new OmniSearch.Windows.OmniSearch())
                {
                    var events = new List<string>();
                    // Query number 4 gives the untitled window the title "Query4".
                    os.OpenSqlWindow("env.xml", "somehost", "7555", 4, null);
                    // The handlers are attached after opening, so events raised while opening are
                    // not recorded.
                    os.UpdateUI += (s, a) => events.Add("UpdateUI");
                    os.TaskRunning += (s, a) => events.Add(a.Task.ToString());
                    Assert.False(os.IsModified);

                    // Two edits raise UpdateUI once, as the assertion below shows: only the change
                    // from unmodified to modified is reported.
                    os.Sql = "select";
                    os.Sql = "select *";
                    Assert.True(os.IsModified);
                    Assert.Equal("Query4*", os.Text);
                    Assert.Equal(new[] { "UpdateUI" }, events);

                    // Saving reports a Save task and then UpdateUI, clears the modified mark and
                    // retitles the window with the file name.
                    os.SaveQuery(file);
                    Assert.False(os.IsModified);
                    Assert.Equal(Path.GetFileName(file), os.Text);
                    Assert.Equal(new[] { "UpdateUI", "Save", "UpdateUI" }, events);

                    os.Sql = "select * from T";
                    var e = new CancelEventArgs();
                    // This call is not wrapped in Answer, so a prompt here would block the test;
                    // with true the close goes ahead unprompted and is not cancelled.
                    os.CloseQuery(e, true);
                    Assert.False(e.Cancel);

                    // "Save changes?": Cancel keeps the query open, No closes it unsaved, Yes saves and closes.
                    foreach (var answer in new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes })
                    {
                        // Yes comes last, so the Cancel and No rounds still find the earlier save
                        // ("select *") in the file, and only Yes writes the current SQL.
                        e = new CancelEventArgs();
                        Answer(answer, () => os.CloseQuery(e));
                        Assert.Equal(answer == DialogResult.Cancel, e.Cancel);
                        Assert.Equal(answer == DialogResult.Yes, File.ReadAllText(file).EndsWith(os.Sql));
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFailedRunLeavesNoResultThrowsNothingAndEndsTheRunningTask()
        {
            using (var engine = StandIn.Start())
            {
                var data = engine.Write("people.csv", DATA);
                // Two failures in turn: first a port where nothing listens, then the real engine
                // asked for a table it lacks.
                foreach (var port in new[] { FreePort(), engine.Port })
                    using (var os = new OmniSearch.Windows.OmniSearch())
                    {
                        var flags = new List<bool>();
                        // Records only the Running task's flags; a run must report true when it
                        // starts and false when it ends, even when it fails.
                        os.TaskRunning += (s, a) => { if (a.Task == OmniSearch.Windows.OmniSearch.Task.Running) flags.Add(a.Flag); };
                        os.OpenSqlWindow(data, "localhost", port.ToString(), 1, "select * from nosuchtable");
                        Assert.Null(os.Result);
                        Assert.Equal(new[] { true, false }, flags);
                    }
            }
        }

        [Fact]
        public void OdxqueryOpensAQueryFileOrANewSqlWindowOnAnyOtherFile()
        {
            // Kept so finally can restore it; passing null to SetEnvironmentVariable removes the
            // variable if it was unset.
            var port = System.Environment.GetEnvironmentVariable("WELNETIX_PORT");
            var query = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odxq");
            try
            {
                System.Environment.SetEnvironmentVariable("WELNETIX_PORT", "7999");
                // A query file holds the connection line, then the SQL. Its port comes from
                // FreePort, so opening the file must not depend on reaching a server.
                File.WriteAllText(query, String.Format("[localhost:{0}]/data/env.xml", FreePort()) + Environment.NewLine + "select * from T");
                using (var form = new MainForm())
                {
                    form.OpenFile(query);
                    Assert.Equal(query, form.OmniSearch.FileName);
                    Assert.Equal("select * from T", form.OmniSearch.Sql);

                    // A file that is not a query opens a new SQL window. Per the assertion below,
                    // that window uses this machine's name, the WELNETIX_PORT value and the path
                    // made full against the current directory.
                    form.OpenFile("env.xml");
                    Assert.Null(form.OmniSearch.FileName);
                    Assert.Equal(String.Format("[{0}:7999]{1}", Dns.GetHostName(), Path.GetFullPath("env.xml")), form.OmniSearch.ConnectionString);
                    Assert.Equal("", form.OmniSearch.Sql);
                    // The new window replaces the earlier control instead of being added beside
                    // it.
                    Assert.Single(form.Controls.OfType<OmniSearch.Windows.OmniSearch>());
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("WELNETIX_PORT", port);
                File.Delete(query);
            }
        }

        [Fact]
        public void AQueryClosedInTheAdministratorStaysOpenOnCancelAndOneSavedOverItShowsItsTab()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odxq");
            var host = new WelnetixHost(Dns.GetHostName());
            try
            {
                using (var form = new WelnetixFormMain(new WelnetixSettings(), host, null))
                {
                    // Showing the form makes its controls able to report Visible as true in the
                    // last check.
                    form.Show();
                    var controller = AdminShellTests.Controller(form);
                    var envFile = new WelnetixEnvFile(host, "env.xml", null, false);
                    controller.OpenSqlWindow(envFile, null);
                    var os = controller.Tabs.SelectedTab.OmniSearch;
                    // File > Close of a changed new query: Cancel, or Yes with Save As left unanswered OK, keeps its tab.
                    os.Sql = "select 1";
                    // No comes last because it closes the tab, and the earlier rounds need the
                    // same control still open.
                    foreach (var answer in new[] { DialogResult.Cancel, DialogResult.Yes, DialogResult.No })
                    {
                        Answer(answer, controller.CloseFile);
                        Assert.Equal(answer != DialogResult.No, controller.Tabs.SelectedTab != null && controller.Tabs.SelectedTab.OmniSearch == os);
                    }

                    controller.OpenSqlWindow(envFile, null);
                    os = controller.Tabs.SelectedTab.OmniSearch;
                    // Saving gives the query a file; the edit after it makes closing prompt again.
                    os.SaveQuery(file);
                    os.Sql = "select 1";
                    // The same once saved: Cancel keeps the changed query open, No closes it; its node keeps the tab.
                    foreach (var answer in new[] { DialogResult.Cancel, DialogResult.No })
                    {
                        Answer(answer, controller.CloseFile);
                        // A disposed control means the close went ahead.
                        Assert.Equal(answer == DialogResult.Cancel, !os.IsDisposed);
                    }

                    // Another query saved over it: the node's old tab goes and the new one shows its query.
                    controller.OpenSqlWindow(envFile, null);
                    // Saving to the same path as the closed query replaces that node's old tab
                    // with this one.
                    controller.Tabs.SelectedTab.OmniSearch.SaveQuery(file);
                    Assert.True(controller.Tabs.SelectedTab.OmniSearch.Visible);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheHoverDetailOfASavedQueryShowsItsConnectionAndSqlOrWhyNot()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".odxq");
            try
            {
                // The same two-line format as a saved query: connection, then SQL.
                File.WriteAllText(file, "[somehost:7555]/data/env.xml" + Environment.NewLine + "select * from T");
                using (var page = new Welnetix.Administrator.WelnetixQueryDetailPage())
                {
                    // A null return means the page loaded. The connection and SQL are then read
                    // from the children of its first control.
                    Assert.Null(page.Initialize(file));
                    var texts = page.Controls[0].Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text).ToArray();
                    Assert.Contains("[somehost:7555]/data/env.xml", texts);
                    Assert.Contains("select * from T", texts);
                }
                // For a missing file the page returns a message that starts with the path and a
                // newline.
                using (var page = new Welnetix.Administrator.WelnetixQueryDetailPage())
                    Assert.StartsWith(file + ".gone\n", page.Initialize(file + ".gone"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
