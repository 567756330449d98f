/*
 * Shows the one table of a data file as an expanded tree node whose children are a header row
 * followed by one row per column. The constructor measures four text fields with the explorer's
 * graphics and font: column name, datatype, index type and index options. It keeps the widest
 * width of each in a single ColumnTable, and every child node receives that same instance, so all
 * rows line up. The first child gets a null column, which the code's own comment calls the print
 * header. Selecting the node passes the file node to the file panel and shows that panel as tab
 * content.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data.Odbc;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.Metadata;
using Welnetix.Administrator.Properties;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    internal class WelnetixTreeNodeFileTable : WelnetixTreeNode
    {
        /// <summary>
        /// May be null; OnSelected skips the panel when it is null or disposed.
        /// </summary>
        private WelnetixPanelFile _panelFile;

        private WelnetixEnvFile _lanridorEnvironmentFile;
        public WelnetixEnvFile LanridorEnvironmentFile { get { return _lanridorEnvironmentFile; } }

        /// <summary>
        /// Always reads the first table of the first database, so the file content must hold at
        /// least one of each.
        /// </summary>
        public LanridorTable LanridorTable { get { return _lanridorEnvironmentFile.Content.Databases[0].Tables[0]; } }

        public WelnetixTreeNodeFileTable(WelnetixController controller, WelnetixEnvFile envFile, WelnetixPanelFile panelFile) : base(controller, null)
        {
            _lanridorEnvironmentFile = envFile;
            _panelFile = panelFile;

            this.Text = LanridorTable.Name;
            this.SetNodeIcon("table", Resources.table);

            // Measure space required for each value to provide uniform columns.
            using (Graphics graphics = controller.Explorer.CreateGraphics())
            {
                WelnetixTreeNodeFileColumn.ColumnTable ct = new WelnetixTreeNodeFileColumn.ColumnTable();

                // Adjust lengths by measuring the header
                Font font = this.Controller.Explorer.Font;
                // The header texts seed each width, so a field is never narrower than its heading
                // even when every value is shorter.
                ct.NameLength = ct.MaxLength(graphics, font, ct.NameLength, "Column Name");
                ct.DatatypeLength = ct.MaxLength(graphics, font, ct.DatatypeLength, "Datatype");
                ct.IndexLength = ct.MaxLength(graphics, font, ct.IndexLength, "Index");
                ct.OptionLength = ct.MaxLength(graphics, font, ct.OptionLength, "Index Options");

                foreach (LanridorColumn lanridorColumn in LanridorTable.Columns)
                {
                    ct.NameLength = ct.MaxLength(graphics, font, ct.NameLength, lanridorColumn.Name);
                    ct.DatatypeLength = ct.MaxLength(graphics, font, ct.DatatypeLength, lanridorColumn.Datatype.ToString());
                    // Index and option widths grow only for columns with a simple index; other
                    // columns leave those two widths at their header size.
                    if (lanridorColumn.hasSimpleIndex)
                    {
                        ct.IndexLength = ct.MaxLength(graphics, font, ct.IndexLength, WelnetixEnum.Get(lanridorColumn.Index.Type).ToString());
                        WelnetixIndexOptions oios = new WelnetixIndexOptions(lanridorColumn.Index, false);
                        ct.OptionLength = ct.MaxLength(graphics, font, ct.OptionLength, oios.ToString());
                    }
                }
                // The total space is derived from the sum of the four widths, measured after every
                // column has been seen.
                ct.TotalSpace = ct.MeasureSpace(graphics, font, ct.NameLength + ct.DatatypeLength + ct.IndexLength + ct.OptionLength);

                //Add child nodes for each column after the print header
                Nodes.Add(new WelnetixTreeNodeFileColumn(Controller, _lanridorEnvironmentFile, null, _panelFile, ct));
                // Every column node shares the same ct, so widths found here apply to all rows,
                // including the header added just before.
                foreach (LanridorColumn lanridorColumn in LanridorTable.Columns)
                {
                    Nodes.Add(new WelnetixTreeNodeFileColumn(Controller, _lanridorEnvironmentFile, lanridorColumn, _panelFile, ct));
                }
            }
            this.Expand();
        }

        protected override void OnOpeningContextMenuStrip()
        {
            //Adds Each menu item once when context menu is opened
            base.OnOpeningContextMenuStrip();
            // The strip stays populated after the first open, so items are added only once and
            // later opens only refresh their state.
            if (ContextMenuStrip.Items.Count == 0)
            {
                this.AddCloseMenuItems(false);
                this.AddExpandCollapseMenuItems(true);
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
            // The node always reports itself as opened before the expand and collapse flags are
            // filled.
            flags.IsOpened = true;
            this.UpdateExpandCollapseMenuFlags(flags);
        }

        #region OnEvents

        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);
            // With no live panel, selection does nothing beyond the base handling.
            if (_panelFile != null && !_panelFile.IsDisposed)
            {
                _panelFile.UpdatePanel(this.FileNode);
                Controller.SetTabContent(this, _panelFile);
                _panelFile.RefreshScroll();
            }
        }

        #endregion
    }
}
