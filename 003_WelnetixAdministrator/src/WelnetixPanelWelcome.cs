/*
 * Builds the welcome panel in code: a header and four links, each of which calls one controller
 * method when clicked. The links are placed at fixed positions rather than through a layout panel.
 * The tool strip is added after the fill panel, so it docks first and the panel fills the space
 * below it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The "Welcome!" tab of the two root nodes (Datasources, Saved Queries): where to start.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPanelWelcome : WelnetixUserControl
    {
        private WelnetixController Controller { get; set; }

        public WelnetixPanelWelcome(WelnetixController controller)
        {
            Controller = controller;

            var toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            toolStrip.Renderer = new Welnetix.OmniSearch.Windows.OmniSearchToolStripRenderer();
            var panel = new Panel { Dock = DockStyle.Fill };
            var header = new WelnetixHeaderLabel { AutoSize = true, Location = new Point(17, 23), Text = "Welcome to Welnetix" };
            panel.Controls.Add(header);

            // Each lambda reads Controller when clicked, not when it is created.
            AddLink(panel, 0, "Connect to a host", () => Controller.ConnectNewHost());
            AddLink(panel, 1, "Open an environment", () => Controller.OpenEnvironmentFile());
            AddLink(panel, 2, "Open a data file", () => Controller.OpenDataFile());
            AddLink(panel, 3, "Open a query", () => Controller.OpenQueryFile());

            Controls.Add(panel);
            Controls.Add(toolStrip);
        }

        private static void AddLink(Panel panel, int row, string text, MethodInvoker action)
        {
            // Rows are 22 pixels apart below the header: row 0 sits at y 46, and row 3 at 46 + 3 *
            // 22 = 112.
            var link = new LinkLabel { AutoSize = true, Location = new Point(17, 46 + row * 22), Text = text };
            link.LinkClicked += (s, e) => action();
            panel.Controls.Add(link);
        }
    }
}
