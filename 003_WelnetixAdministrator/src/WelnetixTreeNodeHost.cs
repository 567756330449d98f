/*
 * Represents a host in the explorer tree, and the same host can appear under several main nodes.
 * Those copies share one panel, one tab page and the connected or offline icon. They do this by
 * pushing values to each other through Controller.MainNodes and GetHostNode. The context menu is
 * built once and differs when the parent main node is the saved-queries node. Connect and
 * disconnect items appear only for hosts that are not local. Child environment, file and query
 * nodes are created and looked up through paired Add and Find methods. Connecting runs
 * synchronously under a status object, and any exception it captures is thrown again.
 */
using System;
using System.Linq;
using System.IO;
using System.Data.Odbc;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.OmniSearch.Configuration;
using Welnetix.OmniSearch.Windows;
using Welnetix.Administrator.Properties;

namespace Welnetix.Administrator 
{
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeHost : WelnetixTreeNode
    {
        private ToolStripMenuItem _newEnvironmentToolStrip;           //Create an Environment file to open data from a new ODBC source
        private ToolStripMenuItem _openEnvironmentToolStrip;          //Open an Environment or Query
        
        public WelnetixHost LanridorHost { get; private set; }
        public int ViewHost { get; set; }
        /// <summary>
        /// Shared by every tree node for the same host once any of them has been selected.
        /// </summary>
        public WelnetixPanelHost Panel { get; set; }
        /// <summary>
        /// Shared like Panel; GetTabPage creates it when missing.
        /// </summary>
        public WelnetixTabPage Page { get; set; }

        /// <summary>
        /// The host's name becomes the node text, so lanridorHost must not be null.
        /// </summary>
        public WelnetixTreeNodeHost(WelnetixController controller, WelnetixHost lanridorHost) : base(controller, lanridorHost.Name)
        {
            this.LanridorHost = lanridorHost;
            this.UpdateNodeIcon();
            this.Expand();
        }

        #region ContextMenuStrips
        protected override void OnOpeningContextMenuStrip()
        {
            //Adds Each menu item once when context menu is opened
            base.OnOpeningContextMenuStrip();
            // The parent is cast to WelnetixTreeNodeMain, so this node must sit directly under a
            // main node or the check throws.
            if (ContextMenuStrip.Items.Count == 0) 
            {
                // Local node or Saved Queries node
                if ((this.Parent as WelnetixTreeNodeMain).SavedQueries)
                {
                    // New Query
                    ToolStripMenuItem mi = new ToolStripMenuItem("New Query...", null, (s, a) => { Controller.CreateNewQueryFile(); }, "New");
                    ContextMenuStrip.Items.Add(mi);

                    // Open Query
                    mi = new ToolStripMenuItem("Open Query...", null, (s, a) => { Controller.OpenQueryFile(); }, "Open");
                    ContextMenuStrip.Items.Add(mi);
                }
                else 
                {
                    // New Query Menu Item
                    ToolStripMenuItem mi = new ToolStripMenuItem("New", null, null, "New");
                    // The two environment items are kept in fields, while the query and data file
                    // items are added without keeping a reference.
                    _newEnvironmentToolStrip = new ToolStripMenuItem("Environment...", null, (s, a) => { Controller.CreateNewEnvironmentFile(); });
                    mi.DropDownItems.Add(_newEnvironmentToolStrip);
                    mi.DropDownItems.Add("Query...", null, (s, a) => { Controller.CreateNewQueryFile(); });
                    ContextMenuStrip.Items.Add(mi);

                    // Open Query Menu Item
                    mi = new ToolStripMenuItem("Open", null, null, "Open");
                    mi.DropDownItems.Add("Data File...", null, (s, a) => { Controller.OpenDataFile(); });
                    _openEnvironmentToolStrip = new ToolStripMenuItem("Environment...", null, (s, a) => { Controller.OpenEnvironmentFile(); });
                    mi.DropDownItems.Add(_openEnvironmentToolStrip);
                    mi.DropDownItems.Add("Query...", null, (s, a) => { Controller.OpenQueryFile(); });
                    ContextMenuStrip.Items.Add(mi);

                }
                // Separates the new and open items from the items shared by both menu layouts.
                ContextMenuStrip.Items.Add(new ToolStripSeparator());
                this.AddSaveCloseAllMenuItems();
                // Local hosts get no connect or disconnect items, and the matching UI update below
                // is skipped for them too.
                if (!this.LanridorHost.IsLocal)
                {
                    this.AddConnectDisconnectMenuItems();
                }
                this.AddRemoveMenuItems();
                this.AddExpandCollapseMenuItems(true);
            }

            //Update menu items before showing on every open
            WelnetixMenuItemFlags flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);

            if (!this.LanridorHost.IsLocal)
            {
                this.UpdateConnectDisconnectMenuUI(flags);
            }
            this.UpdateNewOpenMenuUI(flags);
            this.UpdateSaveCloseAllMenuUI(flags);
            // IsLocalNode comes from UpdateConnectDisconnectMenuFlags, so the local host can never
            // be removed.
            this.ShowContextMenuItem("Remove", !flags.IsLocalNode);
            this.UpdateExpandCollapseMenuUI(flags);
        }

