/*
 * Tree node for one table of an environment file. The table panel is created on first selection,
 * and EndEdit and tool tasks are forwarded to it. The node listens to the file's ModifiedChanged
 * event to drop a trailing asterisk from its text once the file is no longer modified, and it
 * removes that handler in Dispose.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.Metadata;
using Welnetix.Administrator.Properties;

namespace Welnetix.Administrator 
{
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeTable : WelnetixTreeNode
    {
        /// <summary>
        /// Null until the node is first selected.
        /// </summary>
        WelnetixPanelTable _panel;

        private WelnetixEnvFile _lanridorEnvironmentFile;
        public WelnetixEnvFile LanridorEnvironmentFile { get { return _lanridorEnvironmentFile; } }
        private LanridorTable _lanridorTable;
        public LanridorTable LanridorTable { get { return _lanridorTable; } }

        public WelnetixTreeNodeTable(WelnetixController controller, WelnetixEnvFile envFile, LanridorTable table) : base(controller, table.Name)
        {
            _lanridorEnvironmentFile = envFile;
            _lanridorTable = table;
            // Dispose removes this handler with a new delegate of the same method and target,
            // which matches the subscription.
            _lanridorEnvironmentFile.ModifiedChanged += new EventHandler(UpdateNodeText);
            this.SetNodeIcon("table", Resources.table);            

        }

        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();
            if (ContextMenuStrip.Items.Count == 0)
            {
                this.AddCloseMenuItems(true);
                this.AddSaveMenuItems(true);
                // The query items are scoped to this table's name; the Tables folder passes null
                // instead.
                this.AddQueryMenuitems(_lanridorEnvironmentFile, _lanridorTable.Name, false);
            }

            WelnetixMenuItemFlags flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);
            this.UpdateCloseMenuUI(flags);
            this.UpdateSaveMenuUI(flags);
        }

        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            // Bug 65 - should always be true
            flags.IsConnected = true;

            // Save and close all flags come from the controller first, then the owning environment
            // node, if any, adds its own flags.
            Controller.UpdateSaveCloseAllMenuFlags(flags);
            WelnetixTreeNodeEnvironment envNode = this.EnvironmentNode;
            if (envNode != null) { envNode.UpdateSaveCloseMenuFlags(flags); }
            
            // This node creates no child nodes, so every expand and collapse flag is cleared.
            flags.IsExpanded = flags.IsExpandedAll = flags.IsCollapsed = false;
        }

        #region OnEvents

        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);
            if (_panel == null || _panel.IsDisposed)
            {
                _panel = new WelnetixPanelTable(Controller);
                _panel.InitializePanel(this);
            }
            _panel.UpdatePanel();
            Controller.SetTabContent(this, _panel);
            _panel.RefreshScroll();
        }

        public override void EndEdit()
        {
            if (_panel != null && !_panel.IsDisposed)
            {
                _panel.EndEdit();
            }
        }


        public override void Dispose()
        {
            _lanridorEnvironmentFile.ModifiedChanged -= new EventHandler(UpdateNodeText);
            if (_panel != null) { _panel.Dispose(); }
            base.Dispose();
        }

        /// <summary>
        /// Uses _panel directly, so it requires the node to have been selected at least once.
        /// </summary>
        protected override void PerformToolUpdate(string task)
        {
            _panel.PerformToolUpdate(task);
        }

        private void UpdateNodeText(object sender, EventArgs e)
        {
            // Only removes the marker: text ending in an asterisk is reset to the plain table name
            // once the file is unmodified.
            if (!_lanridorEnvironmentFile.IsModified && Text.EndsWith("*"))
            {
                Text = _lanridorTable.Name;
            }
        }
        #endregion
    }
}
