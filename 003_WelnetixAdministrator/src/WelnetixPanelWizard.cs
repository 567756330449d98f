/*
 * Runs a two-step wizard inside one panel: _pageNumber picks which controls UpdatePanel shows.
 * Next on the first step checks the host and file name, writes them to the environment file and
 * shows the database step; on the second step it checks the database input, connects the host,
 * saves the file and passes it to the controller. InitializePanel must run before the panel is
 * used, since it sets the environment file and the starting step. Errors found by Finish appear in
 * the status line, and other exceptions from Next appear in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The New Environment wizard, shown in a "&lt;New Environment&gt;" tab: first the host and the
    /// file of the new environment, then its database (WelnetixPageDatabaseNode, with its Test
    /// button). Finish saves the file and hands it to the controller, which adds its node.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPanelWizard : WelnetixUserControl
    {
        /// <summary>
        /// _pageNumber only ever holds one of these two values.
        /// </summary>
        private const int PAGE_FILE = 1;
        private const int PAGE_DATABASE = 2;

        private WelnetixEnvFile _lanridorEnvironmentFile;
        private int _pageNumber;
        /// <summary>
        /// The database step is set up once; after Back and Next it keeps what the user entered,
        /// while the host and file name are written again on each Next.
        /// </summary>
        private bool _databasePageInitialized;

        private WelnetixController Controller { get; set; }

        public WelnetixPanelWizard(WelnetixController controller)
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            Controller = controller;
            tlpBorder.CellPaint += tlpBorder_CellPaint;
            // The database page clears the status line when its error goes away, and pressing
            // Enter there acts like Next.
            pageDatabaseNode.ClearError += (s, a) => labelStatus.Text = null;
            pageDatabaseNode.EnterKeyPressed += (s, a) => buttonNext_Click(buttonNext, EventArgs.Empty);
        }

        public void InitializePanel(List<WelnetixHost> hosts, WelnetixEnvFile envFile)
        {
            _lanridorEnvironmentFile = envFile;
            _pageNumber = PAGE_FILE;

            cbHost.Items.Clear();
            foreach (WelnetixHost host in hosts)
            {
                cbHost.Items.Add(host);
            }
            // If the file's host is not in the list, nothing is selected and Next reports "Host is
            // required".
            cbHost.SelectedItem = envFile.Host;
            tbFileName.Text = envFile.FileName;
        }

        public void UpdatePanel()
        {
            SuspendLayout();
            bool filePage = _pageNumber == PAGE_FILE;
            tlpFile.Visible = filePage;
            pageDatabaseNode.Visible = !filePage;
            buttonBack.Visible = !filePage;
            // On the database step, Next becomes Finish and Back is shown.
            buttonNext.Text = filePage ? "Next" : "Finish";
            labelHelp.Text = filePage ?
                "Step 1: choose the host and the file of the new environment." :
                "Step 2: describe the database of the environment: where its data is and how to connect to it.";
            ResumeLayout();
        }

        public void RefreshScroll()
        {
            // Moves the focus to the first field of the step now shown.
            if (_pageNumber == PAGE_FILE)
            {
                tbFileName.Focus();
            }
            else
            {
                pageDatabaseNode.Focus();
            }
        }

        /// <summary>
        /// Closing the tab drops the new environment, after a confirmation.
        /// </summary>
        public override void Close(CancelEventArgs e)
        {
            // Declining the prompt keeps the tab open.
            if (!WelnetixMessageBox.Confirm("Close Tab", "Are you sure?"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Leaving the first step puts the file on the chosen host; the database step needs the
        /// file name, so it is set up only then, and only once.
        /// </summary>
        private void ShowDatabasePage()
        {
            var host = cbHost.SelectedItem as WelnetixHost;
            string fileName = tbFileName.Text.Trim();
            if (host == null)
            {
                labelStatus.Text = "Host is required";
                cbHost.Focus();
                return;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                labelStatus.Text = "File name is required";
                tbFileName.Focus();
                return;
            }
            // A file on this machine is named by its full path, as the engine sees it.
            if (host.IsLocal)
            {
                // For example, "env.xml" becomes a full path under the process's current
                // directory, and the box shows that path.
                fileName = Path.GetFullPath(fileName);
                tbFileName.Text = fileName;
            }
            labelStatus.Text = null;

            // These are written as soon as the first step is valid, before the database step is
            // checked.
            _lanridorEnvironmentFile.Host = host;
            _lanridorEnvironmentFile.FileName = fileName;

            if (!_databasePageInitialized)
            {
                // The page edits the first node of the first database and reports its errors in
                // this panel's status line.
                pageDatabaseNode.InitializePage(_lanridorEnvironmentFile, _lanridorEnvironmentFile.Content.Databases[0].Nodes[0], labelStatus);
                _databasePageInitialized = true;
            }

            _pageNumber = PAGE_DATABASE;
            UpdatePanel();
            RefreshScroll();
        }

        /// <summary>
        /// An existing file is not replaced: the save reports it in the status line.
        /// </summary>
        private void Finish()
        {
            // The page writes its own error to the status line.
            if (!pageDatabaseNode.CheckInput(labelStatus))
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // The new environment opens on its host, which is connected first (at start it
                // is not).
                if (!_lanridorEnvironmentFile.Host.IsConnected)
                    _lanridorEnvironmentFile.Host.PerformConnect();
                _lanridorEnvironmentFile.SaveContent(true, false);
                // Cleared only after the save succeeds; if it throws, the file stays new and
                // Finish can be tried again.
                _lanridorEnvironmentFile.IsNewFile = false;
                // The tab goes away with this panel; Mono's TabControl fails when the tab it
                // removes still holds the focus, so the focus moves to the explorer first.
                Controller.Explorer.Focus();
                Controller.SaveFileNew(_lanridorEnvironmentFile);
            }
            catch (Exception ex)
            {
                // A failure is shown in red in the status line, and the wizard stays on the
                // database step.
                labelStatus.ForeColor = Color.Red;
                labelStatus.Text = WelnetixStaticClass.GetLanridorOdbcMessage(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (_pageNumber == PAGE_FILE)
                {
                    ShowDatabasePage();
                }
                else
                {
                    Finish();
                }
            }
            catch (Exception ex)
            {
                // Exceptions not caught in Finish, such as ones from ShowDatabasePage, are shown
                // in a message box.
                WelnetixMessageBox.Error(ex);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            labelStatus.Text = null;
            _pageNumber = PAGE_FILE;
            UpdatePanel();
            RefreshScroll();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (WelnetixMessageBox.Confirm("Cancel New Environment", "Are you sure?"))
            {
                // The focus leaves the tab before it is removed, as in Finish.
                Controller.Explorer.Focus();
                Controller.RemoveSelectedTab();
            }
        }

        /// <summary>
        /// Browsing works on this machine's files only.
        /// </summary>
        private void cbHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            var host = cbHost.SelectedItem as WelnetixHost;
            buttonBrowse.Visible = host != null && host.IsLocal;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Title = "New Environment File";
                dlg.Filter = "Environment Files (*.xml)|*.xml|All Files (*.*)|*.*";
                dlg.DefaultExt = "xml";
                dlg.AddExtension = true;
                // An existing file can be chosen without a prompt; Finish reports it when saving.
                dlg.OverwritePrompt = false;
                if (!string.IsNullOrWhiteSpace(tbFileName.Text))
                {
                    dlg.FileName = tbFileName.Text;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    tbFileName.Text = dlg.FileName;
                }
            }
        }

        private void tlpBorder_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle r = e.CellBounds;
            // Shrinking the cell by one pixel on each side keeps the 2-pixel pen inside it.
            r.Inflate(-1, -1);
            // Rows below the banner overlap its bottom edge so the border lines merge.
            if (e.Row != 0)
            {
                // For example, a 30-pixel banner row is drawn from y 1 to 29; the data row starts
                // at 30, is shrunk to 31, and moves to 29, so both borders share the line at y 29.
                r.Y -= 2;
                r.Height += 2;
            }
            using (Pen p = new Pen(Color.DarkGray, 2))
            {
                e.Graphics.DrawRectangle(p, r);
            }
        }

        private Panel panelScroll;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpBorder;
        private Panel panelHeader;
        private Label labelHeader;
        private TableLayoutPanel tlpData;
        private Label labelHelp;
        private TableLayoutPanel tlpFile;
        private ComboBox cbHost;
        private TextBox tbFileName;
        private Button buttonBrowse;
        /// <summary>
        /// Hidden until UpdatePanel shows the database step.
        /// </summary>
        private WelnetixPageDatabaseNode pageDatabaseNode;
        private Label labelSeparator;
        private TableLayoutPanel tlpButtons;
        private Label labelStatus;
        private Button buttonCancel;
        private Button buttonBack;
        private Button buttonNext;

        private void InitializeComponent()
        {
            panelScroll = new Panel();
            tlpMain = new TableLayoutPanel();
            tlpBorder = new TableLayoutPanel();
            panelHeader = new Panel();
            labelHeader = new Label();
            tlpData = new TableLayoutPanel();
            labelHelp = new Label();
            tlpFile = new TableLayoutPanel();
            cbHost = new ComboBox();
            tbFileName = new TextBox();
            buttonBrowse = new Button();
            pageDatabaseNode = new WelnetixPageDatabaseNode();
            labelSeparator = new Label();
            labelStatus = new Label();
            buttonCancel = new Button();
            buttonBack = new Button();
            buttonNext = new Button();
            panelScroll.SuspendLayout();
            tlpMain.SuspendLayout();
            tlpBorder.SuspendLayout();
            panelHeader.SuspendLayout();
            tlpData.SuspendLayout();
            tlpFile.SuspendLayout();
            SuspendLayout();

            // panelScroll > tlpMain > tlpBorder (banner, data), as in the Open Data File wizard.
            panelScroll.AutoScroll = true;
            panelScroll.Dock = DockStyle.Fill;
            panelScroll.Controls.Add(tlpMain);

            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(10);
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(tlpBorder, 0, 0);

            tlpBorder.AutoSize = true;
            tlpBorder.ColumnCount = 1;
            tlpBorder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBorder.Dock = DockStyle.Fill;
            tlpBorder.Margin = new Padding(0);
            tlpBorder.RowCount = 2;
            tlpBorder.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpBorder.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBorder.Controls.Add(panelHeader, 0, 0);
            tlpBorder.Controls.Add(tlpData, 0, 1);

            panelHeader.BackgroundImage = Properties.Resources.WizardBanner;
            panelHeader.BackgroundImageLayout = ImageLayout.Stretch;
            panelHeader.Dock = DockStyle.Fill;
            panelHeader.Margin = new Padding(0);
            panelHeader.Controls.Add(labelHeader);
            labelHeader.BackColor = Color.Transparent;
            labelHeader.Dock = DockStyle.Fill;
            labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            labelHeader.ForeColor = Color.WhiteSmoke;
            labelHeader.Padding = new Padding(9, 0, 0, 3);
            labelHeader.Text = "Create a new environment";
            labelHeader.TextAlign = ContentAlignment.MiddleCenter;

            tlpData.AutoSize = true;
            tlpData.ColumnCount = 1;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.Margin = new Padding(2, 0, 2, 2);
            tlpData.RowCount = 6;
            tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));

            labelHelp.AutoEllipsis = true;
            labelHelp.Dock = DockStyle.Fill;
            labelHelp.Font = new Font("Microsoft Sans Serif", 9.75F);
            labelHelp.Padding = new Padding(9, 0, 0, 0);
            labelHelp.TextAlign = ContentAlignment.MiddleLeft;
            tlpData.Controls.Add(labelHelp, 0, 0);

            tlpFile.AutoSize = true;
            tlpFile.ColumnCount = 3;
            tlpFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tlpFile.ColumnStyles.Add(new ColumnStyle());
            tlpFile.ColumnStyles.Add(new ColumnStyle());
            tlpFile.Dock = DockStyle.Fill;
            tlpFile.Margin = new Padding(9, 3, 3, 3);
            tlpFile.RowCount = 2;
            tlpFile.RowStyles.Add(new RowStyle());
            tlpFile.RowStyles.Add(new RowStyle());
            cbHost.DropDownStyle = ComboBoxStyle.DropDownList;
            cbHost.Width = 200;
            cbHost.SelectedIndexChanged += cbHost_SelectedIndexChanged;
            tbFileName.Width = 450;
            WelnetixLayout.OnReturn(tbFileName, buttonNext_Click);
            buttonBrowse.Text = "...";
            buttonBrowse.Size = new Size(30, 20);
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += buttonBrowse_Click;
            tlpFile.Controls.Add(WelnetixLayout.NewLabel("Host"), 0, 0);
            tlpFile.Controls.Add(cbHost, 1, 0);
            tlpFile.Controls.Add(WelnetixLayout.NewLabel("File Name"), 0, 1);
            tlpFile.Controls.Add(tbFileName, 1, 1);
            tlpFile.Controls.Add(buttonBrowse, 2, 1);
            tlpData.Controls.Add(tlpFile, 0, 1);

            pageDatabaseNode.Margin = new Padding(9, 3, 3, 3);
            pageDatabaseNode.Visible = false;
            tlpData.Controls.Add(pageDatabaseNode, 0, 2);

            labelSeparator.BackColor = Color.MidnightBlue;
            labelSeparator.BorderStyle = BorderStyle.Fixed3D;
            labelSeparator.Dock = DockStyle.Fill;
            labelSeparator.Margin = new Padding(9, 6, 9, 6);
            labelSeparator.Size = new Size(848, 2);
            tlpData.Controls.Add(labelSeparator, 0, 3);

            WelnetixLayout.SetButton(buttonCancel, "Cancel", 75, buttonCancel_Click);
            WelnetixLayout.SetButton(buttonBack, "Back", 75, buttonBack_Click);
            WelnetixLayout.SetButton(buttonNext, "Next", 75, buttonNext_Click);
            tlpButtons = WelnetixLayout.NewButtonRow(labelStatus, buttonCancel, buttonBack, buttonNext);
            tlpButtons.Margin = new Padding(3, 3, 6, 6);
            labelStatus.Margin = new Padding(6, 0, 3, 0);
            tlpData.Controls.Add(tlpButtons, 0, 4);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelScroll);
            Name = "WelnetixPanelWizard";
            Size = new Size(890, 500);
            tlpFile.ResumeLayout(false);
            tlpFile.PerformLayout();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            panelHeader.ResumeLayout(false);
            tlpBorder.ResumeLayout(false);
            tlpBorder.PerformLayout();
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            panelScroll.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