        /// <summary>
        /// Copies the host's live connection state and locality into the flags; called from
        /// UpdateMenuFlags.
        /// </summary>
        public void UpdateConnectDisconnectMenuFlags(WelnetixMenuItemFlags flags)
        {
            flags.IsConnected = this.LanridorHost.IsConnected;
            flags.IsLocalNode = this.LanridorHost.IsLocal;
        }

        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            this.UpdateConnectDisconnectMenuFlags(flags);
            // A host node is never modified, saved as or opened itself, and NoTools is set for it.
            flags.IsModified = flags.AllowSaveAs = flags.IsOpened = false;
            flags.NoTools = true;
            // The controller then fills the save all and close all flags, after the host's own
            // flags are set.
            Controller.UpdateSaveCloseAllMenuFlags(flags);
            this.UpdateExpandCollapseMenuFlags(flags);
        }
        #endregion

        #region OnEvents
        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);
            // The panel is created on first selection and recreated if a previous one was
            // disposed.
            if (Panel == null || Panel.IsDisposed)
            {
                Panel = new WelnetixPanelHost(Controller);
                Panel.InitializePanel(this);
            }
            Panel.UpdatePanel();
            Controller.SetTabContent(this, Panel);

            // Loop other nodes for this host and share already visited panel and tab.
            foreach (WelnetixTreeNodeMain main in Controller.MainNodes)
            {
                // Every other copy of this host under another main node receives this panel and
                // page, so selecting any copy reuses one tab.
                WelnetixTreeNodeHost child = main.GetHostNode(LanridorHost, false);
                // Skips this node itself and main nodes that do not hold the host.
                if (child != null && child != this)
                {
                    child.Panel = Panel;
                    child.Page = Page;
                }
            }
        }
        #endregion

        public override WelnetixTabPage GetTabPage()
        {
            // Created on first request or after disposal; text and icon are reapplied on every
            // call.
            if (Page == null || Page.IsDisposed)
            {
                Page = new WelnetixTabPage();
            }
            // Text and tooltip follow the node's current text each time the page is fetched.
            Page.Text = Page.ToolTipText = this.Text;
            Page.SetIcon("hosticon", Resources.hosticon);
            return Page;
        }

        /// <summary>
        /// The panel may be shared with other copies of this host, and they recreate it on their
        /// next selection because OnSelected checks IsDisposed.
        /// </summary>
        public override void Dispose()
        {
            if (Panel != null)
            {
                Panel.Dispose();
            }
            base.Dispose();
        }

        #region Connection State

        /// <summary>
        /// Does nothing when the host is already connected. Otherwise it shows a status message
        /// naming the ODBC file, runs PerformConnect through ExecuteSync and rethrows any captured
        /// exception. It returns the host's connection state afterwards.
        /// </summary>
        public bool ConnectHost()
        {
            if (!LanridorHost.IsConnected)
            {
                OmniSearchStatus status = new OmniSearchStatus();
                status.SetMessage("Connecting to {0}...", WelnetixStaticClass.GetShortFilename(this.LanridorHost.Odbc.FileName));
                status.ExecuteSync(() => { this.LanridorHost.PerformConnect(); } );
                if (status.Exception != null)
                {
                    // On failure the exception leaves here, so the icon is not refreshed.
                    throw status.Exception;
                }
                this.UpdateNodeIcon();
            }
            return this.LanridorHost.IsConnected;
        }

        public void DisconnectHost()
        {
            // Disconnects without checking the current state, then refreshes icons on every copy
            // of the node.
            this.LanridorHost.PerformDisconnect();
            this.UpdateNodeIcon();
        }
        #endregion

        public WelnetixTreeNodeEnvironment AddEnvironmentNode(WelnetixEnvFile lanridorEnvironmentFile)
        {
            WelnetixTreeNodeEnvironment treeNode = new WelnetixTreeNodeEnvironment(Controller, lanridorEnvironmentFile);
            Nodes.Add(treeNode);
            return treeNode;
        }

        /// <summary>
        /// Returns the first environment child whose file IsSameFile as the argument, or null;
        /// children of other types are skipped.
        /// </summary>
        public WelnetixTreeNodeEnvironment FindEnvironmentNode(WelnetixEnvFile lanridorEnvironmentFile)
        {
            WelnetixTreeNodeEnvironment foundNode = null;
            foreach (WelnetixTreeNode node in Nodes)
            {
                WelnetixTreeNodeEnvironment treeNodeEnv = node as WelnetixTreeNodeEnvironment;
                if (treeNodeEnv != null)
                {
                    if (treeNodeEnv.LanridorEnvironmentFile.IsSameFile(lanridorEnvironmentFile))
                    {
                        foundNode = treeNodeEnv;
                        break;
                    }
                }
            }
            return foundNode;
        }

        public WelnetixTreeNodeFile AddFileNode(WelnetixEnvFile lanridorEnvironmentFile)
        {
            WelnetixTreeNodeFile treeNode = new WelnetixTreeNodeFile(Controller, lanridorEnvironmentFile);
            Nodes.Add(treeNode);
            return treeNode;
        }

        /// <summary>
        /// Same search as FindEnvironmentNode but over file nodes, comparing each node's
        /// WelnetixEnvFile.
        /// </summary>
        public WelnetixTreeNodeFile FindFileNode(WelnetixEnvFile lanridorEnvironmentFile)
        {
            WelnetixTreeNodeFile foundNode = null;
            foreach (WelnetixTreeNode node in Nodes)
            {
                WelnetixTreeNodeFile treeFile = node as WelnetixTreeNodeFile;
                if (treeFile != null)
                {
                    if (treeFile.WelnetixEnvFile.IsSameFile(lanridorEnvironmentFile))
                    {
                        foundNode = treeFile;
                        break;
                    }
                }
            }
            return foundNode;
        }

        public WelnetixTreeNodeQuery AddQueryNode(string fileName)
        {
            WelnetixTreeNodeQuery treeNode = new WelnetixTreeNodeQuery(Controller, LanridorHost, fileName);
            Nodes.Add(treeNode);
            return treeNode;
        }

        /// <summary>
        /// Matches query nodes by exact, case-sensitive string equality of the file name, so
        /// differently cased paths do not match.
        /// </summary>
        public WelnetixTreeNodeQuery FindQueryNode(string fileName)
        {
            WelnetixTreeNodeQuery foundNode = null;
            foreach (WelnetixTreeNode node in Nodes)
            {
                WelnetixTreeNodeQuery treeQuery = node as WelnetixTreeNodeQuery;
                if (treeQuery != null)
                {
                    if (treeQuery.FileName == fileName)
                    {
                        foundNode = treeQuery;
                        break;
                    }
                }
            }
            return foundNode;
        }

        #region Node Icon

        /// <summary>
        /// Refreshes this node and then every other copy of the same host, so all copies show the
        /// same state.
        /// </summary>
        public void UpdateNodeIcon()
        {
            this.PerformUpdateNodeIcon();
            foreach (WelnetixTreeNodeMain main in Controller.MainNodes)
            {
                WelnetixTreeNodeHost child = main.GetHostNode(LanridorHost, false);
                if (child != null && child != this)
                {
                    child.PerformUpdateNodeIcon();
                }
            }
        }

        private void PerformUpdateNodeIcon()
        {
            // Chooses the icon from the live connection state at the time of the call.
            if (this.LanridorHost.IsConnected)
            {
                this.SetNodeIcon("host", Resources.host);
            }
            else
            {
                this.SetNodeIcon("hostoffline", Resources.hostoffline);
            }
        }
        #endregion Node Icon
    }
}
