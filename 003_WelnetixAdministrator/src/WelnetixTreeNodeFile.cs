namespace Welnetix.Administrator
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Welnetix.Library;
    using Welnetix.OmniSearch.Windows;

    /// <summary>
    /// The Datasource Node represents an Welnetix Environment (.odxe) file.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeFile : WelnetixTreeNode
    {
        #region Private Bariables

        /// <summary>
        /// The _link panel.
        /// </summary>
        private WelnetixPanelLink _linkPanel;
        private string _environmentName;
        private WelnetixEnvFile _origWelnetixEnvFile;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTreeNodeFile"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="welnetixEnvFile">
        /// The welnetix env file.
        /// </param>
        public WelnetixTreeNodeFile(WelnetixController controller, WelnetixEnvFile welnetixEnvFile)
            : base(controller, null)
        {
            this.ReplaceEnvironmentFile(welnetixEnvFile);
            this.SetNodeText();
            this.InitializeNodes();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Welnetix Environment File class.
        /// </summary>
        public WelnetixEnvFile WelnetixEnvFile { get; private set; }

        /// <summary>
        /// A custom editor for the Welnetix Environment File
        /// </summary>
        public WelnetixPanelFile PanelFile { get; set; }

        /// <summary>
        /// Gets or sets the Tab Page for this Node
        /// </summary>
        public WelnetixTabPage TabPage { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Replace the Welnetix Envirionment File
        /// </summary>
        /// <param name="welnetixEnvFile"></param>
        public void ReplaceEnvironmentFile(WelnetixEnvFile welnetixEnvFile)
        {
            // The previous file is kept so CloseNodes can restore it; on the first call from the
            // constructor the saved value is null.
            this._origWelnetixEnvFile = this.WelnetixEnvFile;
            this.WelnetixEnvFile = welnetixEnvFile;
            // Removing the handler before adding it prevents a double subscription when the same
            // file is passed in again.
            this.WelnetixEnvFile.ModifiedChanged -= this.UpdateNodeText;
            this.WelnetixEnvFile.ModifiedChanged += this.UpdateNodeText;
        }

        /// <summary>
        /// The set node text.
        /// </summary>
        public void SetNodeText()
        {
            var newName = this.WelnetixEnvFile.FileName;
            if (this.WelnetixEnvFile.IsModified)
                newName += "*";
            // The cached name includes the "*" marker, so the text is only rebuilt when the name
            // or the modified state changes.
            if (this._environmentName == newName)
                return;

            this._environmentName = newName;
            // TreeView is null while the node is not yet attached, as during construction.
            if (this.TreeView != null)
                this.TreeView.SuspendLayout();

            // The label is trimmed to 64 characters, while the tooltip keeps the full path.
            var trimmed = LanridorDL.TrimFileName(this.WelnetixEnvFile.FileName, 64);
            this.Text = String.Format("{0}{1}", trimmed, this.WelnetixEnvFile.IsModified ? "*" : string.Empty);
            this.ToolTipText = this.WelnetixEnvFile.FileName;
            if (this.TabPage != null)
                SetTabPageText(this.TabPage);
            if (this.TreeView != null)
                this.TreeView.ResumeLayout();
        }

        /// <summary>
        /// The on opening context menu strip.
        /// </summary>
        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            if (this.ContextMenuStrip.Items.Count == 0)
            {
                // The node is reselected only when OpenEnvironment reports the file as opened.
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Open", null, (s, a) => { if (this.OpenEnvironment()) this.Controller.OnNodeSelected(this, false); }, "OpenFile"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                // Run Query assumes PanelFile exists; the item is only shown while the file is
                // opened.
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Run Query", null, (s, a) => this.PanelFile.RunQuery(), "RunQuery"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("View Definition", null, (s, a) => this.ShowDefinition(), "Definition"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddCloseMenuItems(false);
                this.AddRemoveMenuItems();
                this.AddExpandCollapseMenuItems(true); 
            }

            var flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            this.ShowContextMenuItem("OpenFile", !flags.IsOpened);
            this.ShowContextMenuItem("Definition", flags.IsOpened);
            this.ShowContextMenuItem("RunQuery", flags.IsOpened);
            this.UpdateCloseMenuUI(flags);
            this.UpdateExpandCollapseMenuUI(flags);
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
            // File state is set after the host's flags, and the panel may then override it.
            flags.IsOpened = this.WelnetixEnvFile.IsOpened;
            flags.IsModified = this.WelnetixEnvFile.IsModified;
            flags.AllowSaveAs = false;
            if (this.PanelFile != null)
                this.PanelFile.UpdateMenuFlags(flags);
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

            // A double click on a closed file connects synchronously behind a status dialog;
            // errors are shown to the user instead of being thrown.
            if (doubleClick && !this.WelnetixEnvFile.IsOpened)
            {
                var status = new OmniSearchStatus();
                status.SetMessage("Connecting to {0}...", WelnetixStaticClass.GetShortFilename(this.WelnetixEnvFile.FileName));
                status.ExecuteSync(()=>this.WelnetixEnvFile.OpenContent());
                if (status.Exception != null)
                    WelnetixMessageBox.Error(status.Exception);
            }
            
            if (this.WelnetixEnvFile.IsOpened)
            {
                if (this.PanelFile == null)
                {
                    this.ShowPanelFile();
                }
                else
                {
                    this.Controller.SetTabContent(this, this.PanelFile);
                }
            }
            else
            {
                this.ShowPanelLink();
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
                // The tooltip is set only when the page is created; the text is refreshed on every
                // call.
                this.TabPage.ToolTipText = this.WelnetixEnvFile.ConnectionString;
                this.TabPage.SetIcon("envicon", Properties.Resources.envicon);
            }
            SetTabPageText(this.TabPage);
            return this.TabPage;
        }

        /// <summary>
        /// The open environment.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool OpenEnvironment()
        {
            // It returns false when the file is already open, so callers do not reselect the node.
            if (this.WelnetixEnvFile.IsOpened)
                return false;

            var status = new OmniSearchStatus();
            status.SetMessage("Connecting to {0}...", WelnetixStaticClass.GetShortFilename(this.WelnetixEnvFile.FileName));
            status.ExecuteSync(() => this.WelnetixEnvFile.OpenContent());
            if (status.Exception != null)
                WelnetixMessageBox.Error(status.Exception);
            return this.WelnetixEnvFile.IsOpened;
        }

        /// <summary>
        /// Save the WelnetixEnvFile
        /// </summary>
        /// <param name="dlg">Status dialog that will trap exceptions</param>
        /// <remarks>
        /// if the dlg is not null and an exception is thrown the exception is raised, otherwise a message is shown in a message box.
        /// </remarks>
        public void SaveEnvironment(OmniSearchStatus dlg)
        {
            try
            {
                if (dlg != null)
                    dlg.SetMessage("Saving environment...");
                if (this.PanelFile != null)
                    this.PanelFile.SaveFile(true);
            }
            catch (Exception e)
            {
                // When a dialog is supplied, errors are rethrown for it to handle; without one
                // they are shown in a message box.
                if (dlg != null)
                    throw;
                else
                    WelnetixMessageBox.Error(e);
            }

            // An exception already held by the dialog is raised here as well.
            if (dlg != null && dlg.Exception != null)
                throw dlg.Exception;
        }

        /// <summary>
        /// Refresh the Panel and set the Node Text from the Welnetix Env File.
        /// </summary>
        public void RefreshNode()
        {
            // Clearing the cache makes SetNodeText rebuild the text even when the name is
            // unchanged.
            this._environmentName = null;
            this.SetNodeText();
            this.ShowPanelFile();
        }

        /// <summary>
        /// The close environment.
        /// </summary>
        public void CloseEnvironment()
        {
            this.WelnetixEnvFile.CloseContent();
            this.OnSelected(false);
        }

        /// <summary>
        /// Close the Nodes inside this Node
        /// </summary>
        public void CloseNodes()
        {
            // This reverts to the file that was held before the last replace, and keeps the
            // current one if no replace followed construction.
            this.WelnetixEnvFile = this._origWelnetixEnvFile ?? this.WelnetixEnvFile;
            this.SetNodeIcon("envoffline", Properties.Resources.envoffline);
            this.Nodes.Clear();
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
        /// Adjust the Splitter Distance
        /// </summary>
        public void AdjustSplitterDistance()
        {
            if (this.WelnetixEnvFile.IsOpened && this.WelnetixEnvFile.HasLanridorFile)
            {
                this.Controller.Explorer.AdjustSplitterDistance();
                // This assumes PanelFile exists whenever the file is opened and has an lanridor file.
                this.PanelFile.AdjustSplitterDistance();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The show definition.
        /// </summary>
        private void ShowDefinition()
        {
            // Only the first table of the first database is used, so the content must hold at
            // least one of each.
            var createStatements = LanridorDL.FormatSql(this.WelnetixEnvFile.Content.Databases[0].Tables[0].CreateDDL("$FILENAME"));
            // Despite its name, this finds the last newline; everything from that newline on is
            // dropped.
            var firstComma = createStatements.LastIndexOf('\n');
            if ( firstComma != -1)
            {
                createStatements = createStatements.Substring(0, firstComma);
            }
            var detail = new WelnetixDefinition();
            this.Controller.ShowDefinition(detail.CreateRuntimeControl(createStatements), this.WelnetixEnvFile.Name + ".sql");
        }

        /// <summary>
        /// The initialize nodes.
        /// </summary>
        private void InitializeNodes()
        {
            this.Nodes.Clear();

            if (!this.WelnetixEnvFile.IsOpened)
            {
                this.SetNodeIcon("envoffline", Properties.Resources.envoffline);
            }
            else
            {
                if (this.WelnetixEnvFile.HasLanridorFile)
                {
                    // PanelFile is passed as it is at this point; from the constructor it is still
                    // null.
                    this.Nodes.Add(new WelnetixTreeNodeFileTable(this.Controller, this.WelnetixEnvFile, this.PanelFile));
                    this.Expand();
                    this.Controller.Explorer.AdjustSplitterDistance();
                }
                this.SetNodeIcon("environment", WelnetixResources.environment);
            }
        }

        private void SetTabPageText(WelnetixTabPage tabPage)
        {
            tabPage.SuspendLayout();
            tabPage.Text = String.Format("{0}{1}", this.WelnetixEnvFile.Name, this.WelnetixEnvFile.IsModified ? "*" : string.Empty);
            tabPage.ResumeLayout();
        }

        /// <summary>
        /// The cleanup panels.
        /// </summary>
        /// <param name="link">
        /// The link.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        private void CleanupPanels(bool link = true, bool file = true)
        {
            if (link)
            {
                if (this._linkPanel != null)
                {
                    this._linkPanel.Dispose();
                    this._linkPanel = null;
                }
            }

            if (file)
            {
                if (this.PanelFile != null)
                {
                    this.PanelFile.Dispose();
                    this.PanelFile = null;
                }
            }
        }

        /// <summary>
        /// The show panel link.
        /// </summary>
        private void ShowPanelLink()
        {
            if (this._linkPanel == null)
            {
                this._linkPanel = new WelnetixPanelLink(this.Controller);
                this._linkPanel.InitializePanel(this, this.WelnetixEnvFile.Host.IsConnected);
                // Only the file panel is disposed, keeping the newly created link panel.
                this.CleanupPanels(false);
            }

            this.Controller.SetTabContent(this, this._linkPanel);
            // The child nodes are rebuilt on every switch of panel, so the icon and the table
            // child follow the opened state.
            this.InitializeNodes();
        }

        /// <summary>
        /// The show panel file.
        /// </summary>
        private void ShowPanelFile()
        {
            if (this.PanelFile == null)
            {
                this.PanelFile = new WelnetixPanelFile(this.Controller);
                this.PanelFile.InitializePanel(WelnetixEnvFile);
                // The old link panel is disposed and the new file panel is kept.
                this.CleanupPanels(true, false);
            }

            this.PanelFile.UpdatePanel(this);
            this.Controller.SetTabContent(this, this.PanelFile);
            this.PanelFile.RefreshScroll();
            this.InitializeNodes();
            this.AdjustSplitterDistance();
        }

        /// <summary>
        /// Catch the Welnetix Environment File saving change event to update the Node Text
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void UpdateNodeText(object s, EventArgs e)
        {
            this.SetNodeText();
            // The menu is refreshed as well, so the save state follows the modified flag.
            this.Controller.UpdateMenuUI(this);
        }

        #endregion
    }
}
