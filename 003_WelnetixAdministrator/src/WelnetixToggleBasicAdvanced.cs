/*
 * A two-button Basic/Advanced toggle in which index 1 means Advanced. Initialize shows it only for
 * an enterprise-licensed host with a simple environment and sets the starting mode from the
 * environment file. A click passes the mode to the controller, unless the environment is not
 * simple and Basic was picked, in which case it shows a message and forces Advanced back on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
  [ToolboxItem(false)]
  internal class WelnetixToggleBasicAdvanced : WelnetixToggleButtonGroup
  {
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AdvancedMode
    {
      get { return SelectedIndex == 1; }
      set { SelectedIndex = value ? 1 : 0; }
    }

    public WelnetixToggleBasicAdvanced()
    {
      // In the designer no buttons are added, so the constructor stops here.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;

      BoldText = false;
      AddButtons(new string[] { "Basic", "Advanced" });
    }

    public void Initialize(WelnetixController controller, WelnetixEnvFile envFile)
    {
      Visible = envFile.Host.IsEnterpriseLicense && envFile.IsSimpleEnvironment;
      if (Visible)
      {
        AdvancedMode = envFile.AdvancedMode;

        // A new handler is attached on each call that leaves the control visible, so calling
        // Initialize twice runs two handlers per click.
        ButtonClick += delegate(object s, EventArgs a)
        {
          if (!envFile.IsSimpleEnvironment && !AdvancedMode)
          {
            WelnetixMessageBox.Info("This environment requires advanced view");
            AdvancedMode = true;
          }
          else
          {
            controller.SetAdvancedMode(AdvancedMode);
          }
        };
      }
    }
  }
}
