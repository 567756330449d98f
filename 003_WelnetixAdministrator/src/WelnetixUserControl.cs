/*
 * Base user control with refresh and close hooks that do nothing until overridden; its window
 * creation parameters pass through WelnetixStaticClass.SetDoubleBuffered.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    internal class WelnetixUserControl : UserControl
    {
        public virtual void RefreshContent() {}
        public virtual void Close(CancelEventArgs e) {}

        protected override CreateParams CreateParams
        {
            get
            {
                return WelnetixStaticClass.SetDoubleBuffered(this, (base.CreateParams));
            }
        }
    }
}
