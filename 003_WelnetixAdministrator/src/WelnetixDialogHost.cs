using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The dialogs that name a host (Connect) and a file on it (Open, Save As): the host, the file
    /// with a browse button for this machine's files, a red line that tells why a choice is
    /// refused, and OK and Cancel; OK closes the dialog only when Accept takes the choice.
    /// </summary>
    internal abstract class WelnetixDialogHost : Form
    {
        internal readonly ComboBox comboHost;
        internal readonly TextBox textFile;
        internal readonly Label labelStatus;

        /// <summary>
        /// A dialog with a file has a list of hosts to choose from; one without lets a host be
        /// typed.
        /// </summary>
        protected WelnetixDialogHost(string title, string okText, bool withFile)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            int width = withFile ? 480 : 380, top = withFile ? 30 : 0;
            ClientSize = new Size(width, 120 + top);

            var controls = new List<Control>();
            controls.Add(new Label { AutoSize = true, Location = new Point(12, 17), Text = "Host:" });
            comboHost = new ComboBox { Location = new Point(60, 14), Size = new Size(width - 72, 21), DropDownStyle = withFile ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            controls.Add(comboHost);
            if (withFile)
            {
                textFile = new TextBox { Location = new Point(60, 44), Size = new Size(372, 20) };
                var buttonBrowse = new Button { Location = new Point(438, 43), Size = new Size(30, 22), Text = "..." };
                // Only this machine's files can be browsed; a remote file name is typed.
                comboHost.SelectedIndexChanged += (s, e) => buttonBrowse.Enabled = comboHost.SelectedItem != null && ((WelnetixHost)comboHost.SelectedItem).IsLocal;
                buttonBrowse.Click += (s, e) =>
                {
                    using (FileDialog dlg = NewBrowseDialog())
                    {
                        dlg.Filter = "Environment Files (*.xml)|*.xml|All Files (*.*)|*.*";
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            textFile.Text = dlg.FileName;
                        }
                    }
                };
                controls.AddRange(new Control[] { new Label { AutoSize = true, Location = new Point(12, 47), Text = "File:" }, textFile, buttonBrowse });
            }
            labelStatus = new Label { Location = new Point(12, 46 + top), Size = new Size(width - 24, 30), ForeColor = Color.Red };
            var buttonOk = new Button { Location = new Point(width - 168, 85 + top), Size = new Size(75, 23), Text = okText };
            var buttonCancel = new Button { Location = new Point(width - 87, 85 + top), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttonOk.Click += (s, e) =>
            {
                if (Accept())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            controls.AddRange(new Control[] { labelStatus, buttonOk, buttonCancel });
            Controls.AddRange(controls.ToArray());
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        internal abstract bool Accept();

        /// <summary>
        /// The dialog of the browse button of a dialog with a file.
        /// </summary>
        protected virtual FileDialog NewBrowseDialog()
        {
            return null;
        }

        /// <summary>
        /// The hosts, with the given one chosen when it is among them, else the first.
        /// </summary>
        protected void InitializeHosts(List<WelnetixHost> hosts, WelnetixHost selected)
        {
            foreach (var host in hosts)
            {
                comboHost.Items.Add(host);
            }
            comboHost.SelectedItem = hosts.Contains(selected) ? selected : (hosts.Count > 0 ? hosts[0] : null);
        }

        /// <summary>
        /// Connects the chosen host if needed and hands accept the host, the file name and the
        /// file's ID on it (null when there is no such file); a missing choice or a failure is
        /// shown, and the choice refused.
        /// </summary>
        protected bool AcceptFile(string missing, Func<WelnetixHost, string, string, bool> accept)
        {
            var host = comboHost.SelectedItem as WelnetixHost;
            string fileName = textFile.Text.Trim();
            if (host == null || fileName.Length == 0)
            {
                labelStatus.Text = missing;
                return false;
            }

            try
            {
                Exception ex = Connect(host);
                if (ex != null)
                {
                    throw ex;
                }
                return accept(host, fileName, host.GetFileID(fileName));
            }
            catch (Exception ex)
            {
                labelStatus.Text = ex.GetLanridorOdbcMessage();
                return false;
            }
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
