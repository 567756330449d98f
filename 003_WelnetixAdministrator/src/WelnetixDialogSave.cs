using System.Collections.Generic;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Save As of an environment file: a host and a file name. On OK the content has been saved
    /// there, in the WelnetixEnvFile returned; the same file gives back the file itself.
    /// </summary>
    internal class WelnetixDialogSave : WelnetixDialogHost
    {
        private WelnetixEnvFile _source;

        public WelnetixEnvFile LanridorEnvironmentFile { get; private set; }

        public WelnetixDialogSave(WelnetixController controller)
            : base("Save Welnetix Environment File As", "Save", true)
        {
        }

        public void InitializeDialog(List<WelnetixHost> hosts, WelnetixEnvFile f)
        {
            _source = f;
            InitializeHosts(hosts, f.Host);
            textFile.Text = f.FileName;
        }

        protected override FileDialog NewBrowseDialog()
        {
            return new SaveFileDialog { OverwritePrompt = false, FileName = textFile.Text };
        }

        /// <summary>
        /// Connects the host if needed, asks before replacing another file, and saves the content
        /// under the new name; on failure the reason is shown in the dialog, which stays open.
        /// </summary>
        internal override bool Accept()
        {
            return AcceptFile("Choose a host and a file name.", (host, fileName, fileID) =>
            {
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
            });
        }
    }
}
