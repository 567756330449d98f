using System;
using System.Net;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    static class Program
    {
        /// <summary>
        /// Starts the local engine (%WELNETIX_HOME%\bin\welnetix.exe) on this machine's port and
        /// opens the administrator on the saved settings; a failed start is reported and the
        /// window opens without it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => WelnetixMessageBox.Error(e.Exception);

            WelnetixSettings settings = WelnetixSettings.Read();
            WelnetixHost localHost = new WelnetixHost(Dns.GetHostName());
            WelnetixApp app = new WelnetixApp(WelnetixHost.GetPort());
            if (!app.Start())
            {
                app = null;
            }

            Application.Run(new WelnetixFormMain(settings, localHost, app));
        }
    }
}
