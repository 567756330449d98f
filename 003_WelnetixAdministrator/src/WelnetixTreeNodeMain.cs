namespace Welnetix.Administrator
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The Data Sources Node represents the root node for the tree view exploring a Welnetix Environment.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeMain : WelnetixTreeNode
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTreeNodeMain"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="lanridorHost">
        /// The lanridor host.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        public WelnetixTreeNodeMain(WelnetixController controller, WelnetixHost lanridorHost, string text, bool savedQueries)
            : base(controller, text)
        {
            // SavedQueries is set before GetHostNode runs, so it is already in place when the
            // first host node is built.
            this.SavedQueries = savedQueries;
            this.SetFolderIcon();
            // This creates the host node up front, so the tree shows the host even before any
            // datasource is added to it.
            this.GetHostNode(lanridorHost);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Page property to manage selections.
        /// </summary>
        public WelnetixPanelWelcome Panel { get; set; }

        /// <summary>
        /// Page property to manage selections.
        /// </summary>
        public WelnetixTabPage Page { get; set; }

        public bool SavedQueries { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The add datasource.
        /// </summary>
        /// <param name="lanridorHost">
        /// The lanridor host.
        /// </param>
        /// <param name="lanridorEnvFile">
        /// The lanridor env file.
        /// </param>
        public void AddDatasource(WelnetixHost lanridorHost, WelnetixEnvFile lanridorEnvFile)
        {
            // Environment files and plain files get different child node types under the same host
            // node.
            if (lanridorEnvFile.IsEnvironmentFile)
            {
                this.GetHostNode(lanridorHost).AddEnvironmentNode(lanridorEnvFile);
            }
            else
            {
                this.GetHostNode(lanridorHost).AddFileNode(lanridorEnvFile);
            }
        }

        /// <summary>
        /// The add query.
        /// </summary>
        /// <param name="lanridorHost">
        /// The lanridor host.
        /// </param>
        /// <param name="queryFile">
        /// The query file.
        /// </param>
        public void AddQuery(WelnetixHost lanridorHost, string queryFile)
        {
            this.GetHostNode(lanridorHost).AddQueryNode(queryFile);
        }

        /// <summary>
        /// Gets the Host Node for the Welnetix Host.
        /// </summary>
        /// <param name="lanridorHost">
        /// The Welnetix Host.
        /// </param>
        /// <param name="create">
        /// The create.
        /// </param>
        /// <returns>
        /// The <see cref="WelnetixTreeNodeHost"/>.
        /// </returns>
        public WelnetixTreeNodeHost GetHostNode(WelnetixHost lanridorHost, bool create = true)
        {
            WelnetixTreeNodeHost hostNode = null;

            // This loop assumes that every child of this node is a host node; a child of another
            // type would throw an invalid cast here.
            foreach (WelnetixTreeNodeHost hnode in this.Nodes)
            {
                // Hosts are matched by reference, not by name, so two host objects with the same
                // name get separate nodes.
                if (ReferenceEquals(hnode.LanridorHost, lanridorHost))
                {
                    hostNode = hnode;
                    break;
                }
            }

            // With create set to false, a host that is not found yields null.
            if (hostNode == null && create)
            {
                hostNode = new WelnetixTreeNodeHost(this.Controller, lanridorHost);
                this.Nodes.Add(hostNode);
                this.Expand();
            }

            return hostNode;
        }

        /// <summary>
        /// The on opening context menu strip.
        /// </summary>
        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            if (this.ContextMenuStrip.Items.Count == 0)
            {
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("New...", null, (s, a) => this.Controller.CreateNewQueryFile(), "New"));
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Open...", null, (s, a) => this.Controller.OpenQueryFile(), "Open"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddSaveCloseAllMenuItems();
                this.AddExpandCollapseMenuItems(true); 
            }

            var flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            this.UpdateNewOpenMenuUI(flags);
            this.UpdateSaveCloseAllMenuUI(flags);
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
            // The root node has no file of its own, so single-file state is cleared before the
            // controller adds its global save and close-all state.
            flags.IsModified = flags.AllowSaveAs = flags.IsOpened = false;
            this.Controller.UpdateSaveCloseAllMenuFlags(flags);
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

            if (this.Panel == null || this.Panel.IsDisposed)
            {
                this.Panel = new WelnetixPanelWelcome(this.Controller) { Dock = DockStyle.Fill };
            }
            this.Controller.SetTabContent(this, this.Panel);
            // All main nodes share one welcome panel and tab page, so selecting any root shows the
            // same tab instead of opening another one.
            foreach (WelnetixTreeNodeMain t in this.Controller.MainNodes)
                if (!ReferenceEquals(t, this))
                {
                    t.Panel = this.Panel;
                    t.Page = this.Page;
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
            // The welcome page is recreated if its tab was closed and disposed.
            if (this.Page == null || this.Page.IsDisposed)
            {
                this.Page = new WelnetixTabPage();
                this.Page.Text = this.Page.ToolTipText = "Welcome!";
                this.Page.SetIcon("welcome", Properties.Resources.welcome);
            }

            return this.Page;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The dispose.
        /// </summary>
        public override void Dispose()
        {
            // Disposing the panel here also affects the other main nodes, since they may hold a
            // reference to the same panel.
            if (this.Panel != null)
                this.Panel.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
