using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// The odxquery window: one query window on this machine's engine. Filename, set before the
    /// window shows, names a query file (.odxq) to open or an environment file to open a new SQL
    /// window on; without one the window starts empty and File > Open opens either.
    /// </summary>
    public class MainForm : Form
    {
        const string TITLE = "OmniSearch Query";
        const string OPEN_FILTER = "Query Files (*.odxq)|*.odxq|Environment Files (*.xml)|*.xml|All Files (*.*)|*.*";

        readonly ToolStripMenuItem _menuSave;
        readonly ToolStripMenuItem _menuSaveAs;
        readonly ToolStripMenuItem _menuExport;
        readonly ToolStripMenuItem _menuClose;
        int _queryCount = 1;

        public MainForm()
        {
            _menuSave = new ToolStripMenuItem("&Save", null, (s, a) => OmniSearch.SaveQuery(false), Keys.Control | Keys.S);
            _menuSaveAs = new ToolStripMenuItem("Save &As...", null, (s, a) => OmniSearch.SaveQuery(true));
            _menuExport = new ToolStripMenuItem("&Export...", null, (s, a) => OmniSearch.ExportQuery());
            _menuClose = new ToolStripMenuItem("&Close", null, (s, a) => CloseQuery(new CancelEventArgs()));
            var menuFile = new ToolStripMenuItem("&File");
            menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("&Open...", null, (s, a) => PromptOpen(), Keys.Control | Keys.O),
                _menuSave, _menuSaveAs, _menuExport, _menuClose, new ToolStripSeparator(),
                new ToolStripMenuItem("E&xit", null, (s, a) => Close()) });
            var menu = new MenuStrip();
            menu.Items.Add(menuFile);

            Controls.Add(menu);
            MainMenuStrip = menu;
            ClientSize = new Size(800, 600);
            UpdateMenuUI();
        }

        /// <summary>
        /// The file to open when the window first shows.
        /// </summary>
        public string Filename { get; set; }

        internal OmniSearch OmniSearch { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Filename != null)
                OpenFile(Filename);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            CloseQuery(e);
        }

        /// <summary>
        /// Opens a query file, or a new SQL window on any other file, in place of the query shown
        /// now, which is first closed.
        /// </summary>
        internal void OpenFile(string fileName)
        {
            if (!CloseQuery(new CancelEventArgs()))
                return;

            var omniSearch = new OmniSearch();
            omniSearch.Dock = DockStyle.Fill;
            omniSearch.UpdateUI += (s, a) => UpdateMenuUI();
            if (fileName.EndsWith(".odxq", StringComparison.OrdinalIgnoreCase))
            {
                omniSearch.OpenQuery(fileName, true);
            }
            else
            {
                omniSearch.OpenSqlWindow(Path.GetFullPath(fileName), Dns.GetHostName(), GetPort().ToString(), _queryCount++, null);
            }
            OmniSearch = omniSearch;
            Controls.Add(omniSearch);
            omniSearch.BringToFront();
            UpdateMenuUI();
        }

        /// <summary>
        /// The engine's port on this machine: WELNETIX_PORT when it holds a positive number, else
        /// 7555.
        /// </summary>
        static int GetPort()
        {
            int port;
            if (int.TryParse(Environment.GetEnvironmentVariable("WELNETIX_PORT"), out port) && port > 0)
                return port;
            return 7555;
        }

        void PromptOpen()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = OPEN_FILTER;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenFile(dialog.FileName);
            }
        }

        bool CloseQuery(CancelEventArgs e)
        {
            if (OmniSearch != null)
            {
                OmniSearch.CloseQuery(e);
                if (e.Cancel)
                    return false;
                Controls.Remove(OmniSearch);
                OmniSearch.Dispose();
                OmniSearch = null;
                UpdateMenuUI();
            }
            return true;
        }

        void UpdateMenuUI()
        {
            _menuSave.Enabled = _menuSaveAs.Enabled = _menuExport.Enabled = _menuClose.Enabled = OmniSearch != null;
            Text = OmniSearch == null ? TITLE : String.Format("{0} - {1}", TITLE, OmniSearch.Text);
        }
    }
}
