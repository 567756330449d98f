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
    /// The administrator's environment pages (new-environment wizard, design, maintenance,
    /// activity, table grids and pop-ups) against the engine stand-in.
    /// </summary>
    public class AdminPagesTests : IDisposable
    {
        /// <summary>
        /// Created once per test, because xUnit constructs the class anew for each fact. Its Port,
        /// DataDir, Write and Connect are what the tests use to place data files and reach the
        /// engine.
        /// </summary>
        readonly StandIn _engine = StandIn.Start();
        readonly WelnetixHost _host;

        public AdminPagesTests()
        {
            _host = new WelnetixHost(Dns.GetHostName());
            _host.Odbc.Port = _engine.Port;
            _host.PerformConnect();
        }

        public void Dispose()
        {
            _host.PerformDisconnect();
            _engine.Dispose();
        }

        [Fact]
        public void NewEnvironmentRightAfterStartIsMadeByTheWizardOnTheLocalHost()
        {
            // As Program.Main starts: the local host is not connected and the Datasources root,
            // which has no host, is selected.
            var local = new WelnetixHost(Dns.GetHostName());
            local.Odbc.Port = _engine.Port;
            using (var form = new WelnetixFormMain(new WelnetixSettings(), local, null))
            {
                // The form's controller is reached through the helper of the shell tests, because
                // this test drives the form without running it.
                var controller = AdminShellTests.Controller(form);
                controller.CreateNewEnvironmentFile();
                var tab = controller.Tabs.SelectedTab;
                // CreateNewEnvironmentFile opened the wizard in the tab that is now selected, and
                // that tab's content is the wizard panel.
                var wizard = (WelnetixPanelWizard)tab.Content;
                // No .xml name, so saving asks nothing about an SQL file.
                string file = Path.Combine(_engine.DataDir, "new.env");
                Field<TextBox>(wizard, "tbFileName").Text = file;
                // Click calls the private handler directly with a null sender. The first Next
                // takes the file name, and the second, after the database is named, finishes the
                // wizard, which writes the file read below.
                Click(wizard, "buttonNext_Click");
                Field<TextBox>(Field<WelnetixPageDatabaseNode>(wizard, "pageDatabaseNode"), "tbName").Text = "SALES";
                Click(wizard, "buttonNext_Click");

                // The saved file is parsed on its own, so the check does not depend on the
                // wizard's in-memory copy.
                var saved = new LanridorEnvironment();
                saved.Initialize(File.ReadAllText(file));
                Assert.Equal("SALES", saved.Databases.Single().Name);
                // The wizard's tab gave way to the new environment's node, on the host it connected.
                Assert.DoesNotContain(tab, controller.Tabs.TabPages.Cast<TabPage>());
                var envNode = (WelnetixTreeNodeEnvironment)controller.Explorer.SelectedNode;
                Assert.Equal(file, envNode.LanridorEnvironmentFile.FileName);
                Assert.False(envNode.LanridorEnvironmentFile.IsModified || envNode.LanridorEnvironmentFile.IsNewFile);
                Assert.True(local.IsConnected);
                // The wizard connected this second host. Dispose only disconnects _host, so this
                // host is disconnected here.
                local.PerformDisconnect();
            }
        }

        [Fact]
        public void UpdateIndexesFromMaintenanceReportsTheRowsOfTheTable()
        {
            LanridorTable table;
            var envFile = Open(out table, "CUSTOMERS");
            // Each of the tables that Open writes has a data file of three rows, so "3" is the row
            // count the update should report.
            var page = new WelnetixPageEnvironmentMaint(null) { Dock = DockStyle.Fill };
            using (Show(page))
            {
                bool completed = false;
                // The update finishes off the calling thread, so the test records completion from
                // this event and waits for it with Pump.
                page.UpdateCompleted += (s, a) => completed = true;
                // As a table panel asks for its own table.
                envFile.UpdateTable = table;
                page.InitializePanel(EnvironmentNode(envFile));
                page.UpdatePanel();
                // Because UpdateTable was set above, the command names that one table, as the
                // assertion on UpdateInfo.command checks.
                page.ExecuteUpdate(WelnetixTaskUpdate.TASK_UPDATE_INDEXES);
                Pump(() => completed);

                var row = Field<WelnetixDataGridView>(page, "dgvTables").Rows[0];
                // Both the row's status and its row count are read from the maintenance grid's
                // first row.
                Assert.Equal(new object[] { "Updated", "3" }, new[] { row.Cells["Status"].Value, row.Cells["Rows"].Value });
                Assert.Equal("UPDATE INDEXES for table CUSTOMERS", envFile.UpdateTask.UpdateInfo.command);
                Assert.Equal(WelnetixEnvFile.STATUS.READY, envFile.Status);

                // The run chosen in the History list is read back from the past tasks, its
                // connection still open.
                Field<WelnetixComboBox>(page, "cbHistory").SelectedIndex = 0;
                Assert.Equal(new object[] { "Updated", "3" }, new[] { row.Cells["Status"].Value, row.Cells["Rows"].Value });
            }
        }

        [Fact]
        public void SuggestIndexingGivesANewTableTheColumnsOfItsDataFile()
        {
            LanridorTable customers;
            var envFile = Open(out customers, "CUSTOMERS");
            // As the new-table wizard's first step leaves it.
            var table = envFile.Content.Databases[0].AddTable();
            table.Name = "FRUIT";
            // The header gives the two column names. The widths come from the longest values:
            // "Apple" is 5 characters, longer than "Pear" at 4, and "0.75" is 4 characters, longer
            // than "1.5" at 3.
            table.Nodes[0].Physical = _engine.Write("fruit.csv", "NAME,PRICE\nApple,1.5\nPear,0.75\n");
            var controller = new WelnetixController(new WelnetixTreeView());
            var panel = new WelnetixPanelTable(controller);
            panel.InitializePanel(new WelnetixTreeNodeTable(controller, envFile, table));
            panel.UpdatePanel();

            // RecommendIndexes is private, so it is called through reflection with no arguments.
            typeof(WelnetixPanelTable).GetMethod("RecommendIndexes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, null);
            // Tables[1] is the new table, because Open already made CUSTOMERS Tables[0].
            Assert.Equal(new[] { "NAME character(5)", "PRICE character(4)" },
                envFile.Content.Databases[0].Tables[1].Columns.Select(c => c.Name + " " + c.Datatype));

            // The panel shows the new table, and a name typed then goes into it.
            panel.UpdatePanel();
            Field<TextBox>(panel, "tbName").Text = "FRUITS";
            Assert.Equal("FRUITS", envFile.Content.Databases[0].Tables[1].Name);
        }

        [Fact]
        public void ActivityOfHostAndEnvironmentShowsEveryConnectionAndStatementFilledIn()
        {
            LanridorTable table;
            var envFile = Open(out table, "CUSTOMERS");
            // A second connection from outside the administrator. With the environment file's own
            // connection, this makes two connections on the same file, and each runs one query so
            // that each has a statement.
            var client = _engine.Connect(envFile.FileName);
            client.ExecuteQuery("select * from CUSTOMERS").Read();
            envFile.Odbc.ExecuteQuery("select count(*) from CUSTOMERS").Read();
            // The same checks run twice, once with the view opened from the host node and once
            // from the environment node.
            foreach (var init in new Action<WelnetixActivityView>[]
            {
                view => view.InitializePanel(new WelnetixTreeNodeHost(new WelnetixController(new WelnetixTreeView()), _host)),
                view => view.InitializePanel(EnvironmentNode(envFile)),
            })
            {
                var view = new WelnetixActivityView();
                using (Show(view))
                {
                    init(view);
                    var grid = Field<WelnetixActivityDataGrid>(view, "dgvConnections");
                    var statements = Field<WelnetixActivityDataGrid>(view, "dgvStatements");
                    view.ActivateAsync();
                    // The wait ends once the statements grid holds more than one row, meaning both
                    // statements have arrived.
                    Pump(() => statements.Rows.Count > 1);
                    // Every cell of the engine's answer is shown, its dates as the grid formats them.
                    foreach (var row in grid.Rows.Cast<DataGridViewRow>().Concat(statements.Rows.Cast<DataGridViewRow>()))
                    {
                        Assert.Equal(envFile.FileName, row.Cells["EnvFile"].Value);
                        // Last must be a string in the grid's own date format: two-digit month and
                        // day, a four-digit year, then hour, minutes and a lowercase am or pm.
                        Assert.Matches(@"^\d\d/\d\d/\d{4} \d+:\d\d[ap]m$", (string)row.Cells["Last"].Value);
                        Assert.NotNull(row.Cells["ID"].Value);
                        Assert.NotNull(row.Cells["State"].Value);
                    }
                    // Each grid holds exactly two rows, and every one of them carries
                    // envFile.FileName, as checked above.
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal(2, statements.Rows.Count);
                }
            }
            client.Disconnect();
        }

        [Fact]
        public void TypedDataSourceNameMarksTheEnvironmentModifiedAndIsSaved()
        {
            LanridorTable table;
            var envFile = Open(out table, "CUSTOMERS");
            var db = envFile.Content.Databases[0];
            // The database node is made an ODBC one first, which is the case in which the page
            // takes a data source name.
            db.Nodes[0].DatabaseType = LanridorDatabaseType.odbc;
            var controller = new WelnetixController(new WelnetixTreeView()) { Tabs = new WelnetixTabControl() };
            var dbNode = new WelnetixTreeNodeDatabase(controller, envFile, db);
            var panel = new WelnetixPanelDatabase(controller);
            panel.InitializePanel(dbNode);
            using (Show(panel))
            {
                Field<TextBox>(Field<WelnetixPageDatabaseNode>(panel, "pageDatabaseNode"), "tbDSName").Text = "sales";
                // Typing into the box is enough to mark the file modified, and saving then writes
                // the name as "DSN=sales".
                Assert.True(envFile.IsModified);
                envFile.SaveContent(false, true);
                Assert.Contains("<physical>DSN=sales</physical>", File.ReadAllText(envFile.FileName));
            }

            // The same page filled again for another database keeps what that one holds.
            var hr = envFile.Content.AddDatabase().Nodes[0];
            hr.DatabaseType = LanridorDatabaseType.oracle;
            hr.User = "scott";
            hr.Physical = "SERVICE=hr";
            var page = new WelnetixPageDatabaseNode();
            // The page is filled first from one database's node, then from hr's. Neither fill may
            // write the earlier values into hr or mark the file modified.
            page.InitializePage(envFile, envFile.Content.Databases[0].Nodes[0], false);
            page.InitializePage(envFile, hr, false);
            Assert.Equal(new[] { "scott", "SERVICE=hr" }, new[] { hr.User, hr.Physical });
            Assert.False(envFile.IsModified);
        }

        [Fact]
        public void TableEditedInTheGridsAndPopUpsGivesItsCreateStatement()
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            var table = env.Databases[0].AddTable();
            table.Name = "CUSTOMERS";
            // The environment is never written to disk. CopyContent gives the file object the
            // table built in memory above.
            var envFile = new WelnetixEnvFile(_host, Path.Combine(_engine.DataDir, "env.xml"), null, true);
            envFile.CopyContent(env);

            var columns = new WelnetixGridColumns();
            columns.Initialize(envFile, null);
            columns.DisplayRows(table, 0);
            columns.AddColumn(table.AddColumn());
            columns["Name", 0].Value = "id";
            // The datatype cell takes the list entry whose value is CHARACTER, not the enum value
            // itself.
            columns["Datatype", 0].Value = WelnetixEnum.LanridorColumnDatatypeTypes.First(e => Equals(e.Value, LanridorColumnDatatypeType.CHARACTER));
            columns["Length", 0].Value = "10";
            columns["Index", 0].Value = WelnetixEnum.Get(LanridorIndexType.Welnetix);
            // The options page is built on the cell's own WelnetixIndexOptions object, so ticking
            // Bitmap there is what puts "Bitmap" into the DDL.
            var options = new WelnetixPageIndexOptions((WelnetixIndexOptions)columns["IndexOptions", 0].Value);
            Field<CheckBox>(options, "cbBitmap").Checked = true;

            // The table node page and the index page are never shown. Setting their controls alone
            // must update the table.
            var node = new WelnetixPageTableNode();
            node.InitializePage(table.Nodes[0]);
            Field<TextBox>(node, "tbPhysical").Text = "customers.csv";
            Field<ComboBox>(node, "cbCaching").SelectedItem = LanridorTableCachingType.DEFAULT;

            var index = new WelnetixPageIndex();
            index.InitializePage(envFile, table.AddIndex(LanridorIndexType.QuickText));
            Field<TextBox>(index, "tbName").Text = "by_id";

            // Worked through: "id" becomes "ID", the length 10 gives character(10), and the
            // Welnetix index with Bitmap appears both on the column and as an index clause. The
            // QuickText index named by_id becomes "BY_ID" on ID, and the trailing name is
            // envFile.Name.
            Assert.Equal("create table \"CUSTOMERS\" physical \"customers.csv\" ( \"ID\" character(10) Welnetix Bitmap, "
                + "Welnetix \"ID\" (\"ID\") Bitmap, QuickText \"BY_ID\" (\"ID\") ) in \"env.xml\";\n", table.CreateDDL(envFile.Name));
        }

        [Fact]
        public void ColumnGridKeepsNamesUppercaseAndTheSimpleIndexOnItsColumn()
        {
            LanridorTable table;
            var columns = ColumnGrid(out table);
            var column = table.AddColumn();
            columns.AddColumn(column);
            int named = 0;
            columns.NameChanged += (s, a) => named++;

            // The index is chosen before the column has a name, so the index must take the name
            // typed after it.
            columns["Index", 0].Value = WelnetixEnum.Get(LanridorIndexType.Welnetix);
            columns["Name", 0].Value = "city";
            // The separator entry of the datatype list is given as a value to check that it leaves
            // the datatype Undefined.
            columns["Datatype", 0].Value = WelnetixEnum.Separator;

            Assert.Equal(new[] { "CITY", "CITY" }, new[] { column.Name, column.Index.Name });
            Assert.Equal("CITY", columns["Name", 0].Value);
            // The lowercase name is uppercased, yet NameChanged fires only once for the edit.
            Assert.Equal(1, named);
            Assert.True(column.hasSimpleIndex);
            // A separator line of the list is no datatype.
            Assert.Equal(LanridorColumnDatatypeType.Undefined, column.Datatype.Type);
            Assert.Equal(column, columns.GetLanridorColumn(0));
        }

        [Fact]
        public void MaintenanceGridGroupsTablesUnderTheirDatabaseAndChecksThemTogether()
        {
            LanridorTable table;
            var envFile = Open(out table, "CUSTOMERS", "ORDERS");
            envFile.Content.AddDatabase().Name = "HR";
            var page = new WelnetixPageEnvironmentMaint(null);
            page.InitializePanel(EnvironmentNode(envFile));
            page.UpdatePanel();
            var grid = Field<WelnetixDataGridView>(page, "dgvTables");
            // Tables are indented by four spaces under their database. HR has no tables, so it is
            // a lone row.
            Assert.Equal(new[] { "NEW_DATABASE", "    CUSTOMERS", "    ORDERS", "HR" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));

            var check = typeof(WelnetixPageEnvironmentMaint).GetMethod("dgvTables_CheckedChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            // The handler is the one the grid raises after a check cell changes, so the cell is
            // set first and then the handler is called as the grid would call it.
            Action<int, bool> set = (i, value) =>
            {
                grid.Rows[i].Cells[0].Value = value;
                check.Invoke(page, new object[] { grid, new DataGridViewCellEventArgs(0, i) });
            };
            Func<string> checks = () => String.Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells[0].Value ? "x" : "-"));

            set(0, true);
            // Checking the database row checks both of its tables. HR, in the fourth place, stays
            // unchecked.
            Assert.Equal("xxx-", checks());
            set(2, false);
            // Unchecking ORDERS also unchecks its database, and CUSTOMERS stays checked.
            Assert.Equal("-x--", checks());
            set(2, true);
            // Checking ORDERS again makes all tables of the database checked, which checks the
            // database once more.
            Assert.Equal("xxx-", checks());
            var info = (WelnetixTaskUpdateInfo.DatabaseInfo)grid.Rows[0].Tag;
            Assert.True(info.selected && info.tables.All(t => t.selected));

            // Of two databases only one can't be named in the command: nothing starts.
            bool started = false, completed = false;
            page.UpdateStarted += (s, a) => started = true;
            page.UpdateCompleted += (s, a) => completed = true;
            // With NEW_DATABASE checked and HR not, the page raises a dialog. QueryTests.Answer
            // answers it with OK, and no update starts.
            QueryTests.Answer(DialogResult.OK, () => page.ExecuteUpdate(WelnetixTaskUpdate.TASK_UPDATE_INDEXES));
            Assert.False(started);
            // Both of them are the whole node.
            set(3, true);
            // With every database checked, the command is the plain TASK_UPDATE_INDEXES, naming no
            // database or table.
            page.ExecuteUpdate(WelnetixTaskUpdate.TASK_UPDATE_INDEXES);
            Pump(() => completed);
            Assert.Equal(WelnetixTaskUpdate.TASK_UPDATE_INDEXES, envFile.UpdateTask.UpdateInfo.command);
        }

        [Fact]
        public void ColumnGridMovesOnlyItsOwnRowDroppedOnARow()
        {
            LanridorTable table;
            var columns = ColumnGrid(out table);
            // Calls protected members of WelnetixDataGridView by reflection on the columns grid,
            // so the tests need not raise real input events.
            Func<string, object[], object> call = (name, args) => typeof(WelnetixDataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(columns, args);
            using (Show(columns))
            {
                // Enter on a grid without rows.
                call("ProcessDialogKey", new object[] { Keys.Return });
                foreach (var name in new[] { "A", "B" })
                {
                    var column = table.AddColumn();
                    column.Name = name;
                    columns.AddColumn(column);
                }
                var first = columns.GetRowDisplayRectangle(0, false);
                // A left press inside the first row, 5 pixels in from its corner, marks that row
                // as the one being dragged.
                call("OnMouseDown", new object[] { new MouseEventArgs(MouseButtons.Left, 1, first.X + 5, first.Y + 5, 0) });

                var text = new DragEventArgs(new DataObject("text"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                call("OnDragOver", new object[] { text });
                // Plain text is not a row of this grid, so dragging it over the grid allows no
                // effect.
                Assert.Equal(DragDropEffects.None, text.Effect);

                // The drop point is near the bottom of the grid, below both rows, and is turned
                // into screen coordinates as DragEventArgs carry them.
                var below = columns.PointToScreen(new System.Drawing.Point(first.X + 5, columns.Height - 5));
                call("OnDragDrop", new object[] { new DragEventArgs(new DataObject(columns.Rows[0]), 0, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move) });
                // A row dropped where there is no row moves nowhere, so A and B keep their order.
                // Only the first two rows are compared.
                Assert.Equal(new object[] { "A", "B" }, columns.Rows.Cast<DataGridViewRow>().Take(2).Select(r => r.Cells["Name"].Value));
            }
        }

        [Fact]
        public void ConstraintSwitchedBackToForeignGetsItsReferenceAgain()
        {
            LanridorTable customers;
            var envFile = Open(out customers, "CUSTOMERS", "ORDERS");
            customers.AddConstraint().Name = "PK";
            var alternate = customers.AddConstraint();
            alternate.Name = "ALT";
            var orders = envFile.Content.Databases[0].Tables[1];
            var fk = orders.AddConstraint();
            fk.Type = LanridorConstraintType.Foreign;
            fk.Columns[0].Column = orders.Columns[0];
            // The foreign key points at ALT, the second constraint, not at PK. This makes the
            // restore below tell the two apart.
            fk.SetReferenceConstraint(alternate);

            var page = new WelnetixPageConstraint();
            page.InitializePage(fk, envFile);
            var type = Field<ComboBox>(page, "cbType");
            type.SelectedItem = LanridorConstraintType.PRIMARY;
            Assert.Null(fk.PrimaryReference);
            type.SelectedItem = LanridorConstraintType.Foreign;
            // Switching back to Foreign restores the very constraint referenced before, not just
            // any constraint of the table.
            Assert.Same(alternate, fk.PrimaryReference);
        }

        [Fact]
        public void AddedNodeIsPlacedInEveryDatabaseAndShownOnTheDesignPage()
        {
            LanridorTable table;
            var envFile = Open(out table, "CUSTOMERS");
            var hr = envFile.Content.AddDatabase();
            // Marked before the tree node exists: the node would tell a main window, which this
            // test has none of.
            envFile.SetModifiedFlag(true);
            var page = new WelnetixPageDatabasesDesign(null);
            page.InitializePanel(EnvironmentNode(envFile));
            page.UpdatePanel();

            // The first node added becomes the node of each database's unnamed node and of the
            // one-node table CUSTOMERS, as the next two assertions check.
            page.AddNewNode();
            var node = envFile.Content.Nodes.Single();
            // The unnamed node of each database, and of its one-node tables, takes the first node.
            Assert.Equal(new[] { node, node }, envFile.Content.Databases.Select(db => db.Nodes.Single().Node));
            Assert.Same(node, table.Nodes.Single().Node);
            Assert.Equal(LanridorEnvironmentNode.NEW_NODE, Field<WelnetixDataGridView>(page, "dgvNodes")[0, 0].Value);

            // After a second node is added, hr has two nodes, and its second one is tied to the
            // environment's second node.
            page.AddNewNode();
            Assert.Equal(2, hr.Nodes.Length);
            Assert.Same(envFile.Content.Nodes[1], hr.Nodes[1].Node);
            Assert.Equal(4, Field<WelnetixDataGridView>(page, "dgvDatabases").Rows.Count);
        }

        [Fact]
        public void KeyTypedInAPopUpEditorLooksForNoMenuShortcut()
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            var grid = new DataGridView();
            grid.Columns.Add("Node", "Node");
            grid.Rows.Add("node");
            using (var form = Show(grid))
            {
                // A shortcut of the main menu, as Save has.
                var menu = new MenuStrip();
                // Ctrl+S gives the form a shortcut that a key lookup could find.
                menu.Items.Add(new ToolStripMenuItem("Save") { ShortcutKeys = Keys.Control | Keys.S });
                form.Controls.Add(menu);
                var page = new WelnetixPageTableNode();
                page.InitializePage(env.Databases[0].AddTable().Nodes[0]);
                page.Show(grid.Rows[0].Cells[0]);

                // Mono takes the top window of the key's control, the pop-up's drop-down window,
                // for a form.
                var physical = Field<TextBox>(page, "tbPhysical");
                // 0x100 is the Win32 WM_KEYDOWN message, here for the A key, aimed at the pop-up's
                // text box.
                var key = Message.Create(physical.Handle, 0x100, (IntPtr)Keys.A, IntPtr.Zero);
                // False means the key was not consumed in preprocessing, so it goes on to the text
                // box instead of to a menu lookup.
                Assert.False(physical.PreProcessMessage(ref key));
            }
        }

        /// <summary>
        /// A simple environment file of the stand-in whose tables read a data file of three rows,
        /// opened as the administrator opens it.
        /// </summary>
        WelnetixEnvFile Open(out LanridorTable first, params string[] tables)
        {
            // Every table gets the same data file content: a header ID and the rows 1, 2 and 3.
            // The file is named after the table in lowercase with a .csv ending.
            var env = new LanridorEnvironment();
            env.Initialize();
            foreach (var name in tables)
            {
                var table = env.Databases[0].AddTable();
                table.Name = name;
                table.Nodes[0].Physical = _engine.Write(name.ToLower() + ".csv", "ID\n1\n2\n3\n");
                table.AddColumn().Name = "ID";
            }
            string path = Path.Combine(_engine.DataDir, "env.xml");
            env.Write(path, true);

            var envFile = new WelnetixEnvFile(_host, path, null, true);
            envFile.Odbc.Port = _engine.Port;
            envFile.OpenContent();
            first = envFile.Content.Databases[0].Tables[0];
            return envFile;
        }

        /// <summary>
        /// The column grid of a new table in a new environment file.
        /// </summary>
        WelnetixGridColumns ColumnGrid(out LanridorTable table)
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            table = env.Databases[0].AddTable();
            // The file object is built on a path that is never written, with the content copied in
            // from memory.
            var envFile = new WelnetixEnvFile(_host, Path.Combine(_engine.DataDir, "env.xml"), null, true);
            envFile.CopyContent(env);
            var columns = new WelnetixGridColumns();
            columns.Initialize(envFile, null);
            columns.DisplayRows(table, 0);
            return columns;
        }

        static WelnetixTreeNodeEnvironment EnvironmentNode(WelnetixEnvFile envFile)
        {
            return new WelnetixTreeNodeEnvironment(new WelnetixController(new WelnetixTreeView()), envFile);
        }

        /// <summary>
        /// The form is shown so that the control gets its window handle and layout. Disposing the
        /// returned form also disposes the control inside it.
        /// </summary>
        static Form Show(Control content)
        {
            var form = new Form { Size = new System.Drawing.Size(1000, 700) };
            content.Dock = DockStyle.Fill;
            form.Controls.Add(content);
            form.Show();
            return form;
        }

        /// <summary>
        /// Polls every 10 ms and runs Application.DoEvents so that work posted to the UI thread can
        /// finish. After 15 seconds it stops, and the final Assert fails if the condition still
        /// does not hold.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
            Assert.True(done());
        }

        /// <summary>
        /// Looks only at instance fields that are not public on the runtime type. A private field
        /// declared in a base class is not found, and a missing name ends in a
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Calls the named private handler with a null sender and EventArgs.Empty, so it only suits
        /// handlers that ignore both.
        /// </summary>
        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }
    }
}
