using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Welnetix.Administrator
{
    [ToolboxItem( false )]
    class WelnetixAnchorButton : Button
    {
        UserControl _page;
        Size        _distance;


        /// <summary>
        /// Call once after the page and button are laid out; the saved distances are what
        /// AdjustSize restores.
        /// </summary>
        public void Initialize( UserControl page )
        {
            _page = page;

            // Save distance of button to bottom/right edges of page
            _distance = new Size( _page.Width - this.Location.X, _page.Height - this.Location.Y );
        }


        public void AdjustSize()
        {
            _page.SuspendLayout();
            // Example: button at X 200 with saved width distance 90 gives a page width of 290.
            _page.Width  = this.Location.X + _distance.Width;
            _page.Height = this.Location.Y + _distance.Height + 8; // Extra height airspace necessary for toolstrip at runtime
            _page.ResumeLayout();
        }
    }
}
