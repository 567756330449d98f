/*
 * Gives a label the shared OmniSearch panel colours at run time; in the Windows Forms designer the
 * constructor returns before setting them, so the default colours stay.
 */
namespace Welnetix.Administrator

{

    using System.Windows.Forms;

    using Welnetix.OmniSearch.Windows;

    using System.ComponentModel;



    [ToolboxItem(false)]

    internal class WelnetixHeaderLabel : Label

    {

        public WelnetixHeaderLabel()

        {

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)

            {

                return;

            }



            ForeColor = OmniSearch.PanelForeColor;

            BackColor = OmniSearch.PanelBackColor;

        }

    }

}
