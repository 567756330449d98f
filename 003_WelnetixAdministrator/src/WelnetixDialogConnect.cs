using System;
using System.Collections.Generic;

namespace Welnetix.Administrator
{
    /// <summary>
    /// File > Host > Connect: names a host, known or new, and connects to it. A known name gives
    /// back the known host, so the explorer keeps one node per host.
    /// </summary>
    internal class WelnetixDialogConnect : WelnetixDialogHost
    {
        private List<WelnetixHost> _hosts;

        public WelnetixHost LanridorConnection { get; private set; }

        public WelnetixDialogConnect(WelnetixController controller)
            : base("Connect to Host", "Connect", false)
        {
        }

        public void InitializeDialog(List<WelnetixHost> hosts, WelnetixHost selected)
        {
            _hosts = hosts;
            foreach (var host in hosts)
            {
                comboHost.Items.Add(host);
            }
            comboHost.Text = selected != null ? selected.Name : string.Empty;
        }

        /// <summary>
        /// Takes the host of the typed name and connects it; on failure the reason is shown in the
        /// dialog, which stays open.
        /// </summary>
        internal override bool Accept()
        {
            string name = comboHost.Text.Trim();
            if (name.Length == 0)
            {
                labelStatus.Text = "Enter the name of a host.";
                return false;
            }

            var host = _hosts.Find(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase)) ?? new WelnetixHost(name);
            Exception ex = Connect(host);
            if (ex != null)
            {
                labelStatus.Text = ex.GetLanridorOdbcMessage();
                return false;
            }
            LanridorConnection = host;
            return true;
        }
    }
}
