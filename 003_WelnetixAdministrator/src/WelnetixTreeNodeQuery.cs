namespace Welnetix.Administrator
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    using Welnetix.OmniSearch.Windows;

    /// <summary>
    /// The Query Node represents a Query file.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeQuery : WelnetixTreeNode
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTreeNodeQuery"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="lanridorHost">
        /// The lanridor host.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        public WelnetixTreeNodeQuery(WelnetixController controller, WelnetixHost lanridorHost, string fileName)
            : base(controller, null)
        {
            this.LanridorHost = lanridorHost;
            this.FileName = fileName;
            // The label starts as the full file name; UpdateUI adds the modified marker once a
            // query is open.
            this.Text = this.ToolTipText = this.FileName;
            this.OmniSearch = null;
            this.UpdateUI();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Page property to manage selections.
        /// </summary>
        public WelnetixTabPage TabPage { get; set; }

        /// <summary>
        /// OmniSearch property to manage selections.
        /// </summary>
        public OmniSearch OmniSearch { get; set; }

        /// <summary>
        /// File Name property to manage selections.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Host property to manage selections.
        /// </summary>
        public WelnetixHost LanridorHost { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Panel for showing the Link or UAC connection information.
        /// </summary>
        private WelnetixPanelLink LinkPanel { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The update ui.
        /// </summary>
        public void UpdateUI()
        {
            // A null OmniSearch means the query is not open, so the node shows the offline icon.
            if (this.OmniSearch == null)
            {
                this.Text = this.FileName;
                SetNodeIcon("queryoffline", Properties.Resources.queryoffline);
            }
            else
            {
                this.Text = this.FileName + (this.OmniSearch.IsModified ? "*" : "");
                SetNodeIcon("query", Properties.Resources.query);
            }
        }

        /// <summary>
        /// The on opening context menu strip.
        /// </summary>
        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            if (this.ContextMenuStrip.Items.Count == 0)
            {
                // OpenQuery reports its own errors; the node is only selected again if the open
                // actually succeeded.
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Open", null, (s, a) => { this.OpenQuery(); if (this.OmniSearch != null) this.Controller.OnNodeSelected(this, false); }, "OpenFile"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddSaveMenuItems(false);
                this.AddCloseMenuItems(false);
                this.AddRemoveMenuItems();
                this.AddExpandCollapseMenuItems(true); 
            }

            var flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            // Open is hidden once the query is loaded, leaving save and close as the actions that
            // apply.
            this.ShowContextMenuItem("OpenFile", !flags.IsOpened);
            this.UpdateSaveMenuUI(flags);
            this.UpdateCloseMenuUI(flags);
            this.UpdateExpandCollapseMenuUI(flags);
        }

        /// <summary>
        /// The update save close menu flags.
        /// </summary>
        /// <param name="flags">
        /// The flags.
        /// </param>
        public void UpdateSaveCloseMenuFlags(WelnetixMenuItemFlags flags)
        {
            flags.IsOpened = this.OmniSearch != null;
            // IsOpened is checked first, so IsModified is never read on a null search.
            flags.IsModified = flags.IsOpened && this.OmniSearch.IsModified;
            flags.AllowSaveAs = flags.AllowExport = flags.IsOpened;
        }

        /// <summary>
        /// The update menu flags.
        /// </summary>
        /// <param name="flags">
        /// The flags.
        /// </param>
        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            var hostNode = this.HostNode;
            if (hostNode != null)
                hostNode.UpdateConnectDisconnectMenuFlags(flags);
            this.Controller.UpdateSaveCloseAllMenuFlags(flags);
            this.UpdateSaveCloseMenuFlags(flags);
            this.UpdateExpandCollapseMenuFlags(flags);
        }

        /// <summary>
        /// The on selected.
        /// </summary>
        /// <param name="doubleClick">
        /// The double click.
        /// </param>
        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);

            // A single click only shows the link panel; a double click opens the query first.
            if (doubleClick && this.OmniSearch == null)
            {
                this.OpenQuery();
            }
            
            if (this.OmniSearch == null)
            {
                this.ShowPanelLink();
            }
            else
            {
                this.Controller.SetTabContent(this, this.OmniSearch);
            }
        }

        /// <summary>
        /// The get tab page.
        /// </summary>
        /// <returns>
        /// The <see cref="WelnetixTabPage"/>.
        /// </returns>
        public override WelnetixTabPage GetTabPage()
        {
            if (this.TabPage == null || this.TabPage.IsDisposed)
            {
                this.TabPage = new WelnetixTabPage();
                this.TabPage.SetIcon("queryicon", Properties.Resources.queryicon);
            }

            // The tab shows only the file part of the path; the tooltip adds the host name in
            // brackets, for example "[host1]C:\q\a.odxq".
            this.TabPage.Text = new FileInfo(this.FileName).Name;
            this.TabPage.ToolTipText = String.Format("[{0}]{1}", this.LanridorHost.Name, this.FileName);
            return this.TabPage;
        }

        /// <summary>
        /// The open query.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool OpenQuery()
        {
            if (this.OmniSearch == null)
            {
                try
                {
                    // This goes through HostNode rather than the LanridorHost property, so the node
                    // must already be attached under a host node.
                    var file = new WelnetixEnvFile(this.HostNode.LanridorHost, this.FileName, null, false);
                    this.OmniSearch = new OmniSearch();
                    this.Controller.SetupOmniSearch(file, this.TabPage, this.OmniSearch);
                    this.OmniSearch.OpenQuery(this.FileName, true);
                }
                catch (Exception e)
                {
                    // On failure the half-built search is disposed and cleared, so the node goes
                    // back to its unopened state and reports false.
                    WelnetixMessageBox.Error(e);
                    if (this.OmniSearch != null)
                        this.OmniSearch.Dispose();
                    this.OmniSearch = null;
                    return false;
                }

                this.UpdateUI();
            }
            
            // This also runs when the query was already open, which brings its existing tab to the
            // front.
            this.Controller.SetTabContent(this, this.OmniSearch);
            return this.OmniSearch != null;
        }

        /// <summary>
        /// The save query.
        /// </summary>
        /// <param name="saveAs">
        /// The save as.
        /// </param>
        public void SaveQuery(bool saveAs)
        {
            if (this.OmniSearch != null)
                this.OmniSearch.SaveQuery(saveAs);
        }

        /// <summary>
        /// The close query.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <param name="discardChanges">
        /// The discard changes.
        /// </param>
        /// <param name="showLinkPage">
        /// The show Link Page.
        /// </param>
        public void CloseQuery(CancelEventArgs e, bool discardChanges, bool showLinkPage)
        {
            if (this.OmniSearch != null)
            {
                e = e ?? new CancelEventArgs();
                this.OmniSearch.CloseQuery(e, discardChanges);
                // When the user cancels the close, the search stays open and nothing else changes.
                if (e.Cancel)
                    return;

                this.OmniSearch.Dispose();
                this.OmniSearch = null;
            }

            if (showLinkPage)
            {
                this.ShowPanelLink();
                this.UpdateUI();
            }

            // After closing, the node is selected again, so the tab switches to the link panel
            // when the search is gone.
            this.OnSelected(false);
        }

        /// <summary>
        /// The clear omni search.
        /// </summary>
        public void ClearOmniSearch()
        {
            // The search object is dropped without being closed or disposed, so whoever calls this
            // remains responsible for it.
            this.OmniSearch = null;
            this.UpdateUI();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The dispose.
        /// </summary>
        public override void Dispose()
        {
            this.CleanupPanels();
            base.Dispose();
        }

        /// <summary>
        /// The on tool tip popup.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        public override void OnToolTipPopup(WelnetixPageEventArgs e)
        {
            // For an unopened query the tooltip shows file details; a non-null result from
            // Initialize is shown in place of the detail page.
            if (this.OmniSearch == null)
            {
                var detail = new WelnetixQueryDetailPage();
                var result = detail.Initialize(this.FileName);
                if (result == null)
                    e.ToolTipContent = detail;
                else
                    e.ToolTipContent = result;
            }
            else
            {
                base.OnToolTipPopup(e);
            }
        }

        /// <summary>
        /// The cleanup panels.
        /// </summary>
        /// <param name="link">
        /// The link.
        /// </param>
        /// <param name="os">
        /// The os.
        /// </param>
        private void CleanupPanels(bool link = true, bool os = true)
        {
            if (link)
            {
                if (this.LinkPanel != null)
                {
                    this.LinkPanel.Dispose();
                    this.LinkPanel = null;
                }
            }

            if (os)
            {
                if (this.OmniSearch != null)
                {
                    // On dispose, the open search is closed with discardChanges set to true, so
                    // unsaved edits are lost without a prompt.
                    this.OmniSearch.CloseQuery(null, true);
                    this.OmniSearch.Dispose();
                    this.OmniSearch = null;
                }
            }
        }

        /// <summary>
        /// The show panel link.
        /// </summary>
        private void ShowPanelLink()
        {
            if (this.LinkPanel == null)
            {
                this.LinkPanel = new WelnetixPanelLink(this.Controller);
                this.LinkPanel.InitializePanel(this, this.LanridorHost.IsConnected);
                // Only the search half is cleaned up, leaving the link panel just created in
                // place.
                this.CleanupPanels(false);
            }

            this.Controller.SetTabContent(this, this.LinkPanel);
        }
        #endregion
    }
}
