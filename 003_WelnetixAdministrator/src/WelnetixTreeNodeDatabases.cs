namespace Welnetix.Administrator
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Welnetix.Administrator.Properties;
    using Welnetix.Metadata;

    /// <summary>
    /// The Databases Node represents the folder of Database objects.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeDatabases : WelnetixTreeNode
    {
        #region Private Instance Variables

        /// <summary>
        /// The _lanridor environment file.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTreeNodeDatabases"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="envFile">
        /// The env file.
        /// </param>
        public WelnetixTreeNodeDatabases(WelnetixController controller, WelnetixEnvFile envFile)
            : base(controller, "Databases")
        {
            // The field has to be set before the loop below, because the loop reads it through the
            // LanridorEnvironmentFile property.
            _lanridorEnvironmentFile = envFile;

            SetFolderIcon();

            // One child node is added per database, in the order the environment content lists
            // them; with no databases the folder stays empty.
            foreach (LanridorDatabase db in this.LanridorEnvironmentFile.Content.Databases)
                this.AddDatabase(db);
            this.Expand();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The Welnetix Environment File.
        /// </summary>
        public WelnetixEnvFile LanridorEnvironmentFile { get { return _lanridorEnvironmentFile; } }

        #endregion

        #region Public methods

        /// <summary>
        /// The on opening context menu strip.
        /// </summary>
        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            if (this.ContextMenuStrip.Items.Count == 0)
            {
                // The add actions are passed up to the environment node; when there is none, the
                // menu item does nothing.
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add Node", null, (s, a) => { var envNode = this.EnvironmentNode; if (envNode != null) envNode.AddNewNode(); }, "AddNode"));
                this.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add Database", null, (s, a) => { var envNode = this.EnvironmentNode; if (envNode != null) envNode.AddNewDatabase(); }, "AddDatabase"));
                this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

                this.AddCloseMenuItems(true);
                this.AddSaveMenuItems(true);
                this.AddQueryMenuitems(this.LanridorEnvironmentFile, null, true);
                this.AddExpandCollapseMenuItems(true); 
            }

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
            // The folder shares the menu flag logic of the database node: it always counts as
            // connected, and save and close state follow the environment node.
            flags.IsConnected = true;
            this.Controller.UpdateSaveCloseAllMenuFlags(flags);
            var envNode = this.EnvironmentNode;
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
            // Selecting the folder shows the environment's editor instead of a panel of its own.
            var envNode = this.EnvironmentNode;
            if (envNode != null)
                envNode.OnSelected(doubleClick);
        }

        /// <summary>
        /// The add database.
        /// </summary>
        /// <param name="db">
        /// The db.
        /// </param>
        /// <returns>
        /// The <see cref="WelnetixTreeNodeDatabase"/>.
        /// </returns>
        public WelnetixTreeNodeDatabase AddDatabase(LanridorDatabase db)
        {
            // The new node is appended after the existing ones and returned, so the caller can
            // select or expand it.
            var databaseNode = new WelnetixTreeNodeDatabase(this.Controller, _lanridorEnvironmentFile, db);
            this.Nodes.Add(databaseNode);
            return databaseNode;
        }
        #endregion
    }
}
