using System.Collections.Generic;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Chooses a host and an environment file on it (File > Open > Environment, and the
    /// environment of a new query). A file that the explorer already knows gives back its
    /// WelnetixEnvFile.
    /// </summary>
    internal class WelnetixDialogOpen : WelnetixDialogHost
    {
        private WelnetixController Controller { get; set; }

        public WelnetixEnvFile LanridorEnvironmentFile { get; private set; }

        public WelnetixDialogOpen(WelnetixController controller)
            : base("Open Welnetix Environment File", "Open", true)
        {
            Controller = controller;
        }

        public void InitializeDialog(List<WelnetixHost> hosts, WelnetixHost selected)
        {
            InitializeHosts(hosts, selected);
        }

        protected override FileDialog NewBrowseDialog()
        {
            return new OpenFileDialog { CheckFileExists = true };
        }

        /// <summary>
        /// Connects the host if needed and checks that the file is there; on failure the reason is
        /// shown in the dialog, which stays open.
        /// </summary>
        internal override bool Accept()
        {
            return AcceptFile("Choose a host and an environment file.", (host, fileName, fileID) =>
            {
                if (fileID == null)
                {
                    labelStatus.Text = string.Format("{0} was not found on {1}.", fileName, host.Name);
                    return false;
                }
                LanridorEnvironmentFile = Controller.GetEnvironmentFile(host, fileID) ?? new WelnetixEnvFile(host, fileName, fileID, true);
                return true;
            });
        }
    }
}
