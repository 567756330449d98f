namespace Welnetix.Administrator
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Welnetix.Administrator.Properties;
    using Welnetix.Metadata;

    /// <summary>
    /// The Database Node represents a Database object.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeDatabase : WelnetixTreeNode
    {
        #region Private Instance Variables

        /// <summary>
        /// The _panel.
        /// </summary>
        private WelnetixPanelDatabase _panel;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTreeNodeDatabase"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="envFile">
        /// The env file.
        /// </param>
        /// <param name="database">
        /// The database.
        /// </param>
        public WelnetixTreeNodeDatabase(WelnetixController controller, WelnetixEnvFile envFile, LanridorDatabase database)
            : base(controller, database.Name)
        {
            // The node keeps the database object itself, so the label can be refreshed from its
            // current name whenever the environment file reports a change.
            LanridorDatabase = database;
            LanridorEnvironmentFile = envFile;
            // This subscription is removed in Dispose; a node left undisposed stays reachable from
            // the environment file through this handler.
            this.LanridorEnvironmentFile.ModifiedChanged += this.UpdateNodeText;

            this.SetNodeIcon("database", Resources.database);

            // Every database node is built with its tables child already attached, so the tables
            // subtree exists before the node is first expanded.
            this.Nodes.Add(new WelnetixTreeNodeTables(controller, envFile, database));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets LanridorEnvironmentFile.
        /// </summary>
        public WelnetixEnvFile LanridorEnvironmentFile { get; private set; }

        /// <summary>
        /// Gets LanridorDatabase.
        /// </summary>
        public LanridorDatabase LanridorDatabase { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The on opening context menu strip.
        /// </summary>
        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            // The menu items are built only once, on the first opening; every later opening reuses
            // them and only refreshes their state below.
            if (this.ContextMenuStrip.Items.Count == 0)
            {
                // These handlers go through _panel, which is only created in OnSelected, so the
                // node has to have been selected before these items do anything.
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add Table", null, (s, a) => this._panel.AddTable(), "AddTable"));
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add Index Group", null, (s, a) => this._panel.AddIndexGroup(), "AddIndexGroup"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddCloseMenuItems(true);
                this.AddSaveMenuItems(true);
                this.AddQueryMenuitems(this.LanridorEnvironmentFile, null, true);
                this.AddExpandCollapseMenuItems(true); 
            }

            // A fresh flags object is filled on every opening, so enabled and visible states
            // follow the current state of the file rather than a cached one.
            var flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            this.UpdateCloseMenuUI(flags);
            this.UpdateSaveMenuUI(flags);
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
            // A database node always counts as connected, because it can only exist under an
            // environment file whose content has been loaded.
            flags.IsConnected = true;
            this.Controller.UpdateSaveCloseAllMenuFlags(flags);
            var envNode = this.EnvironmentNode;
            // Save and close state come from the enclosing environment node; without one, the
            // flags keep only what the controller set.
            if (envNode != null)
                envNode.UpdateSaveCloseMenuFlags(flags);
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

            // The panel is rebuilt when it has been disposed, for example after its tab was
            // closed, and is otherwise reused so edits made in it are kept.
            if (this._panel == null || this._panel.IsDisposed)
            {
                this._panel = new WelnetixPanelDatabase(this.Controller);
                this._panel.InitializePanel(this);
            }

            this._panel.UpdatePanel();
            // UpdatePanel runs before the panel is put into the tab, and RefreshScroll runs after,
            // once the panel is shown.
            this.Controller.SetTabContent(this, this._panel);
            this._panel.RefreshScroll();
        }

        /// <summary>
        /// The end edit.
        /// </summary>
        public override void EndEdit()
        {
            // Ending an edit is a no-op when the panel was never created or has already been
            // disposed.
            if (this._panel != null && !this._panel.IsDisposed)
            {
                this._panel.EndEdit();
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public override void Dispose()
        {
            this.LanridorEnvironmentFile.ModifiedChanged -= this.UpdateNodeText;
            if (this._panel != null)
                this._panel.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Perform the Tool Update.
        /// </summary>
        /// <param name="task">
        /// The task.
        /// </param>
        protected override void PerformToolUpdate(string task)
        {
            // This assumes the panel exists, that is, that the node has been selected at least
            // once.
            this._panel.PerformToolUpdate(task);
        }
        #endregion

        #region Methods

        /// <summary>
        /// The update node text.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void UpdateNodeText(object sender, EventArgs e)
        {
            // Comparing the text first avoids a relayout of the tree on every modified-flag change
            // that leaves the name the same.
            if (this.Text != this.LanridorDatabase.Name)
            {
                this.TreeView.SuspendLayout();
                this.Text = this.LanridorDatabase.Name;
                this.TreeView.ResumeLayout();
            }
        }

        #endregion
    }
}
