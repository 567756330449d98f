/*
 * A wizard-style control that walks a data file through two pages, table design and indexing, by
 * swapping the active page into the content row of tlpData. The constructor hands the shared
 * header, help and status labels and the buttons to one navigator. InitializePanel then creates
 * both pages and subscribes to their layout and change events. UpdatePanel must follow it, to
 * initialize both pages with shared sample data and show the design page first. _pageNumber
 * records the active page and routes clicks, menu flags and closing; saving flushes both pages and
 * the file, then reconnects over ODBC.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Welnetix.Metadata;
using System.ComponentModel;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    internal class WelnetixPanelFile : WelnetixUserControl
    {
        /// <summary>
        /// Values held in _pageNumber; the switches in UpdateMenuFlags and buttonBack_Click do
        /// nothing for any other value.
        /// </summary>
        private const int PAGE_FILEDESIGN = 1;
        private const int PAGE_INDEXING   = 2;
        /// <summary>
        /// Row indexes used with tlpData, tlpMain and tlpBorder. In tlpData, row 0 holds the help
        /// bar, row 1 is a 15-pixel spacer and row 2 holds the active page; in tlpBorder, row 0 is
        /// the header.
        /// </summary>
        private const int ROW_POS_HELPER  = 0;
        private const int ROW_POS_MARGIN  = 1;
        private const int ROW_POS_CONTENT = 2;

        private WelnetixTreeNodeFile  _fileNode;
        private WelnetixPageFileTable _fileTable;
        private WelnetixPageFileIndexing _fileIndexing;
        /// <summary>
        /// Passed to both pages in UpdatePanel; buttonCancel_Click sets Cancelled on it to stop
        /// sampling.
        /// </summary>
        private SampleData _sampleData;
        private WelnetixNavigator _navigator;
        private bool _initialized;
        private int _pageNumber;
        /// <summary>
        /// Re-entrancy guard for panelScroll_Resize, whose changes to tlpMain's Dock and Size can
        /// raise Resize again.
        /// </summary>
        private bool _inProgress;
        /// <summary>
        /// Smallest layout size reported by a page; starts at 0 x 0, so tlpMain fills the scroll
        /// area until a page reports one.
        /// </summary>
        private Size _minimumSize;

        private IContainer components;
        private TableLayoutPanel tlpData;
        private Label labelHeader;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpButtons;
        private Label labelStatus;
        private Button buttonNext;
        private Button buttonCancel;
        private Button buttonBack;
        private TableLayoutPanel tlpBorder;
        private Panel panelHeader;
        private Label labelHelp;
        private Label labelSeparator;
        private Button buttonQuery;
        private Button buttonCreate;
        private Panel panelScroll;
        private Button buttonIndexing;
        private Button buttonResample;
        private TableLayoutPanel tlpHelp;
        private Button buttonChange;

        private WelnetixController WelnetixController { get; set; }
        private WelnetixEnvFile WelnetixEnvFile { get; set; }
        /// <summary>
        /// Null until UpdateContent first places a page in column 0 of the content row.
        /// </summary>
        private Control Content { get { return tlpData.GetControlFromPosition(0, ROW_POS_CONTENT); } }
        /// <summary>
        /// Requires at least one database holding at least one table; InitializePanel adds a table
        /// for new files for this reason.
        /// </summary>
        private LanridorTable LanridorTable { get { return WelnetixEnvFile.Content.Databases[0].Tables[0]; } }

        /// <summary>
        /// In design mode the constructor stops after InitializeComponent, so the designer needs no
        /// controller. Otherwise it gives the labels and buttons to the navigator, through which
        /// the pages drive the header, help text, status and button states.
        /// </summary>
        public WelnetixPanelFile(WelnetixController controller)
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            WelnetixController = controller;
            this.tlpBorder.CellPaint += new TableLayoutCellPaintEventHandler(tlpBorder_CellPaint);

            _minimumSize = new Size();

            _navigator = new WelnetixNavigator();
            _navigator.LabelHeader = this.labelHeader;
            _navigator.LabelHelp = this.labelHelp;
            _navigator.LabelStatus = this.labelStatus;
            _navigator.ButtonCancel = this.buttonCancel;
            _navigator.ButtonBack = this.buttonBack;
            _navigator.ButtonNext = this.buttonNext;
            _navigator.ButtonResample = this.buttonResample;
            _navigator.ButtonIndexing = this.buttonIndexing;
            _navigator.ButtonCreate = this.buttonCreate;
            _navigator.ButtonQuery = this.buttonQuery;
            _navigator.ButtonChange = this.buttonChange;
        }

        /// <summary>
        /// Must run before UpdatePanel, which calls InitializePage on the two pages created here.
        /// </summary>
        public void InitializePanel(WelnetixEnvFile envFile)
        {
            this.WelnetixEnvFile = envFile;

            // A new file starts with no table. LanridorTable reads Databases[0].Tables[0], so one table
            // must exist before any page uses it.
            if (WelnetixEnvFile.IsNewFile)
                WelnetixEnvFile.Content.Databases[0].AddTable();

            this._fileTable = new WelnetixPageFileTable();
            // Page events route back here: ExpandLayout switches row sizing, SetMinimumSize feeds
            // the scroll logic, DataChanged recomputes the modified state and tab caption, and the
            // table page's ButtonNextClick reuses the Next button handler.
            this._fileTable.ExpandLayout += (s, a) => this.ExpandLayout(a.Flag);
            this._fileTable.SetMinimumSize += (s, a) => this.SetMinimumSize(a.Size);
            this._fileTable.DataChanged += (s, a) => UpdateUI();
            this._fileTable.ButtonNextClick += (s, a) => buttonNext_Click(buttonNext, a);

            this._fileIndexing = new WelnetixPageFileIndexing();
            this._fileIndexing.ExpandLayout += (s, a) => this.ExpandLayout(a.Flag);
            this._fileIndexing.SetMinimumSize += (s, a) => this.SetMinimumSize(a.Size);
            this._fileIndexing.DataChanged += (s, a) => UpdateUI();

            // Only the page currently shown is refreshed on resize: the table page recomputes its
            // scrolling, the indexing page its column layout.
            this.tlpMain.Resize += (s, a) =>
                {
                    Control c = this.Content;

                    if (c == _fileTable)
                        _fileTable.RefreshScroll();
                    else if (c == _fileIndexing)
                        _fileIndexing.AdjustColumnLayout();
                };

            this.panelScroll.Resize += new EventHandler(panelScroll_Resize);
        }

        /// <summary>
        /// Only the first call does work; later calls return at once, leaving _fileNode unchanged
        /// even when a different node is passed.
        /// </summary>
        public void UpdatePanel(WelnetixTreeNodeFile fileNode)
        {
            if (!_initialized)
            {
                _initialized = true; //prevent from being called multiple times
                this.SuspendLayout();

                this._sampleData = new SampleData();

                _pageNumber = PAGE_FILEDESIGN;

                // Both pages receive the same file, sample data and navigator, so state such as
                // sampling cancellation is visible to both.
                _fileIndexing.InitializePage(this.WelnetixEnvFile, _sampleData, _navigator);
                _fileTable.InitializePage(this.WelnetixEnvFile, _sampleData, _navigator);

                this.UpdateContent(this._fileTable); //set to first page
                _fileNode = fileNode;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Acts only while the table page is shown, by giving focus back to its active control.
        /// </summary>
        public void RefreshScroll()
        {
            WelnetixStaticClass.TraceOutput(this, "RefreshScroll");

            if (this.Content == _fileTable)
                _fileTable.SetActiveControl();
        }

        /// <summary>
        /// Sets e.Cancel to keep the tab open. On the first design step it only asks for
        /// confirmation; otherwise a non-blank CanClose message blocks closing, an unmodified file
        /// closes silently, and a modified file shows the close dialog.
        /// </summary>
        public override void Close(CancelEventArgs e)
        {
            if (_pageNumber == PAGE_FILEDESIGN && _fileTable.IsFirstPage)
            {
                if (!WelnetixMessageBox.Confirm("Close Tab", "Are you sure?"))
                    e.Cancel = true;
                return;
            }

            string s = WelnetixEnvFile.CanClose;

            if (!string.IsNullOrWhiteSpace(s))
            {
                WelnetixMessageBox.Info(s);
                e.Cancel = true;
                return;
            }

            if (!WelnetixEnvFile.IsModified)
                return;

            using (WelnetixDialogClose f = new WelnetixDialogClose(e))
            {
                f.AddList(WelnetixEnvFile.ConnectionString);

                switch (f.ShowDialog(Form.ActiveForm))
                {
                case DialogResult.Cancel: e.Cancel = true; break;
                // Saves without re-adding the tree node, as the tab is closing; if the file is
                // still modified afterwards, closing is cancelled. Any dialog result other than
                // Cancel or Yes lets the tab close without saving.
                case DialogResult.Yes:    SaveFile(false);
                                          if (WelnetixEnvFile.IsModified)
                                              e.Cancel = true;
                                          break;
                }
            }
        }

        /// <summary>
        /// Both pages save their changes before the file itself does. With displayNode true the
        /// file is added to the controller's tree again and the returned node kept in _fileNode.
        /// </summary>
        public void SaveFile(bool displayNode = true)
        {
            _fileTable.SaveChanges();
            _fileIndexing.SaveChanges();
            WelnetixEnvFile.SaveChanges();

            // Rewrites the stored table definition on the ODBC connection using the DELETE_LANRIDOR
            // option and the table's DDL. Options and As are cleared afterwards so later connects
            // do not repeat the rewrite.
            WelnetixOdbc odbc = WelnetixEnvFile.Odbc;
            odbc.Options = "DELETE_LANRIDOR";
            odbc.As = LanridorTable.CreateDDL(null);
            odbc.PerformConnect();
            odbc.Options = null;
            odbc.As = null;
            odbc.RefreshConnectionString();

            if (displayNode)
                _fileNode = WelnetixController.AddFile(WelnetixEnvFile, false);
        }

        /// <summary>
        /// Forwards the menu flags to whichever page is active.
        /// </summary>
        public void UpdateMenuFlags(WelnetixMenuItemFlags flags)
        {
            switch (_pageNumber)
            {
            case PAGE_FILEDESIGN: _fileTable.UpdateMenuFlags(flags); break;
            case PAGE_INDEXING:   _fileIndexing.UpdateMenuFlags(flags); break;
            }
        }

        /// <summary>
        /// If the table page's Next action returns true on the design page, nothing else runs.
        /// Otherwise the file is saved, or the connection reset, before the index prompt. Errors
        /// are shown in the status label, not a message box.
        /// </summary>
        public void RunQuery()
        {
            try
            {
                this.SuspendLayout();

                if (_pageNumber == PAGE_FILEDESIGN &&
                   _fileTable.ExecuteButtonNextClickAsync(null))
                    return;

                if (WelnetixEnvFile.IsModified)
                    SaveFile();
                else
                {
                    // For an unmodified file the connection options and As text are cleared before
                    // the connection string is rebuilt, and a tree node is added if none exists
                    // yet.
                    WelnetixOdbc odbc = WelnetixEnvFile.Odbc;
                    odbc.Options = null;
                    odbc.As = null;
                    odbc.RefreshConnectionString();

                    if (_fileNode == null)
                        _fileNode = WelnetixController.AddFile(WelnetixEnvFile, false);
                }

                if (_fileIndexing.UpdateNeeded)
                {
                    DialogResult dr = WelnetixMessageBox.Prompt("Run Query", "Indexes need to be updated/created before they can be used. Do you want to do it now?");

                    if (dr == DialogResult.OK)
                    {
                        // t keeps the starting page because ShowIndexingPage changes _pageNumber
                        // before the completion callback runs. The callback then returns to the
                        // design page only if the query began there.
                        int t = _pageNumber;

                        if (_pageNumber != PAGE_INDEXING)
                            this.ShowIndexingPage();

                        this.UpdateIndexesAsync(() =>
                            {
                                this.ShowOmniSearch();

                                if (t != PAGE_INDEXING)
                                    this.ShowFileDesignPage();
                            });
                    }
                    else if (dr == DialogResult.Cancel)
                        return;
                    else
                        this.ShowOmniSearch();
                }
                else
                    this.ShowOmniSearch();
            }
            catch (Exception x)
            {
                labelStatus.Text = WelnetixStaticClass.GetLanridorOdbcMessage(x);
            }
            finally { this.ResumeLayout(); }
        }

        /// <summary>
        /// Shrinks the explorer splitter in 10-pixel steps while tlpMain is undocked and the
        /// distance exceeds 200, checking Dock on each pass. Starting at 245 it goes 235, 225, 215,
        /// 205 and stops at 195.
        /// </summary>
        public void AdjustSplitterDistance()
        {
            SplitContainer sc = this.WelnetixController.Explorer.SplitContainer;

            while (tlpMain.Dock == DockStyle.None && sc.SplitterDistance > 200)
            {
                sc.SplitterDistance -= 10;
            }
        }

        /// <summary>
        /// The inactive page is not a child of tlpData, since UpdateContent removed it, so both
        /// pages are disposed explicitly here. Setting the fields to null makes a second call skip
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (_fileTable != null)
                {
                    _fileTable.Dispose();
                    _fileTable = null;
                }

                if (_fileIndexing != null)
                {
                    _fileIndexing.Dispose();
                    _fileIndexing = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the size and reruns the scroll sizing at once, so the new minimum takes effect
        /// without waiting for a resize.
        /// </summary>
        private void SetMinimumSize(Size size)
        {
            _minimumSize = size;
            panelScroll_Resize(panelScroll, EventArgs.Empty);
        }

        /// <summary>
        /// Removes the current page before adding the new one, so the content cell holds a single
        /// control. The removed page is not disposed; it stays in its field for reuse.
        /// </summary>
        private void UpdateContent(Control content)
        {
            Control c = this.Content;

            if (c != null)
                tlpData.Controls.Remove(c);

            tlpData.Controls.Add(content, 0, ROW_POS_CONTENT); //add control in column, row
        }

        /// <summary>
        /// When expanding, the border row of tlpMain takes all spare height and the content row of
        /// tlpData stretches to 100 percent, so the page fills the frame. When collapsing, the
        /// margin row absorbs the spare height, and the border and content rows shrink to their
        /// contents.
        /// </summary>
        private void ExpandLayout(bool expand)
        {
            if (expand)
            {
                tlpMain.RowStyles[ROW_POS_MARGIN].SizeType = SizeType.AutoSize;
                tlpMain.RowStyles[ROW_POS_HELPER].Height = 100f;
                tlpMain.RowStyles[ROW_POS_HELPER].SizeType = SizeType.Percent;

                tlpData.RowStyles[ROW_POS_CONTENT].Height = 100f;
                tlpData.RowStyles[ROW_POS_CONTENT].SizeType = SizeType.Percent; //need to makeup for data grid column changes
            }
            else
            {
                tlpMain.RowStyles[ROW_POS_MARGIN].Height = 100f;
                tlpMain.RowStyles[ROW_POS_MARGIN].SizeType = SizeType.Percent;
                tlpMain.RowStyles[ROW_POS_HELPER].SizeType = SizeType.AutoSize;

                tlpData.RowStyles[ROW_POS_CONTENT].SizeType = SizeType.AutoSize;
            }
        }

        /// <summary>
        /// Also hides the help and spacer rows by giving them zero height; buttonBack_Click
        /// restores them before returning to the design page.
        /// </summary>
        private void ShowIndexingPage()
        {
            _pageNumber = PAGE_INDEXING;
            buttonBack.Visible = true;
            this.ShowMargin(false);
            this.UpdateContent(_fileIndexing);
            _fileIndexing.DisplayPage();
            _fileIndexing.AdjustColumnLayout();
        }

        private void ShowFileDesignPage()
        {
            _pageNumber = PAGE_FILEDESIGN;
            UpdateContent(_fileTable);
            _fileTable.Redisplay();
        }

        /// <summary>
        /// 50 and 15 match the heights the designer gives tlpData's help row and spacer row.
        /// </summary>
        private void ShowMargin(bool visible)
        {
            tlpData.RowStyles[ROW_POS_HELPER].Height = visible ? 50f : 0f;
            tlpData.RowStyles[ROW_POS_MARGIN].Height = visible ? 15f : 0f;
        }

        /// <summary>
        /// The file counts as modified when it is new or either page reports changes. The node text
        /// and tab caption follow, with the caption getting a trailing "*" while modified.
        /// </summary>
        private void UpdateUI()
        {
            bool ch = this.WelnetixEnvFile.IsNewFile ||
                      _fileTable.QueryChanges() ||
                      _fileIndexing.QueryChanges();

            WelnetixEnvFile.SetModifiedFlag(ch);

            if (_fileNode != null)
                _fileNode.SetNodeText();

            // Any change while indexes exist marks them for a rebuild; this method only sets the
            // flag and never clears it.
            if (ch && _fileIndexing.HasIndexes)
                _fileIndexing.UpdateNeeded = true;

            if (this.Parent != null)
            {
                // Assumes the parent is always a WelnetixTabPage; any other parent makes the cast
                // throw.
                WelnetixTabPage tab = (WelnetixTabPage)this.Parent;
                tab.Text = WelnetixEnvFile.Name + (WelnetixEnvFile.IsModified ? "*" : "");
                tab.ToolTipText = WelnetixEnvFile.ConnectionString;
            }
        }

        /// <summary>
        /// Pending changes are saved before the rebuild starts. completed may be null, as
        /// buttonCreate_Click passes it.
        /// </summary>
        private void UpdateIndexesAsync(Action completed)
        {
            if (WelnetixEnvFile.IsModified)
                SaveFile();

            labelStatus.Text = null;

            _fileIndexing.UpdateIndexesAsync(completed);
        }

        /// <summary>
        /// Opens a SQL window on a new file object built from this one, with a row-count script.
        /// For a table named Orders the script is "select count(*) from Orders".
        /// </summary>
        private void ShowOmniSearch()
        {
            var file = new WelnetixEnvFile(this.WelnetixEnvFile); // make a copy
            string script = string.Format("select count(*) from {0}", this.LanridorTable.Name);
            WelnetixController.OpenSqlWindow(file, script);
        }

        /// <summary>
        /// Each dimension is raised to the minimum, or else reduced by the scroll bar size. If
        /// either result exceeds the panel, tlpMain is undocked at that size so panelScroll's
        /// AutoScroll shows scroll bars; otherwise it fills the panel. Example: a 600 x 400 panel,
        /// a 800 x 300 minimum and 17-pixel bars give 800 x 383, undocked.
        /// </summary>
        private void panelScroll_Resize(object sender, EventArgs e)
        {
            if (_inProgress)
                return;
            _inProgress = true;

            int width = panelScroll.Width, height = panelScroll.Height;

            if (width < _minimumSize.Width)
                width = _minimumSize.Width;
            else
                width -= SystemInformation.VerticalScrollBarWidth;

            if (height < _minimumSize.Height)
                height = _minimumSize.Height;
            else
                height -= SystemInformation.HorizontalScrollBarHeight;

            if (width > panelScroll.Width || height > panelScroll.Height)
            {
                tlpMain.Dock = DockStyle.None;
                tlpMain.Size = new Size(width, height);
            }
            else
                tlpMain.Dock = DockStyle.Fill;

            _inProgress = false;
        }

        /// <summary>
        /// Back restores the help and spacer rows. On the design page the page steps back itself;
        /// on the indexing page the panel returns to the design page.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                this.ShowMargin(true);

                switch (this._pageNumber)
                {
                case PAGE_FILEDESIGN: _fileTable.ExecuteButtonBackClick(); break;
                case PAGE_INDEXING:   ShowFileDesignPage(); break;
                }
            }
            catch (Exception x) { WelnetixMessageBox.Error(x); }
            finally { this.ResumeLayout(); }
        }

        /// <summary>
        /// If the table page now names a different file than the environment file, the old tree
        /// node is closed and dropped first. After the page's Next action completes, an existing
        /// file gets a new node and the menus are refreshed.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                this.ShowMargin(true);

                if (_fileNode != null && _fileTable.FileName != WelnetixEnvFile.FileName)
                {
                    _fileNode.CloseNodes();
                    _fileNode = null;
                }

                this._fileTable.ExecuteButtonNextClickAsync(()=>
                {
                    if (!WelnetixEnvFile.IsNewFile)
                        _fileNode = WelnetixController.AddFile(WelnetixEnvFile, true);

                    WelnetixController.UpdateMenuUI();
                });
            }
            catch (Exception x) { WelnetixMessageBox.Error(x); }
            finally { this.ResumeLayout(); }
        }

        /// <summary>
        /// Switches to the indexing page only when the table page's Next action returns false.
        /// </summary>
        private void buttonIndexing_Click(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();

                if (!_fileTable.ExecuteButtonNextClickAsync(null))
                {
                    _pageNumber = PAGE_INDEXING;
                    ShowIndexingPage();
                }
            }
            catch (Exception x) { WelnetixMessageBox.Error(x); }
            finally { this.ResumeLayout(); }
        }

        /// <summary>
        /// While sampling, cancelling marks the shared sample data and cancels the ODBC call.
        /// Otherwise, after confirmation, the modified flag is cleared so closing does not offer to
        /// save. An existing file is closed through the controller, while a new file just has its
        /// tab removed.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                labelStatus.Text = null;

                if (WelnetixEnvFile.Status == WelnetixEnvFile.STATUS.SAMPLING)
                {
                    if (WelnetixMessageBox.Confirm("Cancel sampling", "Do you want to cancel sampling?"))
                    {
                        _sampleData.Cancelled = true;
                        WelnetixEnvFile.Odbc.Cancel(0);
                        labelStatus.Text = "Cancelling";
                    }   
                }
                else if (WelnetixMessageBox.Confirm("Cancel Open File", "Are you sure?"))
                {
                    WelnetixEnvFile.SetModifiedFlag(false);

                    if (!WelnetixEnvFile.IsNewFile)
                        WelnetixController.CloseFile();
                    else
                        WelnetixController.RemoveSelectedTab();
                }
            }
            catch (Exception x) { WelnetixMessageBox.Error(x); }
        }

        private void buttonResample_Click(object sender, EventArgs e)
        {
            _fileTable.PerformSamplingAsync(false, false, null);
        }

        /// <summary>
        /// The same button cancels indexing while the file's status is INDEXING, and starts an
        /// index rebuild otherwise.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            if (WelnetixEnvFile.Status == WelnetixEnvFile.STATUS.INDEXING)
                _fileIndexing.CancelIndexing();
            else
                this.UpdateIndexesAsync(null);
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            _fileTable.ChangeConfiguration();
        }

        private void buttonQuery_Click(object sender, EventArgs e) { RunQuery(); }

        /// <summary>
        /// Draws a 2-pixel dark gray frame inset by 1 pixel in each cell. Cells below the header
        /// move their top up 2 pixels: the data cell at y 30, height 119, becomes y 29, height 119,
        /// so its top edge meets the header frame's bottom at 29.
        /// </summary>
        private void tlpBorder_CellPaint(Object sender, TableLayoutCellPaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle r = e.CellBounds;
            r.Inflate(-1, -1);

            if (e.Row != ROW_POS_HELPER)
            {
                r.Y -= 2;
                r.Height += 2;
            }

            using (Pen p = new Pen(Color.DarkGray, 2))
            {
                e.Graphics.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Builds the nesting panelScroll, tlpMain, tlpBorder, then the header panel and tlpData.
        /// tlpData rows hold the help bar, the spacer, an empty content row, the separator and the
        /// buttons; Create Indexes and Run Query start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpData = new TableLayoutPanel();
            this.tlpButtons = new TableLayoutPanel();
            this.labelStatus = new Label();
            this.buttonCancel = new Button();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonIndexing = new Button();
            this.buttonCreate = new Button();
            this.buttonQuery = new Button();
            this.buttonResample = new Button();
            this.labelSeparator = new Label();
            this.tlpHelp = new TableLayoutPanel();
            this.labelHelp = new Label();
            this.buttonChange = new Button();
            this.tlpMain = new TableLayoutPanel();
            this.tlpBorder = new TableLayoutPanel();
            this.panelHeader = new Panel();
            this.labelHeader = new Label();
            this.panelScroll = new Panel();
            this.tlpData.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.tlpHelp.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpBorder.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.SuspendLayout();
            //
            // tlpData
            //
            this.tlpData.AutoSize = true;
            this.tlpData.ColumnCount = 1;
            this.tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpData.Controls.Add(this.tlpButtons, 0, 4);
            this.tlpData.Controls.Add(this.labelSeparator, 0, 3);
            this.tlpData.Controls.Add(this.tlpHelp, 0, 0);
            this.tlpData.Dock = DockStyle.Fill;
            this.tlpData.Location = new Point(2, 30);
            this.tlpData.Margin = new Padding(2, 0, 2, 2);
            this.tlpData.Name = "tlpData";
            this.tlpData.RowCount = 5;
            this.tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpData.Size = new Size(866, 117);
            this.tlpData.TabIndex = 0;
            //
            // tlpButtons
            //
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.ColumnCount = 8;
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpButtons.Controls.Add(this.labelStatus, 0, 0);
            this.tlpButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tlpButtons.Controls.Add(this.buttonBack, 2, 0);
            this.tlpButtons.Controls.Add(this.buttonNext, 3, 0);
            this.tlpButtons.Controls.Add(this.buttonResample, 4, 0);
            this.tlpButtons.Controls.Add(this.buttonIndexing, 5, 0);
            this.tlpButtons.Controls.Add(this.buttonCreate, 6, 0);
            this.tlpButtons.Controls.Add(this.buttonQuery, 7, 0);
            this.tlpButtons.Dock = DockStyle.Fill;
            this.tlpButtons.Location = new Point(3, 82);
            this.tlpButtons.Margin = new Padding(3, 3, 6, 6);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new RowStyle());
            this.tlpButtons.Size = new Size(857, 29);
            this.tlpButtons.TabIndex = 5;
            //
            // labelStatus
            //
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = DockStyle.Fill;
            this.labelStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = Color.Red;
            this.labelStatus.Location = new Point(6, 0);
            this.labelStatus.Margin = new Padding(6, 0, 3, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(170, 29);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.TextAlign = ContentAlignment.MiddleLeft;
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(182, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // buttonBack
            //
            this.buttonBack.Location = new Point(263, 3);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(75, 23);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            //
            // buttonNext
            //
            this.buttonNext.Location = new Point(344, 3);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(80, 23);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            //
            // buttonIndexing
            //
            this.buttonIndexing.Location = new Point(592, 3);
            this.buttonIndexing.Name = "buttonIndexing";
            this.buttonIndexing.Size = new Size(75, 23);
            this.buttonIndexing.TabIndex = 9;
            this.buttonIndexing.Text = "Indexing";
            this.buttonIndexing.UseVisualStyleBackColor = true;
            this.buttonIndexing.Click += new EventHandler(this.buttonIndexing_Click);
            //
            // buttonCreate
            //
            this.buttonCreate.Dock = DockStyle.Left;
            this.buttonCreate.Location = new Point(673, 3);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(100, 23);
            this.buttonCreate.TabIndex = 8;
            this.buttonCreate.Text = "Create Indexes";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Visible = false;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            //
            // buttonQuery
            //
            this.buttonQuery.Location = new Point(779, 3);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Size = new Size(75, 23);
            this.buttonQuery.TabIndex = 6;
            this.buttonQuery.Text = "Run Query";
            this.buttonQuery.UseVisualStyleBackColor = true;
            this.buttonQuery.Visible = false;
            this.buttonQuery.Click += new EventHandler(this.buttonQuery_Click);
            //
            // buttonResample
            //
            this.buttonResample.Location = new Point(430, 3);
            this.buttonResample.Name = "buttonResample";
            this.buttonResample.Size = new Size(75, 23);
            this.buttonResample.TabIndex = 10;
            this.buttonResample.Text = "Resample";
            this.buttonResample.UseVisualStyleBackColor = true;
            this.buttonResample.Click += new EventHandler(this.buttonResample_Click);
            //
            // labelSeparator
            //
            this.labelSeparator.BackColor = Color.MidnightBlue;
            this.labelSeparator.BorderStyle = BorderStyle.Fixed3D;
            this.tlpData.SetColumnSpan(this.labelSeparator, 2);
            this.labelSeparator.Dock = DockStyle.Fill;
            this.labelSeparator.Location = new Point(9, 71);
            this.labelSeparator.Margin = new Padding(9, 6, 9, 6);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new Size(848, 2);
            this.labelSeparator.TabIndex = 4;
            //
            // tlpHelp
            //
            this.tlpHelp.ColumnCount = 2;
            this.tlpHelp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpHelp.ColumnStyles.Add(new ColumnStyle());
            this.tlpHelp.Controls.Add(this.labelHelp, 0, 0);
            this.tlpHelp.Controls.Add(this.buttonChange, 1, 0);
            this.tlpHelp.Dock = DockStyle.Fill;
            this.tlpHelp.Location = new Point(0, 0);
            this.tlpHelp.Margin = new Padding(0);
            this.tlpHelp.Name = "tlpHelp";
            this.tlpHelp.RowCount = 1;
            this.tlpHelp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpHelp.Size = new Size(866, 50);
            this.tlpHelp.TabIndex = 7;
            //
            // labelHelp
            //
            this.labelHelp.AutoEllipsis = true;
            this.labelHelp.AutoSize = true;
            this.labelHelp.BackColor = Color.Transparent;
            this.labelHelp.Dock = DockStyle.Fill;
            this.labelHelp.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHelp.ForeColor = Color.Black;
            this.labelHelp.Location = new Point(0, 0);
            this.labelHelp.Margin = new Padding(0);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Padding = new Padding(9, 0, 0, 0);
            this.labelHelp.Size = new Size(718, 50);
            this.labelHelp.TabIndex = 6;
            this.labelHelp.Text = "Step:";
            this.labelHelp.TextAlign = ContentAlignment.MiddleLeft;
            //
            // buttonChange
            //
            this.buttonChange.Anchor = AnchorStyles.Left;
            this.buttonChange.Location = new Point(733, 13);
            this.buttonChange.Margin = new Padding(15, 3, 3, 3);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new Size(130, 23);
            this.buttonChange.TabIndex = 7;
            this.buttonChange.Text = "Change Configuration";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new EventHandler(this.buttonChange_Click);
            //
            // tlpMain
            //
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpBorder, 0, 0);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new Padding(10);
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.Size = new Size(890, 298);
            this.tlpMain.TabIndex = 0;
            //
            // tlpBorder
            //
            this.tlpBorder.AutoSize = true;
            this.tlpBorder.ColumnCount = 1;
            this.tlpBorder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBorder.Controls.Add(this.tlpData, 0, 1);
            this.tlpBorder.Controls.Add(this.panelHeader, 0, 0);
            this.tlpBorder.Dock = DockStyle.Fill;
            this.tlpBorder.Location = new Point(10, 10);
            this.tlpBorder.Margin = new Padding(0);
            this.tlpBorder.Name = "tlpBorder";
            this.tlpBorder.RowCount = 2;
            this.tlpBorder.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpBorder.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBorder.Size = new Size(870, 149);
            this.tlpBorder.TabIndex = 2;
            //
            // panelHeader
            //
            this.panelHeader.BackgroundImage = Properties.Resources.WizardBanner;
            this.panelHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelHeader.Controls.Add(this.labelHeader);
            this.panelHeader.Dock = DockStyle.Fill;
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Margin = new Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(870, 30);
            this.panelHeader.TabIndex = 1;
            //
            // labelHeader
            //
            this.labelHeader.BackColor = Color.Transparent;
            this.labelHeader.Dock = DockStyle.Fill;
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.WhiteSmoke;
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Margin = new Padding(2);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new Padding(9, 0, 0, 3);
            this.labelHeader.Size = new Size(870, 30);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Open a data file";
            this.labelHeader.TextAlign = ContentAlignment.MiddleCenter;
            //
            // panelScroll
            //
            this.panelScroll.AutoScroll = true;
            this.panelScroll.AutoSize = true;
            this.panelScroll.Controls.Add(this.tlpMain);
            this.panelScroll.Dock = DockStyle.Fill;
            this.panelScroll.Location = new Point(0, 0);
            this.panelScroll.Margin = new Padding(0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new Size(890, 298);
            this.panelScroll.TabIndex = 1;
            //
            // WelnetixPanelFile
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelScroll);
            this.Name = "WelnetixPanelFile";
            this.Size = new Size(890, 298);
            this.tlpData.ResumeLayout(false);
            this.tlpData.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.tlpHelp.ResumeLayout(false);
            this.tlpHelp.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpBorder.ResumeLayout(false);
            this.tlpBorder.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
