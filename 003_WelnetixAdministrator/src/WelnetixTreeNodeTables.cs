/*
 * Folder node titled "Tables" that creates one table node per table of a database when it is
 * constructed. Its context menu adds tables; a successful add marks the environment file modified.
 * Selecting the folder forwards the selection to the enclosing database node or, failing that, the
 * environment node, so the folder shows its parent's panel.
 */
using System.Data.Odbc;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeTables : WelnetixTreeNode
    {
        private WelnetixEnvFile _lanridorEnvironmentFile;
        public WelnetixEnvFile LanridorEnvironmentFile { get { return _lanridorEnvironmentFile; } }
        /// <summary>
        /// The database whose tables are listed and to which Add Table adds.
        /// </summary>
        private LanridorDatabase _lanridorDatabase;
        public LanridorDatabase LanridorDatabase { get { return _lanridorDatabase; } }

        public WelnetixTreeNodeTables(WelnetixController controller, WelnetixEnvFile envFile, LanridorDatabase database) : base(controller, "Tables")
        {
            _lanridorEnvironmentFile = envFile;
            _lanridorDatabase = database;
            this.SetFolderIcon();
            // Children are built once here; tables added later come in through AddTreeNodeTable.
            foreach (LanridorTable table in database.Tables)
            {
                this.AddTreeNodeTable(table);
            }
        }

        protected override void OnOpeningContextMenuStrip()
        {
            //Adds Each menu item once when context menu is opened
            base.OnOpeningContextMenuStrip();
            if (ContextMenuStrip.Items.Count == 0) 
            { 
                // A non-null result from AddTable means a table was added, and only then is the
                // file flagged modified.
                ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add Table", null, 
                    (s, a) => { if (Controller.AddTable(this, _lanridorDatabase) != null) { _lanridorEnvironmentFile.SetModifiedFlag(true); } }, "AddTable"));
                ContextMenuStrip.Items.Add(new ToolStripSeparator());
                this.AddCloseMenuItems(true);
                this.AddSaveMenuItems(true);
                // A null table name with true applies the query items to the whole database
                // instead of one table.
                this.AddQueryMenuitems(_lanridorEnvironmentFile, null, true);
                this.AddExpandCollapseMenuItems(false);
            }

            //Update menu items before showing on every open
            WelnetixMenuItemFlags flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            this.UpdateCloseMenuUI(flags);
            this.UpdateSaveMenuUI(flags);
            this.UpdateExpandCollapseMenuUI(flags);
        }

        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            // Bug 65 - should always be true
            flags.IsConnected = true;
            
            // The controller's save and close all flags come first, then the environment node's.
            Controller.UpdateSaveCloseAllMenuFlags(flags);
            WelnetixTreeNodeEnvironment envNode = this.EnvironmentNode;
            if (envNode != null) { envNode.UpdateSaveCloseMenuFlags(flags); }
            this.UpdateExpandCollapseMenuFlags(flags);
        }

        #region OnEvents
        public override void OnSelected(bool doubleClick)
        {
            // The database node takes precedence over the environment node. If neither exists
            // nothing happens, and base.OnSelected is never called.
            WelnetixTreeNodeDatabase databaseNode = this.DatabaseNode;
            if (databaseNode != null)
            {
                databaseNode.OnSelected(doubleClick);
                return;
            }

            WelnetixTreeNodeEnvironment envirnmentNode = this.EnvironmentNode;
            if (envirnmentNode != null)
            {
                envirnmentNode.OnSelected(doubleClick);
                return;
            }
        }
        #endregion OnEvents

        /// <summary>
        /// The new node shares this folder's environment file and is returned so the caller can
        /// select or edit it.
        /// </summary>
        public WelnetixTreeNodeTable AddTreeNodeTable(LanridorTable lanridorTable)
        {
            WelnetixTreeNodeTable treeNode = new WelnetixTreeNodeTable(Controller, _lanridorEnvironmentFile, lanridorTable);
            Nodes.Add(treeNode);
            return treeNode;
        }
    }
}
