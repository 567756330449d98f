using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Save As of an environment file: a host and a file name. On OK the content has been saved
    /// there, in the WelnetixEnvFile returned; the same file gives back the file itself.
    /// </summary>
    internal class WelnetixDialogSave : Form
    {
        internal readonly ComboBox comboHost;
        internal readonly TextBox textFile;
        internal readonly Label labelStatus;
        private readonly Button _buttonBrowse;
        private WelnetixEnvFile _source;

        public WelnetixEnvFile LanridorEnvironmentFile { get; private set; }

        public WelnetixDialogSave(WelnetixController controller)
        {
            Text = "Save Welnetix Environment File As";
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
            var buttonOk = new Button { Location = new Point(312, 115), Size = new Size(75, 23), Text = "Save" };
            var buttonCancel = new Button { Location = new Point(393, 115), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };

            // Only this machine's folders can be browsed; a remote file name is typed.
            comboHost.SelectedIndexChanged += (s, e) => _buttonBrowse.Enabled = comboHost.SelectedItem != null && ((WelnetixHost)comboHost.SelectedItem).IsLocal;
            _buttonBrowse.Click += (s, e) =>
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.Filter = "Environment Files (*.xml)|*.xml|All Files (*.*)|*.*";
                    dlg.OverwritePrompt = false;
                    dlg.FileName = textFile.Text;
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

        public void InitializeDialog(List<WelnetixHost> hosts, WelnetixEnvFile f)
        {
            _source = f;
            foreach (var host in hosts)
            {
                comboHost.Items.Add(host);
            }
            comboHost.SelectedItem = hosts.Contains(f.Host) ? f.Host : (hosts.Count > 0 ? hosts[0] : null);
            textFile.Text = f.FileName;
        }

        /// <summary>
        /// Connects the host if needed, asks before replacing another file, and saves the content
        /// under the new name; on failure the reason is shown in the dialog, which stays open.
        /// </summary>
        internal bool Accept()
        {
            var host = comboHost.SelectedItem as WelnetixHost;
            string fileName = textFile.Text.Trim();
            if (host == null || fileName.Length == 0)
            {
                labelStatus.Text = "Choose a host and a file name.";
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
                if (fileID != null && _source.IsSameFileID(host, fileID))
                {
                    LanridorEnvironmentFile = _source;
                    return true;
                }
                if (fileID != null && !WelnetixMessageBox.Confirm("Save As", "{0} already exists.\nDo you want to replace it?", fileName))
                {
                    return false;
                }
                var file = new WelnetixEnvFile(host, fileName, null, true);
                file.CopyContent(_source.Content);
                file.SaveContent(true, true);
                LanridorEnvironmentFile = file;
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
