using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
    /// <summary>
    /// File > Host > Connect: names a host, known or new, and connects to it. A known name gives
    /// back the known host, so the explorer keeps one node per host.
    /// </summary>
    internal class WelnetixDialogConnect : Form
    {
        internal readonly ComboBox comboHost;
        internal readonly Label labelStatus;
        private List<WelnetixHost> _hosts;

        public WelnetixHost LanridorConnection { get; private set; }

        public WelnetixDialogConnect(WelnetixController controller)
        {
            Text = "Connect to Host";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 120);

            var label = new Label { AutoSize = true, Location = new Point(12, 17), Text = "Host:" };
            comboHost = new ComboBox { Location = new Point(60, 14), Size = new Size(308, 21), DropDownStyle = ComboBoxStyle.DropDown };
            labelStatus = new Label { Location = new Point(12, 46), Size = new Size(356, 30), ForeColor = Color.Red };
            var buttonOk = new Button { Location = new Point(212, 85), Size = new Size(75, 23), Text = "Connect" };
            var buttonCancel = new Button { Location = new Point(293, 85), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttonOk.Click += (s, e) =>
            {
                if (Accept())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.AddRange(new Control[] { label, comboHost, labelStatus, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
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
        internal bool Accept()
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

        /// <summary>
        /// Connects the host, when not connected, under the "working" window; returns the error or
        /// null.
        /// </summary>
        internal static Exception Connect(WelnetixHost host)
        {
            if (host.IsConnected)
            {
                return null;
            }
            var status = new OmniSearchStatus();
            status.SetMessage("Connecting to {0}...", host.Name);
            status.ExecuteSync(host.PerformConnect);
            return status.Exception;
        }
    }
}
