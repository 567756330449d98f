using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The pop-up window that holds a WelnetixPopUpPage below (or above) a grid cell.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixDropDownWindow : ToolStripDropDown
    {
        private ToolStripControlHost _host;

        public WelnetixDropDownWindow()
        {
            AutoSize = false;
            Padding = Padding.Empty;
        }

        /// <summary>
        /// The control shown in the window; it fills it.
        /// </summary>
        public Control Content
        {
            set
            {
                Size = value.Size;
                _host = new ToolStripControlHost(value) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty, Size = Size };
                Items.Add(_host);
            }
        }

        /// <summary>
        /// The control the window belongs to; it gets the focus back when the window closes.
        /// </summary>
        public new Control OwnerItem { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_host != null)
            {
                _host.Size = Size;
            }
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            if (OwnerItem != null && !OwnerItem.IsDisposed)
            {
                OwnerItem.Focus();
            }
        }
    }
}
