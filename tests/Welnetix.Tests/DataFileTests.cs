/*
 * Drives the administrator's data-file wizard from start to finish. Each test gets a fresh
 * WelnetixEnvFile and WelnetixPanelFile from NewPanel, then points the table page at a file
 * written into the engine's data directory. It presses Next through Next and Pump, so the sampling
 * that finishes asynchronously completes on the test thread. The constructor starts the engine,
 * writes fruit.csv and leaves the host disconnected, and Dispose disconnects the host before
 * disposing the engine. Later tests save, reopen, display or index the sampled table, and the rest
 * call SampleData's static helpers for delimiter, quoting, header and options directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Welnetix.Administrator;
using Welnetix.Metadata;
using Xunit;

namespace Welnetix.Tests
{
    /// <summary>
    /// The data-file wizard of the administrator (WelnetixPanelFile with its two pages) against the
    /// engine stand-in.
    /// </summary>
    public class DataFileTests : IDisposable
    {
        /// <summary>
        /// A header and three rows. The quoted third name holds a comma and must stay one field,
        /// and its nine characters ("Plum, red") set the NAME width of character(9) that the first
        /// test expects.
        /// </summary>
        const string Fruit = "id,name,price\n1,Apple,1.5\n2,Pear,0.75\n3,\"Plum, red\",2\n";

        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts its own engine with
        /// its own data directory.
        /// </summary>
        readonly StandIn _engine = StandIn.Start();
        /// <summary>
        /// Installed as the synchronization context before every Next. What the page posts waits in
        /// its queue until Pump runs it.
        /// </summary>
        readonly PostedContext _posted = new PostedContext();
        readonly WelnetixHost _host;

        public DataFileTests()
        {
            // The file sits in the engine's data directory, which is where Sample and the failure
            // test build their paths.
            _engine.Write("fruit.csv", Fruit);
            _host = new WelnetixHost(Dns.GetHostName());
            // Not connected, as right after start: Next connects it.
            _host.Odbc.Port = _engine.Port;
        }

        /// <summary>
        /// Disconnects first, while the engine is still running, then disposes the engine.
        /// </summary>
        public void Dispose()
        {
            _host.Odbc.Disconnect();
            _engine.Dispose();
        }

        [Fact]
        public void DelimitedFileIsSampledIntoItsColumns()
        {
            WelnetixEnvFile envFile;
            // Sample returns only after the completion callback has run, so the env file already
            // holds the sampled table.
            var page = Sample(NewPanel(out envFile), "fruit.csv");

            var table = envFile.Content.Databases[0].Tables[0];
            Assert.False(page.IsFirstPage);
            Assert.Equal("FRUIT", table.Name);
            // The names come out upper-cased. The types follow the values: whole ids give integer,
            // prices such as 0.75 give double, and the longest name gives the character width.
            Assert.Equal(new[] { "ID integer", "NAME character(9)", "PRICE double" }, table.Columns.Select(c => c.Name + " " + c.Datatype));
            // The options record the detected comma and that the first line was taken as column
            // names.
            Assert.Equal("DELIMITER=',',HEADER", table.Nodes[0].Options);
            Assert.True(envFile.IsModified);
        }

        [Fact]
        public void SavedDefinitionOpensAsTheSameTable()
        {
            WelnetixEnvFile envFile;
            var panel = NewPanel(out envFile);
            Sample(panel, "fruit.csv");
            // Saving puts the definition in a file. The test then reopens it by that file name
            // through a second, independent WelnetixEnvFile.
            panel.SaveFile(false);

            var opened = new WelnetixEnvFile(_host, envFile.FileName, null, false);
            // The port must be set before OpenContent, since the new env file has its own
            // connection.
            opened.Odbc.Port = _engine.Port;
            opened.OpenContent();

            Assert.False(envFile.IsModified);
            Assert.True(opened.HasLanridorFile);
            // Comparing the create statements checks name, columns, types and options of both
            // tables in one assertion.
            Assert.Equal(envFile.Content.Databases[0].Tables[0].CreateDDL(null), opened.Content.Databases[0].Tables[0].CreateDDL(null));

            // Its node closed, as when the design page names another file, keeps the file.
            using (var form = new WelnetixFormMain(new WelnetixSettings(), _host, null))
            {
                var node = new WelnetixTreeNodeFile(AdminShellTests.Controller(form), opened);
                // Closing the node's children must leave it pointing at the same env file object.
                node.CloseNodes();
                Assert.Same(opened, node.WelnetixEnvFile);
            }
        }

        [Fact]
        public void ViewDefinitionShowsTheWholeStatementWithoutItsInClause()
        {
            WelnetixEnvFile envFile;
            _engine.Write("tools.txt", "sku|name|maker|weight|price\n1|Saw|Acme|1.5|10\n");
            Sample(NewPanel(out envFile), "tools.txt");
            using (var form = new WelnetixFormMain(new WelnetixSettings(), _host, null))
            {
                var controller = AdminShellTests.Controller(form);
                // ShowDefinition is not public, so it is called through reflection on a new tree
                // node. It opens a tab whose nested control shows the formatted statement.
                typeof(WelnetixTreeNodeFile).GetMethod("ShowDefinition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new WelnetixTreeNodeFile(controller, envFile), null);

                // The pipe is detected and the first line is taken as a header. PRICE is integer
                // because 10 is whole, and the statement wraps before character(4).
                Assert.Equal("create table \"TOOLS\" options \"DELIMITER='|',HEADER\" data_caching DYNAMIC ( "
                    + "\"SKU\" integer, \"NAME\" character(3), \"MAKER\"\n  character(4), \"WEIGHT\" double, \"PRICE\" integer )", controller.Tabs.SelectedTab.Controls[0].Controls[1].Controls[0].Text);
            }
        }

        [Fact]
        public void BuildingTheIndexesReportsTheRowCount()
        {
            WelnetixEnvFile envFile;
            var panel = NewPanel(out envFile);
            Sample(panel, "fruit.csv");
            // Indexing NAME gives the indexing page something to build.
            envFile.Content.Databases[0].Tables[0].Columns[1].ChangeIndexType(LanridorIndexType.Welnetix);
            panel.SaveFile(false);

            // The panel is hosted in a shown form so that button clicks, the progress grid and the
            // status label behave as they do at run time.
            using (var form = Show(panel))
            {
                Find<Button>(panel, "buttonIndexing").PerformClick();
                Find<Button>(panel, "buttonCreate").PerformClick();
                var progress = Find<DataGridView>(panel, "dgvTables");
                // The build has ended once the env file's status is back to READY.
                Pump(() => envFile.Status == WelnetixEnvFile.STATUS.READY);

                // fruit.csv has three data rows under its header, so the single table's row count
                // reads "3".
                Assert.Equal("3", progress.Rows[0].Cells["Rows"].Value);
                Assert.StartsWith("Indexes were successfully built", Find<Label>(panel, "labelStatus").Text);
                Assert.False(Find<WelnetixPageFileIndexing>(panel, "WelnetixPageFileIndexing").UpdateNeeded);
            }
        }

        [Fact]
        public void SamplingThatFailsOrIsCancelledStaysOnTheFirstStep()
        {
            WelnetixEnvFile envFile;
            var panel = NewPanel(out envFile);
            var page = Find<WelnetixPageFileTable>(panel, "WelnetixPageFileTable");
            var status = Find<Label>(panel, "labelStatus");

            Find<TextBox>(page, "textBoxFile").Text = Path.Combine(_engine.DataDir, "missing.csv");
            // With no completion callback, the end of sampling is detected from the env file's
            // status instead.
            Next(page, null);
            Pump(() => envFile.Status == WelnetixEnvFile.STATUS.READY);
            Assert.Contains("missing.csv", status.Text);
            Assert.True(page.IsFirstPage);
            // A failed sampling leaves the content that InitializeContent created.
            Assert.False(envFile.IsEmpty);

            // Cancel (WelnetixPanelFile.buttonCancel_Click) marks the panel's sample cancelled while
            // it runs.
            Find<TextBox>(page, "textBoxFile").Text = Path.Combine(_engine.DataDir, "fruit.csv");
            Next(page, null);
            ((SampleData)typeof(WelnetixPanelFile).GetField("_sampleData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel)).Cancelled = true;
            Pump(() => envFile.Status == WelnetixEnvFile.STATUS.READY);
            Assert.Equal("Sampling was cancelled", status.Text);
            Assert.True(page.IsFirstPage);
        }

        [Fact]
        public void DelimiterIsTheOneThatSplitsMostLinesAlike()
        {
            Assert.Equal(',', SampleData.DetectDelimiter(new[] { "a,b,c", "1,2,3" }));
            Assert.Equal('\t', SampleData.DetectDelimiter(new[] { "a\tb", "1\t2" }));
            Assert.Equal('|', SampleData.DetectDelimiter(new[] { "a|b", "1|2" }));
            // Commas in the text of a semicolon file split the lines unevenly.
            Assert.Equal(';', SampleData.DetectDelimiter(new[] { "name;note", "x;a, b", "y;c" }));
            // A single field-less line gives no evidence, and the result falls back to a comma.
            Assert.Equal(',', SampleData.DetectDelimiter(new[] { "single" }));
        }

        [Fact]
        public void QuotedFieldsKeepDelimitersAndDoubledQuotes()
        {
            // The input "a,b","say ""hi""", splits into three fields: the comma inside quotes
            // stays in the text, a doubled quote becomes one quote, and the trailing comma yields
            // an empty last field.
            Assert.Equal(new[] { "a,b", "say \"hi\"", "" }, SampleData.Split("\"a,b\",\"say \"\"hi\"\"\",", ','));
        }

        [Fact]
        public void FirstRowIsAHeaderOnlyWhenItHoldsNames()
        {
            Assert.True(SampleData.DetectHeader(Rows("id,name", "1,Apple")));
            Assert.False(SampleData.DetectHeader(Rows("1,Apple", "2,Pear")));        // a number
            Assert.False(SampleData.DetectHeader(Rows("London,x", "London,y")));     // a value that recurs
            Assert.False(SampleData.DetectHeader(Rows("id,name")));                  // nothing below
        }

        [Fact]
        public void OptionsNameTheDelimiterAndHeaderAndNamesAreIdentifiers()
        {
            var sample = new SampleData { Delimiter = ',', HasHeader = false };
            // The options name only the delimiter, so HasHeader keeps false. The escaped \t
            // becomes a tab and is escaped again by FormatOptions.
            Assert.True(sample.ParseOptions("DELIMITER='\\t'"));
            Assert.Equal('\t', sample.Delimiter);
            Assert.False(sample.HasHeader);
            Assert.Equal("DELIMITER='\\t'", sample.FormatOptions());
            // An empty options string is reported as not parsed.
            Assert.False(sample.ParseOptions(""));

            // Outer spaces are trimmed, the inner space becomes an underscore and letters go to
            // upper case.
            Assert.Equal("UNIT_PRICE", SampleData.FormatName(" Unit Price "));
        }

        /// <summary>
        /// Splits each line on commas, giving the row-of-fields shape that DetectHeader takes.
        /// </summary>
        static List<string[]> Rows(params string[] lines)
        {
            return lines.Select(l => SampleData.Split(l, ',')).ToList();
        }

        WelnetixPanelFile NewPanel(out WelnetixEnvFile envFile)
        {
            // As WelnetixController.OpenDataFile opens the wizard.
            envFile = new WelnetixEnvFile(_host, null, null, false);
            envFile.Odbc.Port = _engine.Port;
            envFile.InitializeContent();
            var panel = new WelnetixPanelFile(null);
            panel.InitializePanel(envFile);
            panel.UpdatePanel(null);
            return panel;
        }

        /// <summary>
        /// Asserts that Next accepted the file and waits for the completion callback. If done stays
        /// false, Pump fails after 15 seconds.
        /// </summary>
        WelnetixPageFileTable Sample(WelnetixPanelFile panel, string file)
        {
            var page = Find<WelnetixPageFileTable>(panel, "WelnetixPageFileTable");
            Find<TextBox>(page, "textBoxFile").Text = Path.Combine(_engine.DataDir, file);
            bool done = false;
            Assert.True(Next(page, () => done = true));
            Pump(() => done);
            return page;
        }

        bool Next(WelnetixPageFileTable page, Action completed)
        {
            // The page posts the end of sampling to the test's thread, where Pump runs it. (A new
            // control puts the WinForms context back, so it is set here.)
            SynchronizationContext.SetSynchronizationContext(_posted);
            // The returned flag tells whether sampling was started.
            return page.ExecuteButtonNextClickAsync(completed);
        }

        /// <summary>
        /// Puts the panel in a WelnetixTabPage inside a docked TabControl and shows the form. The
        /// caller disposes the form.
        /// </summary>
        static Form Show(WelnetixPanelFile panel)
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var tab = new WelnetixTabPage();
            tab.Controls.Add(panel);
            tabs.TabPages.Add(tab);
            var form = new Form { Size = new System.Drawing.Size(1000, 700) };
            form.Controls.Add(tabs);
            form.Show();
            return form;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. Single throws when no control, or more than one control,
            // has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        void Pump(Func<bool> done)
        {
            // Polls every 10 ms for up to 15 seconds. Each pass runs the queued posts and then the
            // pending WinForms messages, so both the sampling completion and the UI updates
            // advance on this thread.
            for (var end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(10))
            {
                _posted.Run();
                Application.DoEvents();
            }
            // Fails the test when the wait timed out.
            Assert.True(done());
        }

        /// <summary>
        /// Keeps what is posted to this thread until Run.
        /// </summary>
        class PostedContext : SynchronizationContext
        {
            readonly System.Collections.Concurrent.ConcurrentQueue<Action> _posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            /// <summary>
            /// Only queues the callback, so nothing posted runs until the test calls Run.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                _posted.Enqueue(() => d(state));
            }

            /// <summary>
            /// Drains until the queue is empty, including anything the running actions post
            /// themselves.
            /// </summary>
            public void Run()
            {
                Action action;
                while (_posted.TryDequeue(out action))
                    action();
            }
        }
    }
}
