using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Chooses a host and an environment file on it (File > Open > Environment, and the
    /// environment of a new query). A file that the explorer already knows gives back its
    /// WelnetixEnvFile.
    /// </summary>
    internal class WelnetixDialogOpen : Form
    {
        internal readonly ComboBox comboHost;
        internal readonly TextBox textFile;
        internal readonly Label labelStatus;
        private readonly Button _buttonBrowse;

        private WelnetixController Controller { get; set; }

        public WelnetixEnvFile LanridorEnvironmentFile { get; private set; }

        public WelnetixDialogOpen(WelnetixController controller)
        {
            Controller = controller;
            Text = "Open Welnetix Environment File";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 150);

            var labelHost = new Label { AutoSize = true, Location = new Point(12, 17), Text = "Host:" };
            comboHost = new ComboBox { Location = new Point(60, 14), Size = new Size(408, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            var labelFile = new Label { AutoSize = true, Location = new Point(12, 47), Text = "File:" };
            textFile = new TextBox { Location = new Point(60, 44), Size = new Size(372, 20) };
            _buttonBrowse = new Button { Location = new Point(438, 43), Size = new Size(30, 22), Text = "..." };
            labelStatus = new Label { Location = new Point(12, 76), Size = new Size(456, 30), ForeColor = Color.Red };
            var buttonOk = new Button { Location = new Point(312, 115), Size = new Size(75, 23), Text = "Open" };
            var buttonCancel = new Button { Location = new Point(393, 115), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };

            // Only this machine's files can be browsed; a remote file name is typed.
            comboHost.SelectedIndexChanged += (s, e) => _buttonBrowse.Enabled = comboHost.SelectedItem != null && ((WelnetixHost)comboHost.SelectedItem).IsLocal;
            _buttonBrowse.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Environment Files (*.xml)|*.xml|All Files (*.*)|*.*";
                    dlg.CheckFileExists = true;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        textFile.Text = dlg.FileName;
                    }
                }
            };
            buttonOk.Click += (s, e) =>
            {
                if (Accept())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.AddRange(new Control[] { labelHost, comboHost, labelFile, textFile, _buttonBrowse, labelStatus, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public void InitializeDialog(List<WelnetixHost> hosts, WelnetixHost selected)
        {
            foreach (var host in hosts)
            {
                comboHost.Items.Add(host);
            }
            comboHost.SelectedItem = selected != null && hosts.Contains(selected) ? selected : (hosts.Count > 0 ? hosts[0] : null);
        }

        /// <summary>
        /// Connects the host if needed and checks that the file is there; on failure the reason is
        /// shown in the dialog, which stays open.
        /// </summary>
        internal bool Accept()
        {
            var host = comboHost.SelectedItem as WelnetixHost;
            string fileName = textFile.Text.Trim();
            if (host == null || fileName.Length == 0)
            {
                labelStatus.Text = "Choose a host and an environment file.";
                return false;
            }

            try
            {
                Exception ex = WelnetixDialogConnect.Connect(host);
                if (ex != null)
                {
                    throw ex;
                }
                string fileID = host.GetFileID(fileName);
                if (fileID == null)
                {
                    labelStatus.Text = string.Format("{0} was not found on {1}.", fileName, host.Name);
                    return false;
                }
                LanridorEnvironmentFile = Controller.GetEnvironmentFile(host, fileID) ?? new WelnetixEnvFile(host, fileName, fileID, true);
                return true;
            }
            catch (Exception ex)
            {
                labelStatus.Text = ex.GetLanridorOdbcMessage();
                return false;
            }
        }
    }
}
