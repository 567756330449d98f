/*
 * Tests for the administrator program, run against a per-test temporary directory that the
 * constructor creates and Dispose deletes. The start test launches the administrator's executable
 * as a child process, with HOME and WELNETIX_HOME pointing into that directory and the
 * Welnetix.Stub.Server assembly copied in as the engine. It then polls the settings file until the
 * program has rewritten it. The other tests build the main form, tab control, status panel and
 * dialogs directly and reach private members through reflection. Tests that connect start a
 * StandIn for its port, point each host or file at that port, and disconnect before the StandIn is
 * disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Welnetix.Administrator;
using Welnetix.Metadata;
using Welnetix.OmniSearch.Windows;
using Xunit;

namespace Welnetix.Tests
{
    /// <summary>
    /// The administrator's start and shell: Program.Main against a settings file, the host
    /// summary from the stand-in, and the rules of the dialogs that the controller relies on.
    /// </summary>
    public class AdminShellTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own directory; the Guid
        /// in "N" format (32 hex digits, no hyphens) keeps parallel runs apart.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "adminshell-" + Guid.NewGuid().ToString("N"));

        public AdminShellTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Only IOException is swallowed, such as a file still held open, so a failed cleanup
            // does not fail the test; other exceptions still propagate.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        static int FreePort()
        {
            // Port 0 lets the OS choose an unused port, which is read back before the listener is
            // stopped, so the port was free a moment ago.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Where the assembly of the type was built to (the runner may run a shadow copy).
        /// </summary>
        static string PathOf(Type type)
        {
            // CodeBase is a file URI; LocalPath turns it into a plain path to the built file
            // rather than the copy the runner loaded.
            return new Uri(type.Assembly.CodeBase).LocalPath;
        }

        static bool Listening(int port)
        {
            // Any successful connect counts as listening, and the client is closed at once; a
            // refused connection raises SocketException and gives false.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// The local host of this machine, connected to the stand-in.
        /// </summary>
        static WelnetixHost LocalHost(StandIn engine)
        {
            var host = new WelnetixHost(Dns.GetHostName());
            // Without this the host would use its default ODBC port instead of the StandIn's port.
            host.Odbc.Port = engine.Port;
            return host;
        }

        string WriteEnvironment(string name)
        {
            // Initialize must come first: it provides the database at index 0 that AddTable is
            // called on.
            var env = new LanridorEnvironment();
            env.Initialize();
            var table = env.Databases[0].AddTable();
            table.Name = "CUSTOMER";
            table.Nodes[0].Physical = "customer.csv";
            table.AddColumn().Name = "NAME";
            // The CUSTOMER table written here is what the save test reads back from the copy.
            var path = Path.Combine(_dir, name);
            env.Write(path, true);
            return path;
        }

        [Fact]
        public void ProgramStartsTheEngineAndListsTheLocalHostAndTheSavedFilesOfTheSettings()
        {
            // Program.Main reads <home>/Welnetix/odxadmin.xml and starts %WELNETIX_HOME%/bin/welnetix.exe;
            // the window writes the settings back from its explorer tree as soon as it is laid out.
            string home = Path.Combine(_dir, "home"), settingsFile = Path.Combine(home, "Welnetix", "odxadmin.xml");
            string engineBin = Path.Combine(_dir, "engine", "bin");
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            Directory.CreateDirectory(engineBin);
            File.Copy(PathOf(typeof(Welnetix.Stub.Server)), Path.Combine(engineBin, "welnetix.exe"));
            File.Copy(PathOf(typeof(LanridorEnvironment)), Path.Combine(engineBin, "Welnetix.dll"));
            string local = Dns.GetHostName();
            // The first host has a second environment whose location is a single space; the
            // assertion below expects only /data/env.xml, so that entry must not survive the
            // write-back.
            File.WriteAllText(settingsFile, @"<?xml version='1.0' encoding='utf-8'?>
<VellaRaSettings><Hosts>
  <Host><Name>" + local + @"</Name><Files />
    <Environments><File><Location>/data/env.xml</Location></File><File><Location> </Location></File></Environments>
    <Queries><File><Name>/data/q.odxq</Name><Location>/data/q.odxq</Location></File></Queries></Host>
  <Host><Name>otherhost</Name><Files><File><Location>/data/orders.csv</Location></File></Files><Environments /><Queries /></Host>
</Hosts></VellaRaSettings>");
            int port = FreePort();
            // UseShellExecute must be false for the EnvironmentVariables set below to reach the
            // child process.
            var psi = new ProcessStartInfo(PathOf(typeof(WelnetixFormMain))) { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            // WELNETIX_HOME is the parent of bin, so %WELNETIX_HOME%/bin/welnetix.exe resolves to
            // the copied stub.
            psi.EnvironmentVariables["WELNETIX_HOME"] = Path.GetDirectoryName(engineBin);
            psi.EnvironmentVariables["WELNETIX_PORT"] = port.ToString();
            var admin = Process.Start(psi);
            try
            {
                // Waits up to 20 s, every 200 ms, for the rewritten file: it must contain
                // <WindowForm> and end with the closing root tag, so a half-written file is not
                // parsed. The wait ends early if the administrator exits.
                var deadline = DateTime.Now.AddSeconds(20);
                string text = File.ReadAllText(settingsFile);
                while (!(text.Contains("<WindowForm>") && text.TrimEnd().EndsWith("</VellaRaSettings>")) && DateTime.Now < deadline && !admin.HasExited)
                {
                    Thread.Sleep(200);
                    text = File.ReadAllText(settingsFile);
                }
                var saved = (WelnetixSettings)new XmlSerializer(typeof(WelnetixSettings)).Deserialize(new StringReader(text));
                // Host order from the original file is kept: the local host first, then otherhost.
                Assert.Equal(new[] { local, "otherhost" }, saved.Hosts.Select(h => h.Name));
                Assert.Equal(new[] { "/data/env.xml" }, saved.Hosts[0].Environments.Select(f => f.Location));
                Assert.Equal(new[] { "/data/q.odxq" }, saved.Hosts[0].Queries.Select(f => f.Location));
                Assert.Equal(new[] { "/data/orders.csv" }, saved.Hosts[1].Files.Select(f => f.Location));
                // At most 25 tries of 200 ms, about 5 s, for the engine the administrator started
                // to begin listening.
                for (int i = 0; i < 25 && !Listening(port); i++)
                {
                    Thread.Sleep(200);
                }
                Assert.True(Listening(port), "the local engine is not running");
            }
            finally
            {
                if (!admin.HasExited)
                {
                    admin.Kill();
                }
                // The engine is a separate process, so it is stopped by running the copied
                // executable with -shutdown on the same port, waiting at most 5000 ms.
                Process.Start(new ProcessStartInfo(Path.Combine(engineBin, "welnetix.exe"), "-port=" + port + " -shutdown") { UseShellExecute = false }).WaitForExit(5000);
            }
        }

        /// <summary>
        /// The main window as Program.Main makes it, and its controller.
        /// </summary>
        internal static WelnetixController Controller(WelnetixFormMain form)
        {
            // Controller is a non-public instance property; if it is renamed, GetProperty returns
            // null and this line throws NullReferenceException.
            return (WelnetixController)typeof(WelnetixFormMain).GetProperty("Controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void NewQueryRightAfterStartAsksForAnEnvironmentOnTheLocalHost()
        {
            // Empty settings and the local host as a bare WelnetixHost; the window is built the
            // same way Program.Main builds it.
            using (var form = new WelnetixFormMain(new WelnetixSettings(), new WelnetixHost(Dns.GetHostName()), null))
            {
                // At start the Datasources root, which has no host, is selected.
                QueryTests.Answer(DialogResult.Cancel, Controller(form).CreateNewQueryFile);
            }
        }

        [Fact]
        public void RemoveFromExplorerTakesTheEnvironmentOutOfTheTreeAndTheSettings()
        {
            var local = new WelnetixHost(Dns.GetHostName());
            var settings = new WelnetixSettings();
            // The environment is written to disk first, so the window finds a real file under the
            // host that AddHost created.
            settings.AddEnvironmentFile(settings.AddHost(local.Name), new WelnetixEnvFile(local, WriteEnvironment("env.xml"), null, true));
            using (var form = new WelnetixFormMain(settings, local, null))
            {
                var controller = Controller(form);
                // Nodes[0] is the root and its first child is the host; Single requires exactly
                // one environment node under it.
                var envNode = controller.Explorer.Nodes[0].Nodes[0].Nodes.OfType<WelnetixTreeNodeEnvironment>().Single();
                controller.RemoveNode(envNode, false);
                // A null TreeView shows the node was detached from the explorer, not just hidden.
                Assert.Null(envNode.TreeView);
                Assert.Empty(settings.Hosts[0].Environments);
            }
        }

        [Fact]
        public void TheConnectLinkOfAHostSelectedAfterAnEnvironmentOnlyConnectsTheHost()
        {
            using (var engine = StandIn.Start())
            {
                var local = LocalHost(engine);
                var settings = new WelnetixSettings();
                settings.AddEnvironmentFile(settings.AddHost(local.Name), new WelnetixEnvFile(local, WriteEnvironment("env.xml"), null, true));
                using (var form = new WelnetixFormMain(settings, local, null))
                {
                    var controller = Controller(form);
                    var hostNode = (WelnetixTreeNode)controller.Explorer.Nodes[0].Nodes[0];
                    var envFile = hostNode.Nodes.OfType<WelnetixTreeNodeEnvironment>().Single().LanridorEnvironmentFile;
                    // The environment file has its own ODBC settings, separate from the host's, so
                    // it must also be pointed at the StandIn.
                    envFile.Odbc.Port = engine.Port;
                    // The environment is selected before the host to reproduce the order in the
                    // test name; the link panel must then act on the host alone.
                    controller.OnNodeSelected(hostNode.Nodes.OfType<WelnetixTreeNodeEnvironment>().Single());
                    controller.OnNodeSelected(hostNode);
                    // _linkPanel is private, and link_LinkClicked is invoked with null sender and
                    // args as a click would; the dialog it opens is answered with OK.
                    var link = (WelnetixPanelLink)typeof(WelnetixController).GetField("_linkPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
                    QueryTests.Answer(DialogResult.OK, () => typeof(WelnetixPanelLink).GetMethod("link_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { null, null }));

                    Assert.True(local.IsConnected);
                    // The host is connected but the environment's content stays unloaded.
                    Assert.Null(envFile.Content);
                    local.PerformDisconnect();
                }
            }
        }

        [Fact]
        public void ProgressOnATabEndsWithTheImageItHadBefore()
        {
            using (var tabs = new WelnetixTabControl())
            {
                var page = new WelnetixTabPage();
                tabs.TabPages.Add(page);
                // _animateCount is private and is read again after each change.
                Func<int> animating = () => (int)typeof(WelnetixTabControl).GetField("_animateCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tabs);
                // Runs once with no image and once with a 16×16 bitmap, so both a null and a real
                // previous image must be restored.
                foreach (var image in new[] { null, new System.Drawing.Bitmap(16, 16) })
                {
                    page.Image = image;
                    page.InProgress = true;
                    // Setting InProgress twice must neither count a second animation nor save the
                    // progress image as the image to restore; otherwise a single false would leave
                    // the count at 1 or the wrong image.
                    page.InProgress = true;
                    Assert.Same(tabs.ProgressImage, page.Image);
                    page.InProgress = false;
                    Assert.Same(image, page.Image);
                    Assert.Equal(0, animating());
                }
            }
        }

        [Fact]
        public void ConnectingTheLocalHostToTheEngineFillsTheHostSummary()
        {
            using (var engine = StandIn.Start())
            {
                var node = new WelnetixTreeNodeHost(new WelnetixController(new WelnetixTreeView()), LocalHost(engine));
                // ConnectHost returns whether the connection to the StandIn succeeded; the summary
                // below needs a connected host.
                Assert.True(node.ConnectHost());
                var summary = new WelnetixPageHostSummary();
                summary.InitializePanel(node);
                // Find searches nested controls by name; [0] throws if no control has that name.
                Func<string, string> text = name => summary.Controls.Find(name, true)[0].Text;
                Assert.Equal(Dns.GetHostName(), text("header"));
                // The expected text is built from this machine's processor count, e.g. "8
                // Processors" with eight processors.
                Assert.Equal(Environment.ProcessorCount + " Processors", text("labelProcessor"));
                Assert.Contains("stand-in", text("labelLanridorVersion"));
                node.LanridorHost.PerformDisconnect();
            }
        }

        [Fact]
        public void StatusRunsTheActionToItsEndKeepsItsErrorAndPassesOnCancel()
        {
            var status = new OmniSearchStatus();
            bool cancelled = false;
            status.CancelRequested += (s, e) => cancelled = true;
            status.ExecuteSync(() =>
            {
                status.SetMessage("Working on {0}", "x");
                // Only direct child controls are searched, and the first Button is taken as the
                // cancel button.
                var cancel = (Button)status.Controls.Cast<Control>().First(c => c is Button);
                // Invoke runs the click on the thread that owns the status control.
                status.Invoke((MethodInvoker)cancel.PerformClick);
                throw new InvalidOperationException("failed");
            });
            Assert.True(cancelled);
            // The exception thrown inside the action is kept in Exception instead of escaping
            // ExecuteSync, and the cancel click has already raised CancelRequested.
            Assert.Equal("failed", status.Exception.Message);

            status.ExecuteSync(() => { });
            // A later run without an error resets Exception to null, so an old failure is not
            // reported again.
            Assert.Null(status.Exception);
        }

        [Fact]
        public void CloseDialogCancelsTheCloseItWasGivenOnlyOnCancel()
        {
            foreach (var answer in new[] { DialogResult.Cancel, DialogResult.No })
            {
                var e = new CancelEventArgs();
                using (var dialog = new WelnetixDialogClose(e))
                {
                    dialog.AddList("[host]/data/env.xml");
                    // Setting DialogResult on a modal form closes it, so ShowDialog returns the
                    // chosen answer without user input.
                    dialog.Shown += (s, a) => dialog.DialogResult = answer;
                    Assert.Equal(answer, dialog.ShowDialog());
                    Assert.Single(dialog.List);
                }
                // Only Cancel sets Cancel on the event args it was given; No leaves the close
                // going ahead.
                Assert.Equal(answer == DialogResult.Cancel, e.Cancel);
            }
            // The dialog also accepts null event args; with nothing added, List stays empty.
            using (var dialog = new WelnetixDialogClose(null))
            {
                dialog.Shown += (s, a) => dialog.DialogResult = DialogResult.Cancel;
                dialog.ShowDialog();
                Assert.Empty(dialog.List);
            }
        }

        [Fact]
        public void ConnectDialogGivesBackTheKnownHostAndStaysOpenWhenNoEngineAnswers()
        {
            using (var engine = StandIn.Start())
            {
                var local = LocalHost(engine);
                using (var dialog = new WelnetixDialogConnect(null))
                {
                    dialog.InitializeDialog(new[] { local }.ToList(), null);
                    // A name that is only whitespace is rejected.
                    dialog.comboHost.Text = " ";
                    Assert.False(dialog.Accept());
                    // The upper-cased name still finds the known host, so the lookup ignores case
                    // and returns that same instance, now connected.
                    dialog.comboHost.Text = local.Name.ToUpperInvariant();
                    Assert.True(dialog.Accept());
                    Assert.Same(local, dialog.LanridorConnection);
                    Assert.True(local.IsConnected);
                }
                local.PerformDisconnect();
            }

            var dead = new WelnetixHost(Dns.GetHostName());
            // Nothing listens on a freshly freed port, so the connection fails, no host is given
            // back and the status reports that the engine is not running.
            dead.Odbc.Port = FreePort();
            using (var dialog = new WelnetixDialogConnect(null))
            {
                dialog.InitializeDialog(new[] { dead }.ToList(), dead);
                Assert.False(dialog.Accept());
                Assert.Null(dialog.LanridorConnection);
                Assert.Contains("not running", dialog.labelStatus.Text);
            }
        }

        [Fact]
        public void OpenAndSaveDialogsCheckTheFileOnTheHostAndSaveAsWritesTheCopy()
        {
            // The file is written to the local disk, where the local host it is opened on can
            // reach it.
            string envPath = WriteEnvironment("env.xml");
            using (var engine = StandIn.Start())
            {
                var host = LocalHost(engine);
                var hosts = new[] { host }.ToList();
                var controller = new WelnetixController(new WelnetixTreeView());
                using (var open = new WelnetixDialogOpen(controller))
                {
                    open.InitializeDialog(hosts, host);
                    open.textFile.Text = Path.Combine(_dir, "missing.xml");
                    // A path that does not exist on the host is rejected, and the status explains
                    // why.
                    Assert.False(open.Accept());
                    Assert.Contains("not found", open.labelStatus.Text);
                    open.textFile.Text = envPath;
                    Assert.True(open.Accept());
                    Assert.Equal(envPath, open.LanridorEnvironmentFile.FileName);
                    Assert.Same(host, open.LanridorEnvironmentFile.Host);
                }

                var source = new WelnetixEnvFile(host, envPath, null, true);
                source.Odbc.Port = engine.Port;
                // The source's content is opened before the save dialog uses it and closed again
                // after the dialog is disposed.
                source.OpenContent();
                using (var save = new WelnetixDialogSave(controller))
                {
                    save.InitializeDialog(hosts, source);
                    // With the file name unchanged, Accept gives back the same file object.
                    Assert.True(save.Accept());
                    Assert.Same(source, save.LanridorEnvironmentFile);

                    string copy = Path.Combine(_dir, "copy.env");
                    save.textFile.Text = copy;
                    // A new name yields a different file object that has been written, so it is no
                    // longer marked modified.
                    Assert.True(save.Accept());
                    Assert.Equal(copy, save.LanridorEnvironmentFile.FileName);
                    Assert.False(save.LanridorEnvironmentFile.IsModified);
                    var written = new LanridorEnvironment();
                    // Reading the copy back proves the CUSTOMER table from WriteEnvironment was
                    // saved in full.
                    written.Initialize(File.ReadAllText(copy));
                    Assert.Equal("CUSTOMER", written.Databases[0].Tables[0].Name);
                }
                source.CloseContent();
                host.PerformDisconnect();
            }
        }
    }
}
