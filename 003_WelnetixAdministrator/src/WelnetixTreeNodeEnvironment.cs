/*
 * Keeps one environment file's tree node, child nodes, tab page and right-hand panel in step with
 * whether the file is open, modified or in advanced mode. The constructor stores the file, hooks
 * its ModifiedChanged event, and builds the node text and children. Selection, double-click, the
 * context menu and CloseEnvironment all pass through OnSelected, which shows the link, environment
 * or wizard panel. Showing one panel disposes the others, so at most one of them is alive after a
 * switch. The caption is cached in _environmentName so SetNodeText redraws only when it changes.
 */
using Welnetix.OmniSearch.Configuration;
using Welnetix.OmniSearch.Windows;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixTreeNodeEnvironment : WelnetixTreeNode
    {
        WelnetixTabPage _tabPage = null;
        WelnetixPanelLink _linkPanel = null;
        WelnetixPanelEnvironment _panelEnvironment = null;
        WelnetixPanelWizard _panelWizard = null;
        /// <summary>
        /// Last caption computed by SetNodeText, the file name plus "*" when modified; RefreshNode
        /// clears it to force a redraw.
        /// </summary>
        string _environmentName = null;
        WelnetixEnvFile _lanridorEnvironmentFile;

        //Properties
        public WelnetixEnvFile LanridorEnvironmentFile
        {
            get
            {
                return _lanridorEnvironmentFile;
            }
            set
            {
                _lanridorEnvironmentFile = value;
                // Removing the handler before adding it keeps a single subscription if the same
                // file object is assigned twice, so UpdateNodeText never runs twice per change.
                _lanridorEnvironmentFile.ModifiedChanged -= new EventHandler(UpdateNodeText);
                _lanridorEnvironmentFile.ModifiedChanged += new EventHandler(UpdateNodeText);
            }
        }

        public WelnetixPanelWizard PanelWizard
        {
            set
            {
                _panelWizard = value;
            }
        }

        public WelnetixTabPage TabPage
        {
            get
            {
                return _tabPage;
            }
            set
            {
                _tabPage = value;
            }
        }

        public WelnetixTreeNodeEnvironment(WelnetixController controller, WelnetixEnvFile lanridorEnvironmentFile)
            : base(controller, null)
        {
            // The property setter must run before SetNodeText and InitializeNodes, since both read
            // LanridorEnvironmentFile and the setter wires the modified-state event.
            this.LanridorEnvironmentFile = lanridorEnvironmentFile;
            SetNodeText();
            InitializeNodes();
        }

        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            // Items are built only on the first opening; later openings only change their
            // visibility from fresh flags.
            if (this.ContextMenuStrip.Items.Count == 0)
            {
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Open Environment", null, new EventHandler((s, a) =>
                    {
                        // The node is reselected only when this call actually opened the file, so
                        // the panel swaps from link to environment.
                        if (this.OpenEnvironment())
                        {
                            this.Controller.OnNodeSelected(this, false);
                        }
                    }), "OpenEnv"));

                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddCloseMenuItems(true);
                this.AddSaveMenuItems(true);
                AddQueryMenuitems(this.LanridorEnvironmentFile, null, true);
                this.AddRemoveMenuItems();
                this.AddExpandCollapseMenuItems(true);
            }

            WelnetixMenuItemFlags flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);

            // "Open Environment" is hidden once the file is open.
            this.ShowContextMenuItem("OpenEnv", !flags.IsOpened);

            this.UpdateCloseMenuUI(flags);
            this.UpdateSaveMenuUI(flags);
            this.UpdateExpandCollapseMenuUI(flags);
        }

        public void UpdateSaveCloseMenuFlags(WelnetixMenuItemFlags flags)
        {
            // These assignments come after the controller-wide flags in UpdateMenuFlags, so
            // IsOpened, IsModified and AllowSaveAs end up holding this file's values; Save As is
            // offered only while there are unsaved changes.
            flags.IsOpened = this.LanridorEnvironmentFile.IsOpened;
            flags.IsModified = flags.AllowSaveAs = this.LanridorEnvironmentFile.IsModified;
        }

        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            WelnetixTreeNodeHost hostNode = this.HostNode;
            if (hostNode != null)
            {
                hostNode.UpdateConnectDisconnectMenuFlags(flags);
            }

            this.Controller.UpdateSaveCloseAllMenuFlags(flags);
            this.UpdateSaveCloseMenuFlags(flags);
            this.UpdateExpandCollapseMenuFlags(flags);
        }

        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);

            // A double-click on a closed environment opens it under a status dialog; a failure is
            // shown in a message box and the node falls through to the link panel below.
            if (doubleClick && !this.LanridorEnvironmentFile.IsOpened)
            {
                OmniSearchStatus dlg = new OmniSearchStatus();
                dlg.SetMessage("Connecting to {0}...", WelnetixStaticClass.GetShortFilename(this.LanridorEnvironmentFile.FileName));
                dlg.ExecuteSync(() => 
                    {
                        this.LanridorEnvironmentFile.OpenContent(); 
                    });

                if (dlg.Exception != null)
                {
                    WelnetixMessageBox.Error(dlg.Exception);
                }
            }

            if (this.LanridorEnvironmentFile.IsOpened)
            {
                // A pending wizard takes precedence over the environment panel while the file is
                // open.
                if (_panelWizard != null)
                {
                    Controller.SetTabContent(this, _panelWizard);
                }
                else
                {
                    ShowPanelEnvironment();
                }
            }
            else
            {
                ShowPanelLink();
            }
        }

        public override void EndEdit()
        {
            if (_panelEnvironment != null && !_panelEnvironment.IsDisposed)
            {
                _panelEnvironment.EndEdit();
            }
        }

        public override WelnetixTabPage GetTabPage()
        {
            // The tab page is reused until it is disposed; its text is refreshed on every call so
            // the "*" mark stays current.
            if (_tabPage == null || _tabPage.IsDisposed)
            {
                _tabPage = new WelnetixTabPage();
                _tabPage.ToolTipText = this.LanridorEnvironmentFile.ConnectionString;
                _tabPage.SetIcon("envicon", Welnetix.Administrator.Properties.Resources.envicon);
            }

            SetTabPageText(_tabPage);

            return _tabPage;
        }

        public bool OpenEnvironment()
        {
            // Returns false both when already open and when opening fails, so true means this call
            // opened the file.
            if (this.LanridorEnvironmentFile.IsOpened)
            {
                return false;
            }

            OmniSearchStatus dlg = new OmniSearchStatus();
            dlg.SetMessage("Connecting to {0}...", WelnetixStaticClass.GetShortFilename(this.LanridorEnvironmentFile.FileName));
            dlg.ExecuteSync(() =>
                {
                    this.LanridorEnvironmentFile.OpenContent();
                });

            if (dlg.Exception != null)
            {
                WelnetixMessageBox.Error(dlg.Exception);
            }

            return this.LanridorEnvironmentFile.IsOpened;
        }

        /// <summary>
        /// With a null dlg a save error is reported in a message box and swallowed; with a dlg the
        /// error is rethrown, and an exception already recorded on dlg is thrown after a successful
        /// save.
        /// </summary>
        public void SaveEnvironment(OmniSearchStatus dlg)
        {
            try
            {
                if (dlg != null)
                {
                    dlg.SetMessage("Saving environment...");
                }

                this.LanridorEnvironmentFile.SaveContent(true, true);
            }
            catch (Exception x)
            {
                if (dlg != null)
                {
                    throw;
                }

                WelnetixMessageBox.Error(x);
            }

            if (dlg != null && dlg.Exception != null)
            {
                throw dlg.Exception;
            }
        }

        public void RefreshNode()
        {
            // Clearing the cached caption makes SetNodeText rewrite the text even if the name and
            // modified state are unchanged.
            _environmentName = null;
            SetNodeText();
            ShowPanelEnvironment();
        }

        public void CloseEnvironment()
        {
            this.LanridorEnvironmentFile.CloseContent();
            // After closing, OnSelected(false) sees IsOpened false and shows the link panel, which
            // also clears the child nodes.
            this.OnSelected(false);
        }

        public void SelectDatabase(Welnetix.Metadata.LanridorDatabase db)
        {
            WelnetixTreeNode node1 = this.FindChildNode(typeof(WelnetixTreeNodeDatabases));
            if (node1 == null)
            {
                WelnetixMessageBox.Error("Internal error (no WelnetixTreeNodeDatabases)");
                return;
            }

            // Matches by database name; if no child matches, the selection is left unchanged.
            foreach (WelnetixTreeNodeDatabase nodeDb in node1.Nodes)
            {
                if (nodeDb.LanridorDatabase.Name != db.Name)
                    continue;

                this.Controller.Explorer.SelectedNode = nodeDb;
                return;
            }
        }

        public void DeleteDatabase(Welnetix.Metadata.LanridorDatabase db)
        {
            WelnetixTreeNode nodeDb = this.FindDatabaseNode(db);
            if (nodeDb != null)
            {
                nodeDb.Parent.Nodes.Remove(nodeDb);
            }
        }

        /// <summary>
        /// Returns null when the Databases child node is missing, after FindDatabasesNode has shown
        /// its error.
        /// </summary>
        public WelnetixTreeNodeDatabase AddDatabase(Welnetix.Metadata.LanridorDatabase db)
        {
            WelnetixTreeNodeDatabase newNode = null;
            WelnetixTreeNodeDatabases nodeDbs = FindDatabasesNode();
            if (nodeDbs != null)
            {
                newNode = nodeDbs.AddDatabase(db);
            }

            return newNode;
        }

        /// <summary>
        /// Requires the environment panel to have been created by ShowPanelEnvironment; the same
        /// holds for AddNewNode and ExecuteUpdate.
        /// </summary>
        public void AddNewDatabase()
        {
            _panelEnvironment.AddNewDatabase();
        }

        public void AddNewNode()
        {
            _panelEnvironment.AddNewNode();
        }

        public override void Dispose()
        {
            this.CleanupPanels();
            base.Dispose();
        }

        public void SetAdvancedMode(bool advanced, WelnetixTreeNode currentNode)
        {
            // No-op when the mode is unchanged, so the tree is rebuilt only on a real switch.
            if (this.LanridorEnvironmentFile.AdvancedMode == advanced)
                return;

            this.LanridorEnvironmentFile.AdvancedMode = advanced;

            foreach (WelnetixTreeNode node in this.Nodes)
            {
                node.Dispose();
            }

            // Clearing the children is needed because InitializeNodes builds only when there are
            // none.
            this.Nodes.Clear();

            InitializeNodes();
            this.TreeView.SelectedNode = null;

            // Only a node whose exact type is WelnetixTreeNodeTable is reselected, by table and
            // database name, in the rebuilt tree; any other node, including a subclass, leaves the
            // environment node selected. currentNode must not be null.
            if (currentNode.GetType() == typeof(WelnetixTreeNodeTable))
            {
                SelectNode(this.Nodes, ((WelnetixTreeNodeTable)currentNode).LanridorTable);
            }
            else
            {
                this.TreeView.SelectedNode = this;
            }
        }

        public void ExecuteUpdate(string task)
        {
            _panelEnvironment.ExecuteUpdate(task);
        }

        protected override void PerformToolUpdate(string task)
        {
            // Forward this to the panel
            if (_panelEnvironment != null && !_panelEnvironment.IsDisposed)
            {
                _panelEnvironment.PerformToolUpdate(task);
            }
        }

        /// <summary>
        /// Depth-first search that selects the first table node whose table and database names both
        /// match, and stops at the first hit.
        /// </summary>
        private bool SelectNode(TreeNodeCollection nodes, Welnetix.Metadata.LanridorTable lanridorTable)
        {
            bool found = false;

            foreach (WelnetixTreeNode node in nodes)
            {
                if (node is WelnetixTreeNodeTable)
                {
                    Welnetix.Metadata.LanridorTable dx = ((WelnetixTreeNodeTable)node).LanridorTable;
                    if ((dx.Name == lanridorTable.Name) && (dx.Database.Name == lanridorTable.Database.Name))
                    {
                        node.TreeView.SelectedNode = node;
                        found = true;
                        break;
                    }
                }

                if (node.Nodes != null)
                {
                    found = SelectNode(node.Nodes, lanridorTable);
                    if (found)
                    {
                        break;
                    }
                }
            }

            return found;
        }

        private WelnetixTreeNodeDatabases FindDatabasesNode()
        {
            WelnetixTreeNode node = this.FindChildNode(typeof(WelnetixTreeNodeDatabases));
            if (node == null)
            {
                WelnetixMessageBox.Error("Internal error (no WelnetixTreeNodeDatabases)");
            }
            return node as WelnetixTreeNodeDatabases;
        }

        private WelnetixTreeNode FindDatabaseNode(Welnetix.Metadata.LanridorDatabase db)
        {
            WelnetixTreeNodeDatabase newNode = null;
            WelnetixTreeNode nodeDbs = FindDatabasesNode();
            if (nodeDbs != null)
            {
                foreach (WelnetixTreeNodeDatabase nodeDb in nodeDbs.Nodes)
                {
                    if (nodeDb.LanridorDatabase.Name != db.Name)
                        continue;

                    newNode = nodeDb;
                    break;
                }
            }

            return newNode;
        }

        /// <summary>
        /// A closed file has no children and the offline icon; an open file gets children only when
        /// none exist. In advanced mode there is one Databases node, otherwise a Tables node for
        /// the first database if it has at least one table.
        /// </summary>
        private void InitializeNodes()
        {
            if (!this.LanridorEnvironmentFile.IsOpened)
            {
                this.Nodes.Clear();
                this.SetNodeIcon("envoffline", Welnetix.Administrator.Properties.Resources.envoffline);
                return;
            }

            if (this.Nodes.Count == 0)
            {
                if (this.LanridorEnvironmentFile.AdvancedMode)
                {
                    this.Nodes.Add(new WelnetixTreeNodeDatabases(this.Controller, this.LanridorEnvironmentFile));
                }
                else
                {
                    Welnetix.Metadata.LanridorDatabase db = this.LanridorEnvironmentFile.Content.Databases[0];  // Lets assume only one zero based database.
                    if (db.Tables.Length > 0)
                    {
                        this.Nodes.Add(new WelnetixTreeNodeTables(this.Controller, this.LanridorEnvironmentFile, db));
                    }
                }
                this.SetNodeIcon("environment", WelnetixResources.environment);
                this.Expand();
            }
        }

        private void SetNodeText()
        {
            // For example "a.env" with unsaved changes gives "a.env*", which is compared with the
            // cache to skip redundant updates.
            string environmentName = this.LanridorEnvironmentFile.FileName;

            if (this.LanridorEnvironmentFile.IsModified)
            {
                environmentName += "*";
            }

            if (_environmentName == environmentName)
            {
                return;
            }

            _environmentName = environmentName;

            if (this.TreeView != null)
            {
                this.TreeView.SuspendLayout();
            }

            // The visible text is trimmed to 64 characters, while the tooltip keeps the full file
            // name.
            string filename = Welnetix.Library.LanridorDL.TrimFileName(this.LanridorEnvironmentFile.FileName, 64);

            this.Text = string.Format("{0}{1}", filename, (this.LanridorEnvironmentFile.IsModified) ? "*" : string.Empty);

            this.ToolTipText = string.Format("{0}", this.LanridorEnvironmentFile.FileName);

            if (_tabPage != null)
            {
                SetTabPageText(_tabPage);
            }

            if (this.TreeView != null)
            {
                this.TreeView.ResumeLayout();
            }
        }

        private void SetTabPageText(WelnetixTabPage tabPage)
        {
            tabPage.SuspendLayout();

            tabPage.Text = string.Format("{0}{1}", this.LanridorEnvironmentFile.Name, (this.LanridorEnvironmentFile.IsModified) ? "*" : string.Empty);

            tabPage.ResumeLayout();
        }

        /// <summary>
        /// The wizard panel is disposed whatever the flags are, so showing the link or environment
        /// panel also drops any wizard.
        /// </summary>
        private void CleanupPanels(bool link = true, bool env = true)
        {
            if (link && _linkPanel != null)
            {
                _linkPanel.Dispose();
                _linkPanel = null;
            }

            if (env && _panelEnvironment != null)
            {
                _panelEnvironment.Dispose();
                _panelEnvironment = null;
            }

            if (_panelWizard != null)
            {
                _panelWizard.Dispose();
                _panelWizard = null;
            }
        }

        private void ShowPanelLink()
        {
            if (_linkPanel == null)
            {
                _linkPanel = new WelnetixPanelLink(this.Controller);
                _linkPanel.InitializePanel(this, this.LanridorEnvironmentFile.Host.IsConnected);

                // Creating the link panel disposes the environment panel, and InitializeNodes then
                // clears the children of the closed file.
                CleanupPanels(false, true);

                InitializeNodes();
            }
            Controller.SetTabContent(this, _linkPanel);
        }

        private void ShowPanelEnvironment()
        {
            if (_panelEnvironment == null)
            {
                _panelEnvironment = new WelnetixPanelEnvironment(this.Controller);
                _panelEnvironment.InitializePanel(this);

                // Creating the environment panel disposes the link panel and builds the children
                // now that the file is open.
                CleanupPanels(true, false);

                InitializeNodes();
            }

            _panelEnvironment.UpdatePanel();
            Controller.SetTabContent(this, _panelEnvironment);
            _panelEnvironment.RefreshScroll();
        }

        /// <summary>
        /// Handler for the file's ModifiedChanged event; refreshes the caption and the menu state.
        /// </summary>
        private void UpdateNodeText(object s, EventArgs e)
        {
            SetNodeText();
            Controller.UpdateMenuUI(this);
        }
    }
}
