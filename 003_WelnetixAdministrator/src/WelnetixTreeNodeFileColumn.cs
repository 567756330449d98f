/*
 * Draws one row of a column grid inside the tree: a header row when the node is built without a
 * column, otherwise a row with name, datatype, index type and index options. Cell widths in pixels
 * come from a ColumnTable passed in at construction, so rows given the same instance line up. The
 * node text is only padding spaces that give the tree wide enough bounds, and DrawNode paints the
 * cells itself. Selecting a row shows the file panel given at construction.
 */
using Welnetix.Library;
using Welnetix.OmniSearch.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixTreeNodeFileColumn : WelnetixTreeNode
    {
        WelnetixPanelFile _panelFile = null;
        WelnetixEnvFile _lanridorEnvironmentFile;
        string _columnName;
        string _columnDatatype;
        /// <summary>
        /// Set only for a column with a simple index, and _indexOptions only when that index also
        /// has options; null leaves the cell empty.
        /// </summary>
        string _columnIndex;
        string _indexOptions;
        private ColumnTable _columnTable;

        /// <summary>
        /// Holds the pixel widths of the four cells and a padding count in spaces.
        /// </summary>
        public class ColumnTable
        {
            public int NameLength
            {
                get;
                set;
            }

            public int DatatypeLength
            {
                get;
                set;
            }

            public int IndexLength
            {
                get;
                set;
            }

            public int OptionLength
            {
                get;
                set;
            }

            public int TotalSpace
            {
                get;
                set;
            }

            /// <summary>
            /// Turns a pixel width into a count of spaces, rounded down plus one: 100 px with a 4
            /// px space gives 26.
            /// </summary>
            public int MeasureSpace(Graphics g, Font font, int length)
            {
                Size space = TextRenderer.MeasureText(g, " ", font);
                return (length / space.Width) + 1;
            }

            /// <summary>
            /// Grows a running maximum to fit txt plus one space: with maxLength 80 and a 60 px
            /// text plus a 4 px space, textLen is 64 and 80 is kept.
            /// </summary>
            public int MaxLength(Graphics g, Font font, int maxLength, string txt)
            {
                Size colSize = TextRenderer.MeasureText(g, txt, font);
                Size space = TextRenderer.MeasureText(g, " ", font);
                Int32 textLen = colSize.Width + space.Width;
                return (maxLength > textLen) ? maxLength : textLen;
            }
        }

        public WelnetixTreeNodeFileColumn(WelnetixController controller, WelnetixEnvFile envFile, Welnetix.Metadata.LanridorColumn column, WelnetixPanelFile panelFile, ColumnTable columnTable)
            : base(controller, string.Empty)
        {
            _lanridorEnvironmentFile = envFile;
            _panelFile = panelFile;
            _columnTable = columnTable;

            if (column != null)
            {
                _columnName = column.Name;
                _columnDatatype = column.Datatype.ToString();
                if (column.hasSimpleIndex)
                {
                    _columnIndex = WelnetixEnum.Get(column.Index.Type).ToString();
                    if (column.Index.Options.Length > 0)
                    {
                        WelnetixIndexOptions opts = new WelnetixIndexOptions(column.Index, false);
                        _indexOptions = opts.ToString();
                    }
                }
            }

            this.SetNodeIcon("blank", Welnetix.Administrator.Properties.Resources.blank);
            // The text is all spaces, TotalSpace + 70 of them, for example 100 when TotalSpace is
            // 30; it is never shown and only widens the node bounds used by DrawNode.
            this.Text = "".PadLeft(_columnTable.TotalSpace + 70);
            // The header row gets a tooltip of a single NUL character instead of a column name.
            this.ToolTipText = (column != null) ? column.Name : "\0";
        }

        public override void DrawNode(DrawTreeNodeEventArgs e)
        {
            Font font = e.Node.NodeFont;
            if (font == null)
            {
                font = this.TreeView.Font;
            }

            Color fore = e.Node.ForeColor;
            Color back = e.Node.BackColor;
            Color color = Color.Gray;
            // The header row uses the panel colours, while data rows keep the node's own colours.
            if (_columnName == null)
            {
                fore = Welnetix.OmniSearch.Windows.OmniSearch.PanelForeColor;
                back = Welnetix.OmniSearch.Windows.OmniSearch.PanelBackColor;
            }

            Rectangle rc = e.Node.Bounds;
            rc.Y--;
            // The cell row starts 36 px left of the node bounds and 1 px higher; the header is
            // then moved 2 px down.
            rc.X -= 36;

            if (_columnName == null)
            {
                rc.Y += 2;
                using (Pen pen = new Pen(color))
                {
                    using (Brush brush = new SolidBrush(back))
                    {
                        rc.Width = _columnTable.NameLength;
                        e.Graphics.DrawRectangle(pen, rc);
                        e.Graphics.FillRectangle(brush, rc);
                        // Text is inset 3 px from the cell edge and X is restored before moving
                        // on, so each cell starts exactly at the sum of the previous widths.
                        rc.X += 3;
                        TextRenderer.DrawText(e.Graphics, "Column Name", font, rc, fore, back, TextFormatFlags.VerticalCenter);
                        rc.X -= 3;

                        // Cells sit side by side: with NameLength 120 and DatatypeLength 80,
                        // Datatype starts at X+120 and Index at X+200.
                        rc.X += _columnTable.NameLength;
                        rc.Width = _columnTable.DatatypeLength;
                        e.Graphics.DrawRectangle(pen, rc);
                        e.Graphics.FillRectangle(brush, rc);
                        rc.X += 3;
                        TextRenderer.DrawText(e.Graphics, "Datatype", font, rc, fore, back, TextFormatFlags.VerticalCenter);
                        rc.X -= 3;

                        rc.X += _columnTable.DatatypeLength;
                        rc.Width = _columnTable.IndexLength;
                        e.Graphics.DrawRectangle(pen, rc);
                        e.Graphics.FillRectangle(brush, rc);
                        rc.X += 3;
                        TextRenderer.DrawText(e.Graphics, "Index", font, rc, fore, back, TextFormatFlags.VerticalCenter);
                        rc.X -= 3;

                        rc.X += _columnTable.IndexLength; 
                        rc.Width = _columnTable.OptionLength;
                        e.Graphics.DrawRectangle(pen, rc);
                        e.Graphics.FillRectangle(brush, rc);
                        rc.X += 3;
                        TextRenderer.DrawText(e.Graphics, "Index Options", font, rc, fore, back, TextFormatFlags.VerticalCenter);
                        rc.X -= 3;
                    }
                }
                return;
            }

            using (Pen pen = new Pen(color))
            {
                rc.Width = _columnTable.NameLength;
                // Data rows draw top and bottom lines for every cell, but vertical lines only at
                // the left of the first cell and the right of the last.
                DrawBorder(e.Graphics, pen, rc, true, false);
                rc.X += 3;
                TextRenderer.DrawText(e.Graphics, _columnName, font, rc, fore, back, TextFormatFlags.VerticalCenter);
                rc.X -= 3;

                rc.X += _columnTable.NameLength;
                rc.Width = _columnTable.DatatypeLength;
                DrawBorder(e.Graphics, pen, rc, false, false);
                rc.X += 3;
                TextRenderer.DrawText(e.Graphics, _columnDatatype, font, rc, fore, back, TextFormatFlags.VerticalCenter);
                rc.X -= 3;

                rc.X += _columnTable.DatatypeLength;
                rc.Width = _columnTable.IndexLength;
                DrawBorder(e.Graphics, pen, rc, false, false);
                if (_columnIndex != null)
                {
                    rc.X += 3;
                    TextRenderer.DrawText(e.Graphics, _columnIndex, font, rc, fore, back, TextFormatFlags.VerticalCenter);
                    rc.X -= 3;
                }

                rc.X += _columnTable.IndexLength;
                rc.Width = _columnTable.OptionLength;
                DrawBorder(e.Graphics, pen, rc, false, true);
                if (_indexOptions != null)
                {
                    rc.X += 3;
                    TextRenderer.DrawText(e.Graphics, _indexOptions, font, rc, fore, back, TextFormatFlags.VerticalCenter);
                    rc.X -= 3;
                }
            }
        }

        private void DrawBorder(Graphics g, Pen pen, Rectangle rc, bool leftBorder, bool rightBorder)
        {
            if (leftBorder)
            {
                g.DrawLine(pen, new Point(rc.Left, rc.Top), new Point(rc.Left, rc.Bottom));
            }

            g.DrawLine(pen, new Point(rc.Left, rc.Top), new Point(rc.Right, rc.Top));
            g.DrawLine(pen, new Point(rc.Left, rc.Bottom), new Point(rc.Right, rc.Bottom));
            if (rightBorder)
            {
                g.DrawLine(pen, new Point(rc.Right, rc.Top), new Point(rc.Right, rc.Bottom));
            }
        }

        protected override void OnOpeningContextMenuStrip()
        {
            base.OnOpeningContextMenuStrip();

            if (this.ContextMenuStrip.Items.Count == 0)
            {
                this.AddCloseMenuItems(false);
                this.AddExpandCollapseMenuItems(false);
            }

            WelnetixMenuItemFlags flags = new WelnetixMenuItemFlags();
            this.UpdateMenuFlags(flags);

            this.UpdateCloseMenuUI(flags);
            this.UpdateSaveMenuUI(flags);
            this.UpdateExpandCollapseMenuUI(flags);
        }

        public override void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            // A column row always reports itself as opened, so only the expand and collapse state
            // comes from the node.
            flags.IsOpened = true;
            this.UpdateExpandCollapseMenuFlags(flags);
        }

        public override void OnSelected(bool doubleClick)
        {
            base.OnSelected(doubleClick);

            // Selecting a row refreshes the shared file panel for the owning file node and shows
            // it, unless that panel is gone or disposed.
            if (_panelFile != null && !_panelFile.IsDisposed)
            {
                _panelFile.UpdatePanel(this.FileNode);
                Controller.SetTabContent(this, _panelFile);
                _panelFile.RefreshScroll();
            }
        }
    }
}
