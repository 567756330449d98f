using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// A page that WelnetixPopUpPage shows below a grid cell. While it is in the pop-up, a key typed
    /// in it is looked up among no menu shortcuts: Mono's menu items take the top window of a key
    /// for a form, and that of the pop-up is the drop-down window, so the lookup would fail. The
    /// page is the first container the key meets, so neither the pop-up nor its window can stop it
    /// earlier.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPopUpContent : UserControl
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return TopLevelControl is Form && base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
