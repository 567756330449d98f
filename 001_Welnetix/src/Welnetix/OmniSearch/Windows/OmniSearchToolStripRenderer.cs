using System.Windows.Forms;

namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// The flat look of the menu and tool strips: square edges and no border line under a strip
    /// (drop-down menus keep theirs).
    /// </summary>
    public class OmniSearchToolStripRenderer : ToolStripProfessionalRenderer
    {
        public OmniSearchToolStripRenderer()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }
}
