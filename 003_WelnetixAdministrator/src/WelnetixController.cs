/*
 * Routes tree selections, tab switches and menu commands from the main form to Explorer tree
 * nodes, tab pages and OmniSearch query windows, and keeps menu flags in step with whatever is
 * selected. Alongside the tree it keeps a list of known hosts and loaded environment files, and it
 * rewrites the settings from the tree whenever nodes are added or removed. Initialize(mainForm,
 * localHost, settings) has to run before most other calls, because it sets the form and the
 * settings and builds the two root nodes. A shared _inProgress flag stops selection and tab
 * handlers from re-entering each other. Close paths pass one CancelEventArgs along, so a single
 * user cancel stops the whole chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Holds no UI of its own. It is the one object that the tree view, the tab control and the
    /// panels call back into.
    /// </summary>
    internal class WelnetixController
    {
        /// <summary>
        /// Set by the constructor. Every tree operation in this class reads from it.
        /// </summary>
        public WelnetixTreeView Explorer { get; set; }
        /// <summary>
        /// Must be assigned before Initialize, which sets Tabs.Controller and selects tabs through
        /// SetTabContent.
        /// </summary>
        public WelnetixTabControl Tabs { get; set; }
        /// <summary>
        /// Assigned only in Initialize. It is read by LoadSettings, SaveSettings, the query and
        /// export directory tasks, and form state save and restore.
        /// </summary>
        public WelnetixSettings Settings { get; private set; }
        private WelnetixFormMain _mainForm;
        private WelnetixPanelLink _linkPanel;
        /// <summary>
        /// Entry 0 is the local host that LoadSettings adds first. GetCurrentLanridorHost and
        /// OpenQueryFile read index 0 directly, so the list must not be empty when they run.
        /// </summary>
        private List<WelnetixHost> _lanridorHosts;
        /// <summary>
        /// Filled from settings and by AddEnvironmentNode, and searched by GetEnvironmentFileByName
        /// and GetEnvironmentFile. Remove and Save As drop entries so the list matches the tree.
        /// </summary>
        private List<WelnetixEnvFile> _lanridorEnvFiles;
        /// <summary>
        /// Number handed to each new query or SQL window. It starts at 1 and goes up only after a
        /// window opens.
        /// </summary>
        private int _queryCount;
        /// <summary>
        /// Set while a selection, tab switch or tab close is being handled, so that events raised
        /// by those changes return at once instead of re-entering.
        /// </summary>
        private bool _inProgress;

        /// <summary>
        /// Depends on LoadSettings adding the Datasources root first. The as-cast yields null if
        /// index 0 holds any other node type.
        /// </summary>
        private WelnetixTreeNodeMain DatasourcesNode
        {
            get { return Explorer.Nodes[0] as WelnetixTreeNodeMain; }
        }

        /// <summary>
        /// Depends on LoadSettings adding the Saved Queries root second, at index 1.
        /// </summary>
        private WelnetixTreeNodeMain QueriesNode
        {
            get { return Explorer.Nodes[1] as WelnetixTreeNodeMain; }
        }

        /// <summary>
        /// Evaluated lazily on each enumeration. A root node of any other type comes back as null.
        /// </summary>
        public IEnumerable<WelnetixTreeNodeMain> MainNodes
        {
            get
            {
                for (int i = 0; i < Explorer.Nodes.Count; i++)
                {
                    yield return Explorer.Nodes[i] as WelnetixTreeNodeMain;
                }
            }
        }

        /// <summary>
        /// Only creates the empty lists. The local host is added later by one of the Initialize
        /// overloads.
        /// </summary>
        public WelnetixController(WelnetixTreeView explorer)
        {
            Explorer = explorer;
            _lanridorHosts = new List<WelnetixHost>();
            _lanridorEnvFiles = new List<WelnetixEnvFile>();
            _queryCount = 1;
        }

        /// <summary>
        /// LoadSettings has to run before RestoreState and before DatasourcesNode is read, because
        /// it is what adds the root nodes to Explorer.
        /// </summary>
        public void Initialize(WelnetixFormMain mainForm, WelnetixHost localHost, WelnetixSettings settings)
        {
            _mainForm = mainForm;
            Settings = settings;
            Explorer.Controller = this;
            Tabs.Controller = this;
            LoadSettings(localHost);
            Settings.RestoreState(mainForm);
            Explorer.SelectedNode = DatasourcesNode;
        }

        /// <summary>
        /// Replaces the host list with one containing only localHost. It leaves the form, Settings
        /// and the tree untouched, so the methods that use those still need the other overload.
        /// </summary>
        public void Initialize(WelnetixHost localHost)
        {
            _lanridorHosts = new List<WelnetixHost>();
            _lanridorHosts.Add(localHost);
        }

        /// <summary>
        /// CloseAllFiles sets e.Cancel when the user cancels or a file cannot be closed. In that
        /// case form state and settings are not saved and the form stays open.
        /// </summary>
        public void OnFormClosing(Form mainForm, FormClosingEventArgs e)
        {
            CloseAllFiles(e);

            if (!e.Cancel)
            {
                SaveFormChanges(mainForm);
            }
        }

        /// <summary>
        /// Form state is stored into Settings first, so that SaveSettings writes it out together
        /// with the rebuilt host list.
        /// </summary>
        public void SaveFormChanges(Form mainForm)
        {
            Settings.SaveState(mainForm);

            SaveSettings();
        }

        /// <summary>
        /// Three outcomes. A connected or host-less node shows its own content. A double-click
        /// under a disconnected host tries to connect. A single click under a disconnected host
        /// shows the connect panel in the node's tab.
        /// </summary>
        public void OnNodeSelected(WelnetixTreeNode treeNode, bool doubleClick = false)
        {
            if (_inProgress)
            {
                return;
            }

            try
            {
                _inProgress = true;

                // Null for nodes that sit directly under a root, which fall into the first branch
                // below.
                var hostNode = treeNode.HostNode;
                // Nodes outside any host, hosts with no LanridorHost, and nodes under a connected host
                // just show their own content. Only nodes under a disconnected host take the
                // connect paths below.
                if (hostNode == null || hostNode.LanridorHost == null || hostNode.LanridorHost.IsConnected)
                {
                    treeNode.OnSelected(doubleClick);
                    return;
                }

                // Non-null only when the selected node is itself an environment node; children of
                // an environment give null here.
                var envNode = treeNode as WelnetixTreeNodeEnvironment;

                // A double-click returns from inside this block, so it never reaches the
                // connect-panel code below.
                if (doubleClick)
                {
                    try
                    {
                        if (hostNode == treeNode)
                        {
                            // Connect and expand.
                            hostNode.Expand();
                            // _inProgress is cleared before the recursive call, which would
                            // otherwise return at the guard. Once connected, the host node takes
                            // the first branch and shows its own content.
                            if (hostNode.ConnectHost())
                            {
                                _inProgress = false;
                                OnNodeSelected(hostNode);
                            }
                        }
                        else if (envNode != null && hostNode.ConnectHost() && envNode.OpenEnvironment())
                        {
                            // Connect host and open environment.
                            _inProgress = false;
                            // Because of short-circuiting, ConnectHost runs here only for
                            // environment nodes. OpenEnvironment runs only once the host has
                            // connected.
                            OnNodeSelected(envNode);
                        }
                        else
                        {
                            // Just open the host.
                            hostNode.ConnectHost();
                            // Reached by nodes that are neither the host nor an environment, and
                            // by an environment node whose connect or open returned false. The
                            // ConnectHost result is not checked here.
                            _inProgress = false;
                            treeNode.OnSelected(doubleClick);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors while connecting are shown to the user and not rethrown. The
                        // finally block still updates the menu and clears the flag.
                        WelnetixMessageBox.Error(e);
                    }
                    return;
                }

                // Throw up the "Connect Template".
                if (_linkPanel == null || _linkPanel.IsDisposed)
                {
                    // One panel instance is reused across selections and is rebuilt only after it
                    // has been disposed, for example when its tab was closed.
                    _linkPanel = new WelnetixPanelLink(this);
                }
                if (envNode != null)
                {
                    // An environment node initializes the panel from itself. Any other node passes
                    // both its host node and itself, so the panel knows which node led there.
                    _linkPanel.InitializePanel(envNode, false);
                }
                else
                {
                    _linkPanel.InitializePanel(hostNode, treeNode);
                }
                // Places the panel in the tab page that belongs to treeNode, so each node keeps
                // its own tab.
                SetTabContent(treeNode, _linkPanel);
            }
            finally
            {
                // Runs on every path, including the early returns above, so the menu always
                // reflects treeNode.
                UpdateMenuUI(treeNode);
                _inProgress = false;
            }
        }

        /// <summary>
        /// Keeps the Explorer selection in step with the active tab. Tabs with no tree node only
        /// refresh the menu.
        /// </summary>
        public void OnTabSelected()
        {
            if (_inProgress || Tabs.SelectedTab == null)
            {
                return;
            }

            try
            {
                _inProgress = true;

                Tabs.SelectedTab.RefreshContent();
                if (Tabs.SelectedTab.TreeNode != null)
                {
                    // A TreeView does not reselect a node that is already selected. When nothing
                    // changes, OnSelected is called directly so the node still refreshes.
                    bool refresh = Explorer.SelectedNode != Tabs.SelectedTab.TreeNode;
                    Explorer.SelectedNode = Tabs.SelectedTab.TreeNode;
                    if (!refresh)
                    {
                        Explorer.SelectedNode.OnSelected(false);
                    }
                    UpdateMenuUI(Explorer.SelectedNode);
                }
                else
                {
                    UpdateMenuUI();
                }
            }
            finally
            {
                _inProgress = false;
            }
        }

        /// <summary>
        /// node must be non-null. Fresh flags are filled by the node alone and handed to the form.
        /// </summary>
        public void UpdateMenuUI(WelnetixTreeNode node)
        {
            var flags = new WelnetixMenuItemFlags();

            node.UpdateMenuFlags(flags);

            _mainForm.UpdateMenuUI(flags);
        }

        /// <summary>
        /// Needs a selected tab, because page is dereferenced without a check. Node flags are
        /// applied first, and the tab-specific values below then override them.
        /// </summary>
        public void UpdateMenuUI()
        {
            var page = Tabs.SelectedTab;
            var flags = new WelnetixMenuItemFlags();

            if (Explorer.SelectedNode != null)
            {
                Explorer.SelectedNode.UpdateMenuFlags(flags);
            }

            // A query tab counts as opened and allows Save As and Export. Its modified state comes
            // from the query window, not from the node.
            if (page.OmniSearch != null)
            {
                flags.IsOpened = true;
                flags.IsModified = page.OmniSearch.IsModified;
                flags.AllowSaveAs = flags.AllowExport = true;
                if (Explorer.SelectedNode is WelnetixTreeNodeQuery)
                {
                    ((WelnetixTreeNodeQuery)Explorer.SelectedNode).UpdateUI();
                }
            }
            else
            {
                var file = page.Content as WelnetixPanelFile;
                if (file != null)
                {
                    file.UpdateMenuFlags(flags);
                }
                else
                {
                    // Tabs that are neither queries nor file panels, such as definitions or
                    // wizards, turn off every file-related flag.
                    flags.AllowSaveAs = flags.AllowExport = flags.IsOpened = flags.IsModified = false;
                }
            }
            flags.NoTools = true;

            _mainForm.UpdateMenuUI(flags);
        }

        /// <summary>
        /// Folds the state of every tab into flags; most paths only set flags to true. The loop
        /// stops as soon as both IsModified and IsOpened are set. For example, if the first tab is
        /// an opened, modified environment, it sets IsOpened, IsModified and AllowSaveAs, and no
        /// later tab is looked at.
        /// </summary>
        public void UpdateSaveCloseAllMenuFlags(WelnetixMenuItemFlags flags)
        {
            foreach (WelnetixTabPage page in Tabs.TabPages)
            {
                if (page.TreeNode != null)
                {
                    var envNode = page.TreeNode.EnvironmentNode;
                    if (envNode != null)
                    {
                        if (envNode.LanridorEnvironmentFile.IsOpened)
                        {
                            flags.IsOpened = true;
                        }
                        if (envNode.LanridorEnvironmentFile.IsModified)
                        {
                            flags.IsModified = flags.AllowSaveAs = true;
                        }
                    }
                }
                else if (page.OmniSearch != null)
                {
                    flags.IsOpened = true;
                    if (page.OmniSearch.IsModified)
                    {
                        flags.IsModified = true;
                    }
                    // A query tab with no tree node clears AllowSaveAs, even if an earlier
                    // environment tab had set it.
                    flags.AllowSaveAs = false;
                }
                
                if (flags.IsModified && flags.IsOpened)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Records the node on its page, so that OnTabSelected can select the node again when the
        /// tab is activated.
        /// </summary>
        public void SetTabContent(WelnetixTreeNode treeNode, UserControl content)
        {
            var tabPage = treeNode.GetTabPage();
            tabPage.TreeNode = treeNode;
            SetTabContent(tabPage, content);
        }

        /// <summary>
        /// Removes a node from the tree, from the controller lists and from its tab, then rewrites
        /// settings. When confirm is false the removal happens without a prompt.
        /// </summary>
        public void RemoveNode(WelnetixTreeNode treeNode, bool confirm)
        {
            var envNode = treeNode as WelnetixTreeNodeEnvironment;
            if (envNode != null)
            {
                // Only a modified environment goes through CloseFile first. If the user cancels
                // the save prompt there, nothing is removed.
                if (envNode.LanridorEnvironmentFile.IsModified)
                {
                    var ce = new CancelEventArgs(false);
                    CloseFile(treeNode, ce);
                    if (ce.Cancel)
                    {
                        return;
                    }
                }
            }

            if (!confirm ||
                WelnetixMessageBox.Confirm("Confirm Remove", string.Format("Do you want to remove {0} from the Explorer?", treeNode.Text)))
            {
                // Each node type is unhooked from the matching structure: environment files from
                // _lanridorEnvFiles, hosts from _lanridorHosts, and data files by closing their
                // environment.
                if (envNode != null)
                {
                    _lanridorEnvFiles.Remove(envNode.LanridorEnvironmentFile);
                }
                else
                {
                    var hostNode = treeNode as WelnetixTreeNodeHost;
                    if (hostNode != null)
                    {
                        _lanridorHosts.Remove(hostNode.LanridorHost);
                    }
                    else
                    {
                        var fileNode = treeNode as WelnetixTreeNodeFile;
                        if (fileNode != null)
                        {
                            fileNode.CloseEnvironment();
                        }
                    }
                }

                var tabPage = Tabs.FindTabPage(treeNode);
                if (tabPage != null)
                {
                    try
                    {
                        // The flag makes the tab-change events raised by Close return early
                        // instead of reselecting nodes that are being removed.
                        _inProgress = true;
                        tabPage.Close();
                    }
                    finally
                    {
                        _inProgress = false;
                    }
                }
                treeNode.Remove();
                // Called even when no tab was found, in which case tabPage is null.
                Tabs.SelectPreviousPage(tabPage);

                // Settings are rebuilt from the tree, so the removed node is gone from the saved
                // state.
                SaveSettings();
            }
        }

        public void RemoveSelectedTab()
        {
            if (Tabs.SelectedTab != null)
            {
                Tabs.SelectedTab.Close();
            }
        }

        /// <summary>
        /// node must lie under a host node, because HostNode is dereferenced. Any exception is
        /// shown, and the method returns false.
        /// </summary>
        public bool ConnectHost(WelnetixTreeNode node)
        {
            try
            {
                return node.HostNode.ConnectHost();                
            }
            catch (Exception e)
            {
                WelnetixMessageBox.Error(e);
            }
            return false;
        }

        /// <summary>
        /// Linear search that returns the first match on host and filename, or null. Duplicates
        /// beyond the first are never returned.
        /// </summary>
        public WelnetixEnvFile GetEnvironmentFileByName(WelnetixHost lanridorConnection, string filename)
        {
            WelnetixEnvFile lanridorEnvFile = null;
            foreach (var file in _lanridorEnvFiles)
            {
                if (file.IsSameFilename(lanridorConnection, filename))
                {
                    lanridorEnvFile = file;
                    break;
                }
            }
            return lanridorEnvFile;
        }

        /// <summary>
        /// Same search as by name, but it matches on host and file ID.
        /// </summary>
        public WelnetixEnvFile GetEnvironmentFile(WelnetixHost lanridorConnection, string fileID)
        {
            WelnetixEnvFile lanridorEnvFile = null;
            foreach (var file in _lanridorEnvFiles)
            {
                if (file.IsSameFileID(lanridorConnection, fileID))
                {
                    lanridorEnvFile = file;
                    break;
                }
            }
            return lanridorEnvFile;
        }

        /// <summary>
        /// Asks first, then deletes from the environment model, then from the tree. On any
        /// exception the error is shown and false is returned.
        /// </summary>
        public bool DeleteDatabase(WelnetixTreeNodeEnvironment envNode, LanridorDatabase db)
        {
            try
            {
                if (!WelnetixMessageBox.ConfirmDelete(db.Name))
                {
                    return false;
                }

                db.Environment.DeleteDatabase(db);
                envNode.DeleteDatabase(db);
            }
            catch (Exception e)
            {
                WelnetixMessageBox.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks a prompt by table state: a referenced table warns that its constraints go too, an
        /// unnamed table is treated as a new one being cancelled, and any other table gets the
        /// standard delete confirmation. Declining any prompt returns false with nothing changed.
        /// </summary>
        public bool DeleteTable(WelnetixTreeNode treeNode, LanridorTable lanridorTable)
        {
            try
            {
                if (lanridorTable.isReferenced)
                {
                    if (!WelnetixMessageBox.Confirm("Confirm Delete Table",
                        "Warning: All constraints that reference this table ({0}) will be deleted.\nDo you want to continue?", lanridorTable.Name))
                    {
                        return false;
                    }
                }
                else if (string.IsNullOrWhiteSpace(lanridorTable.Name))
                {
                    if (!WelnetixMessageBox.Confirm("Confirm Cancel", "Do you want to remove the new table?"))
                    {
                        return false;
                    }
                }
                else if (!WelnetixMessageBox.ConfirmDelete(lanridorTable.Name))
                {
                    return false;
                }

                // The model is changed before the tree, so a failure in the model leaves the tree
                // unchanged.
                lanridorTable.Database.DeleteTable(lanridorTable);
                treeNode.DeleteTableNode(lanridorTable);
            }
            catch (Exception e)
            {
                WelnetixMessageBox.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The database is created in the file content first, and the tree node is built from it.
        /// </summary>
        public LanridorDatabase AddNewDatabase(WelnetixTreeNodeEnvironment envNode)
        {
            var db = envNode.LanridorEnvironmentFile.Content.AddDatabase();
            var dbNode = envNode.AddDatabase(db);
            Explorer.RefreshIcon(dbNode);
            // Selection moves to the new node only when a database node is already selected.
            // Otherwise the current selection stays as it is.
            if (Explorer.SelectedNode is WelnetixTreeNodeDatabase)
            {
                Explorer.SelectedNode = dbNode;
            }
            return db;
        }

        public WelnetixTreeNodeTable AddTable(WelnetixTreeNode treeNode, LanridorDatabase lanridorDatabase)
        {
            var tableNode = treeNode.AddTableNode(lanridorDatabase.AddTable());
            // The new table node gets an asterisk appended to its text.
            tableNode.Text += "*";
            Explorer.RefreshIcon(tableNode);
            Explorer.SelectedNode = tableNode;
            return tableNode;
        }

        /// <summary>
        /// Ensures a host node and a data-file node exist for the file, binds it to the selected
        /// tab and selects it. With onlyIfExist, a file that is not yet in the tree returns null
        /// and nothing is added.
        /// </summary>
        public WelnetixTreeNodeFile AddFile(WelnetixEnvFile lanridorEnvironmentFile, bool onlyIfExist)
        {
            // Connection Node
            var connNode = AddHostNode(DatasourcesNode, lanridorEnvironmentFile.Host);

            // File Node
            var fileNode = connNode.FindFileNode(lanridorEnvironmentFile);
            if (fileNode == null)
            {
                if (onlyIfExist)
                {
                    return fileNode;
                }
                fileNode = connNode.AddFileNode(lanridorEnvironmentFile);
                SaveSettings();
            }
            else if (lanridorEnvironmentFile != fileNode.WelnetixEnvFile)
            {
                // A different object for the same file replaces the old one. The old content is
                // closed, and the node's previous tab is closed and unlinked.
                fileNode.WelnetixEnvFile.CloseContent();
                fileNode.ReplaceEnvironmentFile(lanridorEnvironmentFile);
                if (fileNode.TabPage != null)
                {
                    fileNode.TabPage.Close();
                    fileNode.TabPage = null;
                }
            }

            // Reset the Splitter Distance & Tab Page
            fileNode.PanelFile = Tabs.SelectedTab.Content as WelnetixPanelFile;
            // Requires a selected tab. A selected tab that is not a file panel gives a null
            // PanelFile.
            fileNode.AdjustSplitterDistance();

            // fileNode.TabPage gets reset after Tab Close() and SelectPreviousPage()
            if (fileNode.TabPage == null)
            {
                // Binds the node to the tab that is now selected, which is normally the one
                // holding this file's panel.
                fileNode.TabPage = Tabs.SelectedTab;
            }

            fileNode.RefreshNode();
            Explorer.RefreshIcon(fileNode);
            Explorer.SelectedNode = fileNode;
            return fileNode;
        }

        /// <summary>
        /// Finds the tab hosting omniSearch and files it under Saved Queries, below its environment
        /// file's host. Returns null when no tab holds that query window.
        /// </summary>
        public WelnetixTreeNodeQuery AddQueryNode(OmniSearch.Windows.OmniSearch omniSearch)
        {
            WelnetixTabPage tabPage = null;
            foreach (WelnetixTabPage page in Tabs.TabPages)
            {
                if (page.OmniSearch != null && page.OmniSearch == omniSearch)
                {
                    tabPage = page;
                    break;
                }
            }

            if (tabPage == null)
            {
                return null;
            }

            // Connection Node
            var connNode = AddHostNode(QueriesNode, tabPage.WelnetixEnvFile.Host);

            // Query Node
            var queryNode = connNode.FindQueryNode(omniSearch.FileName);
            // Query nodes are matched by file name, so saving the same file again reuses the
            // existing node.
            if (queryNode == null)
            {
                queryNode = connNode.AddQueryNode(omniSearch.FileName);
                SaveSettings();
            }

            // A tab that was bound to another query node releases that node's query, so two nodes
            // never claim one window.
            if (tabPage.TreeNode != null && tabPage.TreeNode != queryNode)
            {
                var q = tabPage.TreeNode as WelnetixTreeNodeQuery;
                if (q != null)
                {
                    q.ClearOmniSearch();
                }
            }            
            if (queryNode.TabPage != null && queryNode.TabPage != tabPage)
            {
                // The old tab's query is closed first, without a prompt; that selects the old tab, so
                // the new one is selected again before the old tab itself is closed.
                queryNode.CloseQuery(null, true, false);
                Tabs.SelectedTab = tabPage;
                queryNode.TabPage.Close();
            }
            // Links in both directions: the tab knows its node, and the node knows its query
            // window and tab.
            tabPage.TreeNode = queryNode;
            queryNode.OmniSearch = omniSearch;
            queryNode.TabPage = tabPage;
            queryNode.UpdateUI();

            Explorer.SelectedNode = queryNode;
            return queryNode;
        }

        public void SetAdvancedMode(bool advanced)
        {
            // Requires a selected node. Nodes outside an environment are ignored.
            var envNode = Explorer.SelectedNode.EnvironmentNode;
            if (envNode != null)
            {
                envNode.SetAdvancedMode(advanced, Explorer.SelectedNode);
            }
        }

        #region Environment / Query File Methods

        /// <summary>
        /// Opens a wizard tab for a new environment. It falls back to _lanridorHosts[0], which is the
        /// first host registered at startup, when no node with a host is selected or the selected
        /// node's host is not connected.
        /// </summary>
        public void CreateNewEnvironmentFile()
        {
            // Falls back to the first registered host when the current selection gives no
            // connected host.
            var lanridorHost = GetCurrentLanridorHost();

            // The last argument is true, as LoadSettings uses for environment entries;
            // OpenDataFile and data-file entries use false.
            var lanridorEnvFile = new WelnetixEnvFile(lanridorHost, null, null, true);
            lanridorEnvFile.InitializeContent();

            var panel = new WelnetixPanelWizard(this);
            panel.InitializePanel(_lanridorHosts, lanridorEnvFile);
            panel.UpdatePanel();

            var tabPage = new WelnetixTabPage();
            tabPage.Text = "<New Environment>";
            tabPage.ToolTipText = tabPage.Text;
            tabPage.SetIcon("envicon", Properties.Resources.envicon);
            // Layout is suspended around both the tab insertion and the scroll refresh. The
            // suspends nested inside SetTabContent are balanced before this ResumeLayout.
            Tabs.SuspendLayout();
            SetTabContent(tabPage, panel);
            panel.RefreshScroll();
            Tabs.ResumeLayout();
        }

        /// <summary>
        /// The chosen environment opens a select-from-table query with no table name preset.
        /// Cancelling the dialog does nothing.
        /// </summary>
        public void CreateNewQueryFile()
        {
            using (var dialog = new WelnetixDialogOpen(this))
            {
                dialog.InitializeDialog(_lanridorHosts, GetCurrentLanridorHost());
                dialog.Text = "Select Welnetix Environment File to use";
                if (dialog.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                {
                    CreateNewQueryFile(dialog.LanridorEnvironmentFile, OmniSearch.Windows.QueryType.SelectFromTable, null);
                }
            }
        }

        public void CreateNewQueryFile(WelnetixEnvFile envFile, OmniSearch.Windows.QueryType queryType, string tableName)
        {            
            var omniSearch = new OmniSearch.Windows.OmniSearch();
            // The port is looked up from the host name. When the file fails to open, the window is
            // disposed and _queryCount is not advanced.
            if (omniSearch.OpenQueryFile(envFile.FileName, envFile.Host.Name, WelnetixEnvFile.GetPort(envFile.Host.Name).ToString(), queryType, tableName, _queryCount))
            {
                CreateOmniSearchTabPage(envFile, omniSearch);
                // With _queryCount at 3, this window was opened as number 3 and the next one gets
                // 4.
                _queryCount++;
                UpdateMenuUI();
            }
            else
            {
                omniSearch.Dispose();
                omniSearch = null;
            }
        }

        /// <summary>
        /// Unlike CreateNewQueryFile, no success result is checked, so a tab is always created and
        /// the counter always advances.
        /// </summary>
        public void OpenSqlWindow(WelnetixEnvFile envFile, string initialSql)
        {
            var omniSearch = new OmniSearch.Windows.OmniSearch();
            omniSearch.OpenSqlWindow(envFile.FileName, envFile.Host.Name, WelnetixEnvFile.GetPort(envFile.Host.Name).ToString(), _queryCount, initialSql);
            CreateOmniSearchTabPage(envFile, omniSearch);
            _queryCount++;
            UpdateMenuUI();
        }

        /// <summary>
        /// Handles every task a query window raises. The directory tasks pass values through
        /// args.Buffer, which is read for Save and written for Get. Tasks not listed here are
        /// ignored.
        /// </summary>
        public void OnTaskRunning(WelnetixEnvFile envFile, object sender, OmniSearch.Windows.OmniSearch.TaskEventArgs args)
        {
            switch (args.Task)
            {
                case OmniSearch.Windows.OmniSearch.Task.Save:
                    var omniSearch = sender as OmniSearch.Windows.OmniSearch;
                    if (omniSearch != null)
                    {
                        // A saved query is added to, or updated in, the Saved Queries tree.
                        AddQueryNode(omniSearch);
                    }
                    break;
                case OmniSearch.Windows.OmniSearch.Task.Running:
                    if (envFile != null)
                    {
                        // args.Flag true marks the file as running a query, and false resets it to
                        // not running.
                        envFile.Status = args.Flag ? WelnetixEnvFile.STATUS.RUNNING_OMNISEARCH : WelnetixEnvFile.STATUS.NOT_RUNNING;
                    }
                    break;
                case OmniSearch.Windows.OmniSearch.Task.Synchronized:
                    if (envFile != null)
                    {
                        envFile.Status = args.Flag ? WelnetixEnvFile.STATUS.SYNCHRONIZED : WelnetixEnvFile.STATUS.NOT_RUNNING;
                    }
                    break;
                case OmniSearch.Windows.OmniSearch.Task.GetDefaultQueryDirectory:
                    args.Buffer = Settings.GetQueryDirectory();
                    break;
                case OmniSearch.Windows.OmniSearch.Task.SaveDefaultQueryDirectory:
                    Settings.SetQueryDirectory(args.Buffer);
                    break;
                case OmniSearch.Windows.OmniSearch.Task.GetDefaultExportDirectory:
                    args.Buffer = Settings.GetExportDirectory();
                    break;
                case OmniSearch.Windows.OmniSearch.Task.SaveDefaultExportDirectory:
                    Settings.SetExportDirectory(args.Buffer);
                    break;
            }
        }

        /// <summary>
        /// Shows tb in a new schema tab and gives it focus. The returned page lets the caller
        /// update or close it later.
        /// </summary>
        public WelnetixTabPage ShowDefinition(Control tb, string title)
        {
            Tabs.SuspendLayout();
            var tabPage = new WelnetixTabPage();
            tabPage.Text = title;
            tabPage.ToolTipText = title;
            tabPage.SetIcon("schema", Properties.Resources.schema);
            SetTabContent(tabPage, tb);
            Tabs.ResumeLayout();
            UpdateMenuUI();
            tb.Focus();
            return tabPage;
        }
        #endregion

        #region Open / Connect / Close Methods

        /// <summary>
        /// Opens an empty data-file panel in a new tab, on the current or fallback host. It is
        /// added to the tree only later, through AddFile.
        /// </summary>
        public void OpenDataFile()
        {
            var envFile = new WelnetixEnvFile(GetCurrentLanridorHost(), null, null, false);
            envFile.InitializeContent();

            var panel = new WelnetixPanelFile(this);
            panel.InitializePanel(envFile);
            panel.UpdatePanel(null);

            var tabPage = new WelnetixTabPage();
            tabPage.Text = "<Open Data File>";
            tabPage.ToolTipText = tabPage.Text;
            tabPage.SetIcon("envicon", Properties.Resources.envicon);
            Tabs.SuspendLayout();
            SetTabContent(tabPage, panel);
            panel.RefreshScroll();
            UpdateMenuUI();
            Tabs.ResumeLayout();
        }

        /// <summary>
        /// Cancelling the dialog leaves the tree unchanged. OK adds or refreshes the environment
        /// node.
        /// </summary>
        public void OpenEnvironmentFile()
        {
            using (var dialog = new WelnetixDialogOpen(this))
            {
                dialog.InitializeDialog(_lanridorHosts, GetCurrentLanridorHost());
                if (dialog.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                {
                    AddEnvironmentNode(dialog.LanridorEnvironmentFile);
                }
            }
        }

        public void OpenQueryFile()
        {
            // A null result means no file was chosen.
            var filename = OmniSearch.Windows.OmniSearch.PromptQueryFile(Form.ActiveForm, Settings.GetQueryDirectory());
            if (filename == null)
            {
                return;
            }

            var fi = new FileInfo(filename);
            // The folder of the chosen file becomes the default for the next prompt.
            Settings.SetQueryDirectory(fi.DirectoryName);

            var omniSearch = new OmniSearch.Windows.OmniSearch();
            omniSearch.OpenQuery(filename, true);

            // A loaded query file is always tied to the first registered host and uses the query
            // filename as the file's location.
            var lanridorEnvFile = new WelnetixEnvFile(_lanridorHosts[0], filename, null, false);
            CreateOmniSearchTabPage(lanridorEnvFile, omniSearch);
            // Runs after the tab exists, because AddQueryNode finds the query by searching the
            // open tabs.
            AddQueryNode(omniSearch);
        }

        /// <summary>
        /// Requires a selected node. The selected node's host, if any, is passed so the dialog can
        /// offer it as the current choice.
        /// </summary>
        public void ConnectNewHost()
        {
            using (var dialog = new WelnetixDialogConnect(this))
            {
                var hostNode = Explorer.SelectedNode.HostNode;
                WelnetixHost selectedHost = null;
                if (hostNode != null)
                {
                    selectedHost = hostNode.LanridorHost;
                }

                dialog.InitializeDialog(_lanridorHosts, selectedHost);
                if (dialog.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                {
                    // The host node is created or reused under Datasources and then selected.
                    Explorer.SelectedNode = AddHostNode(DatasourcesNode, dialog.LanridorConnection);
                }
            }
        }

        public void DisconnectHost()
        {
            if (Explorer.SelectedNode == null)
            {
                return;
            }

            // Any node under a host works; the host itself is what gets disconnected.
            var hostNode = Explorer.SelectedNode.HostNode;
            if (hostNode == null)
            {
                return;
            }

            if (!WelnetixMessageBox.Confirm("Disconnect", "Do you want to disconnect from {0}?\nThis action will close all opened environment files.", hostNode.Text))
            {
                return;
            }

            try
            {
                var ce = new CancelEventArgs();
                // Only this host's files are offered for save and close. A cancel, or a file that
                // cannot be closed, keeps the host connected.
                CloseAllFiles(ce, hostNode.LanridorHost);
                if (!ce.Cancel)
                {
                    hostNode.DisconnectHost();
                    // Reselecting the now disconnected host shows the connect panel in its tab.
                    OnNodeSelected(hostNode);
                }
            }
            catch (Exception e)
            {
                WelnetixMessageBox.Error(e);
            }
        }

        /// <summary>
        /// The target is the selected node when no tab is open, the tab's node when it has one, and
        /// otherwise an untied query window, whose tab closes only if its query closes.
        /// </summary>
        public void CloseFile()
        {
            if (Tabs.SelectedTab == null)
            {
                CloseFile(Explorer.SelectedNode, null);
            }
            else if (Tabs.SelectedTab.TreeNode != null)
            {
                CloseFile(Tabs.SelectedTab.TreeNode, null);
            }
            else if (Tabs.SelectedTab.OmniSearch != null)
            {
                var e = new CancelEventArgs();
                CloseOmniSearch(Tabs.SelectedTab.OmniSearch, e);
                if (!e.Cancel)
                {
                    Tabs.SelectedTab.Close();
                }
            }
        }

        /// <summary>
        /// Works out the file behind the node: an environment, a data file, or the file of a query
        /// node's tab. It checks whether the file may close, offers to save if it is modified, then
        /// closes it. e may be null, and then a cancel just returns.
        /// </summary>
        public void CloseFile(WelnetixTreeNode treeNode, CancelEventArgs e)
        {
            WelnetixTreeNodeQuery queryNode = null;
            WelnetixTreeNodeFile fileNode = null;
            var envNode = treeNode.EnvironmentNode;
            if (envNode == null)
            {
                fileNode = treeNode.FileNode;
                if (fileNode == null)
                {
                    queryNode = treeNode.QueryNode;
                }
            }
            var lanridorEnvFile = envNode != null ? envNode.LanridorEnvironmentFile :
                (fileNode != null ? fileNode.WelnetixEnvFile : (queryNode != null ? queryNode.TabPage.WelnetixEnvFile : null));
            if (lanridorEnvFile != null)
            {
                // A non-empty message means the file cannot be closed now. The message is shown
                // and the close is cancelled.
                var cannotClose = lanridorEnvFile.CanClose;
                if (!string.IsNullOrWhiteSpace(cannotClose))
                {
                    WelnetixMessageBox.Info(cannotClose);
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                    return;
                }

                if (lanridorEnvFile.IsModified)
                {
                    using (var dialog = new WelnetixDialogClose(e))
                    {
                        dialog.AddList(lanridorEnvFile.ConnectionString);
                        switch (dialog.ShowDialog(Form.ActiveForm))
                        {
                            // Cancel keeps the file open. Any other result than Cancel or Yes
                            // skips saving and falls through to the close below.
                            case DialogResult.Cancel:
                                if (e != null)
                                {
                                    e.Cancel = true;
                                }
                                return;

                            case DialogResult.Yes:
                                if (envNode != null)
                                {
                                    envNode.SaveEnvironment(null);
                                }
                                else if (fileNode != null)
                                {
                                    fileNode.SaveEnvironment(null);
                                }
                                // If the file is still modified after saving, the save did not
                                // complete, so the close is cancelled.
                                if (lanridorEnvFile.IsModified)
                                {
                                    if (e != null)
                                    {
                                        e.Cancel = true;
                                    }
                                    return;
                                }
                                break;
                        }
                    }                
                }
            }

            if (envNode != null)
            {
                envNode.CloseEnvironment();
            }
            else if (fileNode != null)
            {
                fileNode.CloseEnvironment();
            }
            else if (queryNode != null)
            {
                // For query nodes the close goes through the node, which passes e along.
                queryNode.CloseQuery(e, false, true);
            }
        }

        /// <summary>
        /// ce must be non-null, because its Cancel is read. The window is disposed only if it
        /// agreed to close.
        /// </summary>
        public void CloseOmniSearch(OmniSearch.Windows.OmniSearch os, CancelEventArgs ce)
        {
            os.CloseQuery(ce);
            if (!ce.Cancel)
            {
                os.Dispose();
            }
        }

        /// <summary>
        /// Runs three passes over the tabs. The first checks every tab can close and closes tabs
        /// with no file. The second asks once whether to save all modified files. The third closes
        /// files and queries. A given host limits which tabs take part, and e reports a cancel to
        /// the caller.
        /// </summary>
        public void CloseAllFiles(CancelEventArgs e = null, WelnetixHost lanridorHost = null)
        {
            var pages = new List<WelnetixTabPage>();
            // Pass one looks at every tab.
            GetAllPages(pages, lanridorHost, true, false);

            // Close WelnetixPanelFile and WelnetixPanelWizard
            foreach (var page in pages)
            {
                // pageContent is either an WelnetixEnvFile, an OmniSearch, or null when the page is
                // not tied to a file.
                object pageContent = GetPageContent(page);

                WelnetixEnvFile lanridorEnvFile = pageContent as WelnetixEnvFile;
                // A query tab with no tree node supplies the file kept on the tab itself.
                if (lanridorEnvFile == null && page.OmniSearch != null)
                {
                    lanridorEnvFile = page.WelnetixEnvFile;
                }
                if (lanridorEnvFile != null)
                {
                    var cannotClose = lanridorEnvFile.CanClose;
                    // A file that may close is left for the later passes. The first one that may
                    // not close aborts the whole operation.
                    if (string.IsNullOrWhiteSpace(cannotClose))
                    {
                        continue;
                    }
                    WelnetixMessageBox.Info(cannotClose);
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                    return;
                }

                if (pageContent == null)
                {
                    // Tabs with no file or query, such as wizards and definitions, are closed here
                    // and may cancel on their own.
                    page.CloseContent(e);
                    if (e != null && e.Cancel)
                    {
                        return;
                    }
                }
            }

            pages.Clear();
            // Pass two takes only tabs with modified content.
            GetAllPages(pages, lanridorHost, false, true);

            // Save changes to any of the environment files
            bool dontSave = false;
            using (var dialog = new WelnetixDialogClose(e))
            {
                foreach (var page in pages)
                {
                    var pageContent = GetPageContent(page);
                    if (pageContent is OmniSearch.Windows.OmniSearch)
                    {
                        dialog.AddList(page.OmniSearch.Text);
                    }
                    else
                    {
                        dialog.AddList(((WelnetixEnvFile)pageContent).ConnectionString);
                    }
                }
                // With nothing modified no dialog is shown, and dontSave stays false.
                if (dialog.List.Count > 0)
                {
                    switch (dialog.ShowDialog(Form.ActiveForm))
                    {
                        case DialogResult.Yes:
                            // Saves every listed page. Pass three then checks IsModified, so a
                            // save that failed still blocks its close.
                            SaveAllFiles(pages);
                            break;

                        case DialogResult.No:
                            dontSave = true;
                            break;

                        case DialogResult.Cancel:
                            dialog.Dispose();
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return;
                    }
                }
            }

            // Can we close ALL of the Open Files?
            pages.Clear();
            // Pass three covers every tab that has a file or query behind it.
            GetAllPages(pages, lanridorHost, false, false);
            bool ok = true;
            foreach (var page in pages)
            {
                var pageContent = GetPageContent(page);
                if (pageContent is OmniSearch.Windows.OmniSearch && page.TreeNode == null)
                {
                    // An untied query is closed when it is unchanged or the user chose not to
                    // save. One still modified sets ok to false.
                    if (dontSave || !page.OmniSearch.IsModified)
                    {
                        DisposeOmniSearch(page, page.OmniSearch);
                    }
                    else
                    {
                        ok = false;
                    }
                }
                else
                {
                    var queryNode = page.TreeNode.QueryNode;
                    if (queryNode != null)
                    {
                        // Query nodes close without a prompt here, since the save decision was
                        // already made in pass two.
                        queryNode.CloseQuery(e, true, false);
                        if (e != null && e.Cancel)
                        {
                            ok = false;
                        }
                    }
                    else
                    {
                        var lanridorEnvFile = (WelnetixEnvFile)pageContent;
                        // An environment or data file that is still modified, when the user did
                        // not choose No, stays open and marks the result as not ok.
                        if (lanridorEnvFile.IsModified && !dontSave)
                        {
                            ok = false;
                        }
                        else 
                        {
                            var envNode = page.TreeNode.EnvironmentNode;
                            if (envNode != null)
                            {
                                if (lanridorEnvFile.IsNewFile)
                                {
                                    // An environment that was never saved to disk is removed from
                                    // the tree before it is closed.
                                    envNode.Remove();
                                }
                                envNode.CloseEnvironment();
                            }
                            else
                            {
                                var fileNode = page.TreeNode.FileNode;
                                if (fileNode != null)
                                {
                                    fileNode.CloseEnvironment();
                                }
                            }
                        }
                    }
                }
            }
            if (e != null)
            {
                // Overwrites any earlier cancel value, so the caller sees cancel exactly when some
                // file was left open.
                e.Cancel = !ok;
            }
        }

        /// <summary>
        /// Every child of each root node is cast to a host node and disconnected.
        /// </summary>
        public void DisconnectHosts()
        {
            foreach (var mainNode in MainNodes)
            {
                foreach (var hostNode in mainNode.Nodes)
                {
                    ((WelnetixTreeNodeHost)hostNode).LanridorHost.PerformDisconnect();
                }
            }
        }
        #endregion

        #region Save File / New File Methods

        /// <summary>
        /// Closes the selected tab, normally the wizard that produced envFile, and then adds or
        /// updates its node under Datasources.
        /// </summary>
        public void SaveFileNew(WelnetixEnvFile envFile)
        {
            RemoveSelectedTab();
            AddEnvironmentNode(envFile);
        }

        /// <summary>
        /// Picks the target as CloseFile does. The last case, a tab with no node or query, is saved
        /// only if it holds a file panel.
        /// </summary>
        public void SaveFile(bool saveAs = false)
        {
            if (Tabs.SelectedTab == null)
            {
                SaveFile(Explorer.SelectedNode, saveAs);
            }
            else if (Tabs.SelectedTab.TreeNode != null)
            {
                SaveFile(Tabs.SelectedTab.TreeNode, saveAs);
            }
            else if (Tabs.SelectedTab.OmniSearch != null)
            {
                Tabs.SelectedTab.OmniSearch.SaveQuery(saveAs);
            }
            else
            {
                SaveFile(Tabs.SelectedTab, saveAs);
            }
        }

        public void SaveFile(WelnetixTreeNode treeNode, bool saveAs = false)
        {
            // Ends any label edit still in progress before saving.
            treeNode.EndEdit();
            var envNode = treeNode.EnvironmentNode;
            if (envNode == null)
            {
                var fileNode = treeNode.FileNode;
                if (fileNode != null)
                {
                    // Data files are saved through their panel, and saveAs is not passed on.
                    fileNode.PanelFile.SaveFile(true);
                    return;
                }
                var queryNode = treeNode.QueryNode;
                if (queryNode != null)
                {
                    queryNode.SaveQuery(saveAs);
                    return;
                }
                // Reached only for a node that is under no environment, data file or query.
                WelnetixMessageBox.Error("Internal error (unknown node)");
                return;
            }

            if (!saveAs)
            {
                var status = new OmniSearch.Windows.OmniSearchStatus();
                // Runs the save synchronously with a status object. An exception is collected
                // there and shown afterwards instead of being thrown.
                status.ExecuteSync(() => envNode.SaveEnvironment(status));
                if (status.Exception != null)
                {
                    WelnetixMessageBox.Error(status.Exception);
                }
                // Reselecting refreshes the node's content and menu after the save.
                OnNodeSelected(Explorer.SelectedNode);
                return;
            }

            using (var dialog = new WelnetixDialogSave(this))
            {
                dialog.InitializeDialog(_lanridorHosts, envNode.LanridorEnvironmentFile);
                if (dialog.ShowDialog(Form.ActiveForm) != DialogResult.OK)
                {
                    return;
                }
                // Choosing the same file object means there is nothing to move.
                if (dialog.LanridorEnvironmentFile == envNode.LanridorEnvironmentFile)
                {
                    return;
                }

                var hostNode = treeNode.HostNode;
                // On the same host the current node takes over the target: any other node already
                // showing that file is removed, the file is copied, and it is marked unmodified.
                if (envNode.LanridorEnvironmentFile.Host.IsSameHost(dialog.LanridorEnvironmentFile.Host))
                {
                    var refreshNode = hostNode.FindEnvironmentNode(dialog.LanridorEnvironmentFile);
                    if (refreshNode != null)
                    {
                        hostNode.Nodes.Remove(refreshNode);
                        _lanridorEnvFiles.Remove(refreshNode.LanridorEnvironmentFile);
                    }

                    envNode.LanridorEnvironmentFile.CopyFile(dialog.LanridorEnvironmentFile);
                    envNode.LanridorEnvironmentFile.SetModifiedFlag(false);
                    envNode.RefreshNode();
                }
                else
                {
                    // On a different host the node is removed and a new one is added under the
                    // target host through AddEnvironmentNode.
                    hostNode.Nodes.Remove(envNode);
                    _lanridorEnvFiles.Remove(envNode.LanridorEnvironmentFile);
                    AddEnvironmentNode(dialog.LanridorEnvironmentFile);
                }
            }
        }
        #endregion

        #region Export / Expand / Collapse / ExecuteUpdate Methods

        /// <summary>
        /// The selected node's host is used only when it exists and is connected.
        /// </summary>
        private WelnetixHost GetCurrentLanridorHost()
        {
            WelnetixHost lanridorHost = null;
            if (Explorer.SelectedNode != null)
            {
                var lanridorHostNode = Explorer.SelectedNode.HostNode;
                if (lanridorHostNode != null && 
                    lanridorHostNode.LanridorHost != null)
                {
                    if (lanridorHostNode.LanridorHost.IsConnected)
                    {
                        lanridorHost = lanridorHostNode.LanridorHost;
                    }
                }
            }
            // Falls back to the first registered host when nothing is selected or the selected
            // host is not connected. This needs _lanridorHosts to be non-empty.
            return lanridorHost ?? _lanridorHosts[0];
        }

        /// <summary>
        /// Only file panels are saved. Other tab contents are left alone.
        /// </summary>
        private void SaveFile(WelnetixTabPage page, bool saveAs)
        {
            var panel = page.Content as WelnetixPanelFile;
            if (panel != null)
            {
                panel.SaveFile(true);
            }
        }

        /// <summary>
        /// Saves every modified tab, without asking. When a host is given, tabs with no tree node
        /// are left out.
        /// </summary>
        public void SaveAllFiles(WelnetixHost lanridorHost = null)
        {
            var pages = new List<WelnetixTabPage>();
            GetAllPages(pages, lanridorHost, false, true);
            SaveAllFiles(pages);
        }

        /// <summary>
        /// Requires a selected tab. Tabs that are not queries are ignored.
        /// </summary>
        public void ExportQuery()
        {
            if (Tabs.SelectedTab.OmniSearch != null)
            {
                Tabs.SelectedTab.OmniSearch.ExportQuery();
            }
        }

        /// <summary>
        /// Requires a selected node. The menu is refreshed afterwards because expand state changes
        /// which commands apply.
        /// </summary>
        public void ExpandNode(bool all)
        {
            if (all)
            {
                Explorer.SelectedNode.ExpandAll();
            }
            else
            {
                Explorer.SelectedNode.Expand();
            }
            UpdateMenuUI(Explorer.SelectedNode);
        }

        public void CollapseNode(bool all)
        {
            if (all)
            {
                // TreeNode.Collapse(false) also collapses every descendant, while Collapse(true)
                // collapses only this node.
                Explorer.SelectedNode.Collapse(false);
            }
            else
            {
                Explorer.SelectedNode.Collapse(true);
            }
            UpdateMenuUI(Explorer.SelectedNode);
        }

        public void ExecuteToolUpdate(string task)
        {
            var tableNode = Explorer.SelectedNode as WelnetixTreeNodeTable;
            if (tableNode != null)
            {
                // For a table node, the table is recorded on its environment file before the node
                // runs the task, so the task acts on that table.
                tableNode.LanridorEnvironmentFile.UpdateTable = tableNode.LanridorTable;
            }
            Explorer.SelectedNode.ExecuteToolUpdate(task);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// The handlers keep envFile and tabPage, so tasks update that file's status and UI changes
        /// retitle that tab. The page also stores the query and the file for the close and save
        /// paths.
        /// </summary>
        public void SetupOmniSearch(WelnetixEnvFile envFile, WelnetixTabPage tabPage, OmniSearch.Windows.OmniSearch omniSearch)
        {
            omniSearch.TaskRunning += (s, a) => OnTaskRunning(envFile, s, a);
            omniSearch.UpdateUI += (s, a) =>
            {
                tabPage.Text = omniSearch.Text;
                UpdateMenuUI();
            };
            tabPage.OmniSearch = omniSearch;
            tabPage.WelnetixEnvFile = envFile;
        }

        /// <summary>
        /// Builds the two root nodes in a fixed order, because DatasourcesNode and QueriesNode read
        /// Nodes[0] and Nodes[1]. localHost is added first so _lanridorHosts[0] is always it. A settings
        /// entry with the same name reuses that object once; localHost is then nulled so later
        /// entries get new host objects. Entries with a blank location are skipped.
        /// </summary>
        private void LoadSettings(WelnetixHost localHost)
        {
            // Setup the main nodes.
            var connections = new WelnetixTreeNodeMain(this, localHost, "Datasources", false);
            // The order of these two Add calls fixes the indexes used by DatasourcesNode and
            // QueriesNode.
            Explorer.Nodes.Add(connections);
            var queries = new WelnetixTreeNodeMain(this, localHost, "Saved Queries", true);
            Explorer.Nodes.Add(queries);

            _lanridorHosts.Add(localHost);

            // List environment files.
            foreach (var host in Settings.Hosts)
            {
                WelnetixHost lanridorHost;
                // With localHost named L and saved hosts [L, X], the L entry reuses localHost and
                // X gets a new host, giving _lanridorHosts [L, X]. A second L entry would get a
                // new object of its own.
                if (localHost != null && localHost.Name == host.Name)
                {
                    lanridorHost = localHost;
                    localHost = null;
                }
                else
                {
                    lanridorHost = new WelnetixHost(host.Name);
                    _lanridorHosts.Add(lanridorHost);
                }

                foreach (var file in host.Files)
                {
                    if (!string.IsNullOrWhiteSpace(file.Location))
                    {
                        // Entries from Files use false and entries from Environments use true;
                        // both go under Datasources.
                        var lanridorEnvFile = new WelnetixEnvFile(lanridorHost, file.Location, file.Name, false);
                        _lanridorEnvFiles.Add(lanridorEnvFile);
                        connections.AddDatasource(lanridorHost, lanridorEnvFile);
                    }
                }

                foreach (var environment in host.Environments)
                {
                    if (!string.IsNullOrWhiteSpace(environment.Location))
                    {
                        var lanridorEnvFile = new WelnetixEnvFile(lanridorHost, environment.Location, environment.Name, true);
                        _lanridorEnvFiles.Add(lanridorEnvFile);
                        connections.AddDatasource(lanridorHost, lanridorEnvFile);
                    }
                }

                foreach (var query in host.Queries)
                {
                    if (!string.IsNullOrWhiteSpace(query.Location))
                    {
                        // Queries are listed by location under Saved Queries.
                        queries.AddQuery(lanridorHost, query.Location);
                    }
                }
            }

            // Both roots start fully expanded so that all loaded entries show.
            connections.ExpandAll();
            queries.ExpandAll();

            Explorer.RefreshIcon(connections);
            Explorer.RefreshIcon(queries);
        }

        private void SaveSettings()
        {
            // The saved list is rebuilt entirely from the tree, so anything not in the tree is
            // dropped.
            Settings.Hosts.Clear();

            // List environment files.
            foreach (var mainNode in MainNodes)
            {
                // Every child of a root is taken as a host node; each one becomes a settings host
                // under its node text.
                foreach (WelnetixTreeNodeHost hostNode in mainNode.Nodes)
                {
                    var host = Settings.AddHost(hostNode.Text);
                    foreach (WelnetixTreeNode node in hostNode.Nodes)
                    {
                        var envNode = node as WelnetixTreeNodeEnvironment;
                        if (envNode != null)
                        {
                            // Environments never saved to disk have no location, so they are not
                            // written.
                            if (!envNode.LanridorEnvironmentFile.IsNewFile)
                            {
                                Settings.AddEnvironmentFile(host, envNode.LanridorEnvironmentFile);
                            }
                        }
                        else
                        {
                            var fileNode = node as WelnetixTreeNodeFile;
                            if (fileNode != null)
                            {
                                Settings.AddEnvironmentFile(host, fileNode.WelnetixEnvFile);
                            }
                            else
                            {
                                var queryNode = node as WelnetixTreeNodeQuery;
                                if (queryNode != null)
                                {
                                    Settings.AddQuery(host, queryNode.FileName);
                                }
                            }
                        }
                    }
                }
            }

            // Writes the settings after every rebuild, together with any form state stored
            // earlier.
            Settings.Write();
        }

        /// <summary>
        /// GetHostNode with false only looks the host up; with true it creates the node. Only a
        /// newly created node adds the host to _lanridorHosts and rewrites settings.
        /// </summary>
        private WelnetixTreeNodeHost AddHostNode(WelnetixTreeNodeMain mainNode, WelnetixHost lanridorHost)
        {
            var connNode = mainNode.GetHostNode(lanridorHost, false);
            if (connNode == null)
            {
                connNode = mainNode.GetHostNode(lanridorHost, true);
                _lanridorHosts.Add(lanridorHost);
                SaveSettings();
            }
            else
            {
                connNode.UpdateNodeIcon();
            }
            return connNode;
        }

        private void AddEnvironmentNode(WelnetixEnvFile lanridorEnvironmentFile, WelnetixTabPage tabPage = null)
        {
            WelnetixTreeNodeEnvironment envNode = null;

            // Connection Node
            var connNode = AddHostNode(DatasourcesNode, lanridorEnvironmentFile.Host);

            // Looks up an existing node for the same file, so reopening a file reuses its node.
            envNode = connNode.FindEnvironmentNode(lanridorEnvironmentFile);

            if (envNode == null)
            {
                envNode = connNode.AddEnvironmentNode(lanridorEnvironmentFile);
                _lanridorEnvFiles.Add(lanridorEnvironmentFile);
                SaveSettings();
            }
            else if (lanridorEnvironmentFile != envNode.LanridorEnvironmentFile)
            {
                // The file was saved off with a different directory name or it was closed and they chose to save it.
                envNode.LanridorEnvironmentFile.CloseContent();
                // The node keeps its place in the tree but now points to the new file object,
                // after the old one's content was closed.
                envNode.LanridorEnvironmentFile = lanridorEnvironmentFile;
            }

            if (tabPage != null)
            {
                // With a tab given, the node adopts that tab and its wizard panel.
                envNode.TabPage = tabPage;
                envNode.PanelWizard = tabPage.Content as WelnetixPanelWizard;
            }

            Explorer.RefreshIcon(envNode);
            Explorer.SelectedNode = envNode;
        }

        /// <summary>
        /// Add/Replace a Tab Page and set its content
        /// </summary>
        /// <param name="tabPage">Tab page to add or replace</param>
        /// <param name="content">Tab Page Content object - as a Control</param>
        private void SetTabContent(WelnetixTabPage tabPage, Control content)
        {
            Tabs.SuspendLayout();
            tabPage.SuspendLayout();
            content.SuspendLayout();

            tabPage.Content = content;

            // Content already hosted by the page is kept. Otherwise all other controls are removed
            // and the content fills the page.
            if (!tabPage.Controls.Contains(content))
            {
                tabPage.Controls.Clear();
                content.Dock = DockStyle.Fill;
                tabPage.Controls.Add(content);
            }

            if (!Tabs.TabPages.Contains(tabPage))
            {
                // An InitialIndex of -1 appends the page. Any other value inserts it at that
                // position.
                if (tabPage.InitialIndex == -1)
                {
                    Tabs.TabPages.Add(tabPage);
                }
                else
                {
                    Tabs.TabPages.Insert(tabPage.InitialIndex, tabPage);
                }
            }

            content.ResumeLayout();
            tabPage.ResumeLayout();
            Tabs.ResumeLayout();
            // Selecting after layout resumes means the tab selection handlers see a fully built
            // page.
            Tabs.SelectedTab = tabPage;
        }

        private void CreateOmniSearchTabPage(WelnetixEnvFile envFile, OmniSearch.Windows.OmniSearch omniSearch)
        {
            Tabs.SuspendLayout();
            var tabPage = new WelnetixTabPage();
            tabPage.Text = omniSearch.Text;
            tabPage.ToolTipText = omniSearch.ConnectionString;
            tabPage.SetIcon("queryicon", Properties.Resources.queryicon);
            // The query is attached before the page is added and selected, so tab handlers already
            // see page.OmniSearch.
            SetupOmniSearch(envFile, tabPage, omniSearch);
            SetTabContent(tabPage, omniSearch);
            Tabs.ResumeLayout();
            UpdateMenuUI();
            omniSearch.Focus();
        }

        /// <summary>
        /// Closes the query with the extra true argument, and if it agrees, closes its tab and
        /// disposes the window.
        /// </summary>
        private void DisposeOmniSearch(WelnetixTabPage tabPage, OmniSearch.Windows.OmniSearch os)
        {
            var ce = new CancelEventArgs();
            os.CloseQuery(ce, true);
            if (!ce.Cancel)
            {
                try
                {
                    // The tab page gets closed.
                    _inProgress = true;
                    tabPage.Close();
                }
                finally
                {
                    _inProgress = false;
                }
                os.Dispose();
            }
        }

        /// <summary>
        /// Maps a page to what it holds. A page with no tree node gives its query or null.
        /// Environment and data-file nodes give their WelnetixEnvFile. Query nodes give their
        /// OmniSearch.
        /// </summary>
        private object GetPageContent(WelnetixTabPage page)
        {
            if (page.TreeNode == null)
            {
                return page.OmniSearch;
            }
            else
            {
                WelnetixEnvFile lanridorEnvFile = null;
                var envNode = page.TreeNode.EnvironmentNode;
                if (envNode != null)
                {
                    lanridorEnvFile = envNode.LanridorEnvironmentFile;
                }
                else
                {
                    var fileNode = page.TreeNode.FileNode;
                    if (fileNode != null)
                    {
                        lanridorEnvFile = fileNode.WelnetixEnvFile;
                    }
                    else
                    {
                        var queryNode = page.TreeNode.QueryNode;
                        if (queryNode != null)
                        {
                            return queryNode.OmniSearch;
                        }
                    }
                }
                // A node that is under no environment, data file or query gives null.
                return lanridorEnvFile;
            }
        }

        /// <summary>
        /// With all set, every tab is added. Otherwise only tabs with a file or query behind them
        /// are added, and modifyOnly keeps just the modified ones. For example, tabs [definition,
        /// modified query, unchanged environment] give all three, two without modifyOnly, and just
        /// the query with it.
        /// </summary>
        private void GetAllPages(List<WelnetixTabPage> pages, WelnetixHost lanridorHost, bool all, bool modifyOnly)
        {
            foreach (WelnetixTabPage page in Tabs.TabPages)
            {
                // When a host is given, tabs with no tree node are skipped.
                if (page.TreeNode == null && lanridorHost != null)
                {
                    continue;
                }

                if (all)
                {
                    pages.Add(page);
                    continue;
                }

                var pageContent = GetPageContent(page);
                if (pageContent != null)
                {
                    if (!modifyOnly)
                    {
                        pages.Add(page);
                    }
                    else if (pageContent is OmniSearch.Windows.OmniSearch && page.OmniSearch.IsModified)
                    {
                        pages.Add(page);
                    }
                    else if (pageContent is WelnetixEnvFile && ((WelnetixEnvFile)pageContent).IsModified)
                    {
                        pages.Add(page);
                    }
                }
            }
        }

        private void SaveAllFiles(List<WelnetixTabPage> pages)
        {
            // Query tabs save themselves right away and are counted.
            int savedCount = 0;
            foreach (var page in pages)
            {
                if (page.OmniSearch != null)
                {
                    savedCount++;
                    page.OmniSearch.SaveQuery(false);
                }
            }

            // If every page was a query, or the list is empty, there is nothing left to save.
            if (savedCount == pages.Count)
            {
                return;
            }

            var status = new OmniSearch.Windows.OmniSearchStatus();
            // Environment and data-file saves run together in one synchronous status run, sharing
            // one status object.
            status.ExecuteSync(() =>
            {
                foreach (var page in pages)
                {
                    if (page.TreeNode != null)
                    {
                        var envNode = page.TreeNode.EnvironmentNode;
                        if (envNode != null)
                        {
                            envNode.SaveEnvironment(status);
                        }
                        else
                        {
                            var fileNode = page.TreeNode.FileNode;
                            if (fileNode != null)
                            {
                                fileNode.SaveEnvironment(status);
                            }
                        }
                    }
                }
            });
            if (status.Exception != null)
            {
                // An exception collected during the run is shown once, after all saves have been
                // attempted.
                WelnetixMessageBox.Error(status.Exception);
            }
        }

        #endregion
    }
}
