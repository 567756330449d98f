/*
 * The main window: it lays out menus, a toolbar, an explorer tree and a tab area, then hands the
 * tree and tabs to a WelnetixController that every menu, toolbar and splitter command calls into.
 * Menu and toolbar entries for the same command call the same controller method. The controller
 * reports state back through UpdateMenuUI, which turns items on and off. Moves, resizes and
 * splitter moves are passed to SaveFormChanges. On closing, the controller may cancel; otherwise
 * hosts are disconnected and the app is stopped behind a status window.
 */
using System;
using System.Windows.Forms;
using Welnetix.OmniSearch.Windows;
using System.Runtime.InteropServices;
using Welnetix.OmniSearch.Configuration;

namespace Welnetix.Administrator {
    internal partial class WelnetixFormMain : Form {

        /// <summary>
        /// Native call that applies a named visual theme to one window handle; its return code is
        /// ignored by the constructor.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, String appName, String partList);

        /// <summary>
        /// Null until the constructor assigns it, which is why OnResize and OnLocationChanged check
        /// it: layout changes made while the form is being built can raise those events before this
        /// assignment.
        /// </summary>
        private WelnetixController Controller { get; set; }
        /// <summary>
        /// Splitter position saved when the explorer collapses and put back when it expands; it
        /// stays 0 until the first collapse.
        /// </summary>
        private int Distance { get; set; }
        private WelnetixApp WelnetixApp { get; set; }

		/// <summary>
		/// InitializeComponent must come first, because every later step reads controls it creates.
		/// </summary>
		public WelnetixFormMain(WelnetixSettings settings, WelnetixHost localHost, WelnetixApp lanridorApp) {
			this.DoubleBuffered = true;
			this.InitializeComponent();
            this.WelnetixApp = lanridorApp;
			// Reading Handle creates the tree's native window if needed, so this must follow
			// InitializeComponent. The "explorer" theme of uxtheme.dll (Windows only) gives the tree the Explorer visual style.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) WelnetixFormMain.SetWindowTheme(this.tvExplorer.Handle, "explorer", null);
			this.tvExplorer.HotTracking = true;
			this.tvExplorer.FullRowSelect = true;
			this.menuStrip.Renderer = new OmniSearchToolStripRenderer();
			this.toolStrip.Renderer = new OmniSearchToolStripRenderer();
            this.pbExplorer.Image = WelnetixResources.explorerCollapse;
			// Rollups are hidden for either of these two license kinds; UpdateMenuUI still changes
			// its Enabled state, but a hidden item cannot be clicked.
			this.menuItemToolsUpdateRollups.Visible = !(localHost.IsStaterLicense || localHost.IsSmallBusinessLicense);
			this.Controller = new WelnetixController(this.tvExplorer);
			// Tabs is set before Initialize, so the controller already has the tab control when
			// Initialize runs.
			this.Controller.Tabs = this.tabContent;
			this.Controller.Initialize(this, localHost, settings);
			this.tvExplorer.AdjustSplitterDistance();

            this.menuItemFileNewEnv.Click += (s, e) => this.Controller.CreateNewEnvironmentFile();
            this.menuItemFileNewQuery.Click += (s, e) => this.Controller.CreateNewQueryFile();
            this.menuItemFileOpenFile.Click += (s, e) => this.Controller.OpenDataFile();
            this.menuItemFileOpenEnv.Click += (s, e) => this.Controller.OpenEnvironmentFile();
            this.menuItemFileOpenQuery.Click += (s, e) => this.Controller.OpenQueryFile();
            this.menuItemFileHostConnect.Click += (s, e) => this.Controller.ConnectNewHost();
            this.menuItemFileHostDisconnect.Click += (s, e) => this.Controller.DisconnectHost();
            this.menuItemFileClose.Click += (s, e) => this.Controller.CloseFile();
            this.menuItemFileCloseAll.Click += (s, e) => this.Controller.CloseAllFiles(null, null);
            this.menuItemFileSave.Click += (s, e) => this.Controller.SaveFile(false);
            this.menuItemFileSaveAs.Click += (s, e) => this.Controller.SaveFile(true);
            this.menuItemFileSaveAll.Click += (s, e) => this.Controller.SaveAllFiles(null);
            this.menuItemFileExport.Click += (s, e) => this.Controller.ExportQuery();
            this.menuItemFileExit.Click += (s, e) => Close();
            this.menuItemViewExpand.Click += (s, e) => this.Controller.ExpandNode(false);
            this.menuItemViewCollapse.Click += (s, e) => this.Controller.CollapseNode(false);
            this.menuItemViewExpandAll.Click += (s, e) => this.Controller.ExpandNode(true);
            this.menuItemViewCollapseAll.Click += (s, e) => this.Controller.CollapseNode(true);
            // Each Tools entry passes its command text to ExecuteToolUpdate exactly as written
            // here.
            this.menuItemToolsUpdateIndexes.Click += (s, e) => this.Controller.ExecuteToolUpdate("UPDATE INDEXES");
            this.menuItemToolsUpdateStatistics.Click += (s, e) => this.Controller.ExecuteToolUpdate("UPDATE STATISTICS");
            this.menuItemToolsUpdatePowerSearch.Click += (s, e) => this.Controller.ExecuteToolUpdate("UPDATE POWERSEARCH");
            this.menuItemToolsUpdateRollups.Click += (s, e) => this.Controller.ExecuteToolUpdate("UPDATE ROLLUPS");
            this.menuItemToolsUpdateDelimited.Click += (s, e) => this.Controller.ExecuteToolUpdate("UPDATE DELIMITED");
            this.menuItemHelpAbout.Click += (s, e) => this.ShowHelpAbout();

            this.tsbHostConnect.Click += (s, e) => this.Controller.ConnectNewHost();
            this.tsbHostDisconnect.Click += (s, e) => this.Controller.DisconnectHost();
            this.tsbNewEnv.Click += (s, e) => this.Controller.CreateNewEnvironmentFile();
            this.tsbNewQuery.Click += (s, e) => this.Controller.CreateNewQueryFile();
            this.tsbOpenFile.Click += (s, e) => this.Controller.OpenDataFile();
            this.tsbOpenEnv.Click += (s, e) => this.Controller.OpenEnvironmentFile();
            this.tsbOpenQuery.Click += (s, e) => this.Controller.OpenQueryFile();
            this.tsbSave.Click += (s, e) => this.Controller.SaveFile(false);
            this.tsbClose.Click += (s, e) => this.Controller.CloseFile();

            this.pbExplorer.Click += (s, e) => this.ToggleExplorer();

            this.splitContainer.SplitterMoved += (s, e) => this.Controller.SaveFormChanges(this);
            // Hand-made splitter drag: IsSplitterFixed stops the built-in drag and also marks a
            // drag in progress, and MouseMove then places the splitter itself.
            this.splitContainer.MouseDown += (s, e) => this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.MouseUp += (s, e) => this.splitContainer.IsSplitterFixed = false;
            this.splitContainer.MouseMove += (s, e) => {
                if (!this.splitContainer.IsSplitterFixed) { return; }
                // If the left button is no longer down, for example because it was released
                // outside the control, the drag ends here.
                if (!e.Button.Equals(MouseButtons.Left)) { this.splitContainer.IsSplitterFixed = false; return; }
                // Only positions strictly inside the control are used; with a width of 1350, e.X =
                // 400 sets the splitter to 400 and raises SplitterMoved, which saves the layout,
                // while e.X = 0 is ignored.
                if (e.X > 0 && e.X < this.splitContainer.Width) {
                    this.splitContainer.SplitterDistance = e.X;
                    // Redraws at each step so the panels follow the mouse.
                    this.splitContainer.Refresh();
                }
            };
		}

		/// <summary>
		/// Turns controller state into Enabled values. Save needs a file that is open and modified.
		/// Expand All is on when the node is collapsed or only partly expanded, and Collapse All
		/// only when it is fully expanded. All Tools items share one test. The toolbar copies the
		/// matching menu items, and Connect, New and Open are never changed here.
		/// </summary>
		public void UpdateMenuUI(WelnetixMenuItemFlags flags) {
            this.menuItemFileHostDisconnect.Enabled = flags.IsConnected;
			this.menuItemFileClose.Enabled = this.menuItemFileCloseAll.Enabled = flags.IsOpened;
			this.menuItemFileSave.Enabled = this.menuItemFileSaveAll.Enabled = flags.IsOpened && flags.IsModified;
			this.menuItemFileSaveAs.Enabled = flags.IsOpened && flags.AllowSaveAs;
			this.menuItemFileExport.Enabled = flags.AllowExport;
			this.menuItemViewExpand.Enabled = flags.IsCollapsed;
			this.menuItemViewExpandAll.Enabled = flags.IsCollapsed || (flags.IsExpanded && !flags.IsExpandedAll);
			this.menuItemViewCollapse.Enabled = flags.IsExpanded;
			this.menuItemViewCollapseAll.Enabled = flags.IsExpanded && flags.IsExpandedAll;
            this.menuItemToolsUpdateDelimited.Enabled = this.menuItemToolsUpdatePowerSearch.Enabled =
            this.menuItemToolsUpdateStatistics.Enabled = this.menuItemToolsUpdateRollups.Enabled =
            this.menuItemToolsUpdateIndexes.Enabled = !flags.NoTools && flags.IsOpened;
            this.tsbHostDisconnect.Enabled = flags.IsConnected;
            this.tsbSave.Enabled = flags.IsOpened && flags.IsModified;
            this.tsbClose.Enabled = flags.IsOpened;
		}

        /// <summary>
        /// The base call runs first so FormClosing handlers see the event; the controller can then
        /// set e.Cancel to keep the form open, and shutdown runs only if nothing cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);
			if (this.Controller != null) {
				this.Controller.OnFormClosing(this, e);
				if (!e.Cancel) {
					this.Controller.DisconnectHosts();
                    if (this.WelnetixApp != null) {
                        OmniSearchStatus status = new OmniSearchStatus();
                        status.SetMessage("Shutting down Welnetix ... please wait");
                        status.CancelRequested += (s, a) => this.WelnetixApp.Cancel();
                        // The status window's cancel request calls WelnetixApp.Cancel. The app is
                        // disposed only after Stop succeeds.
                        status.ExecuteSync(() => {
                            if (this.WelnetixApp.Stop()) {
                                this.WelnetixApp.Dispose();
                            }
                            else {
                                // Invoke moves the error box onto the form's UI thread, since this
                                // lambda may run on another thread.
                                this.Invoke((MethodInvoker)(() => WelnetixMessageBox.Error("Unable to stop Welnetix")));
                            }
                        });
                    }
				}
			}
		}
        
        /// <summary>
        /// Window size and position are saved on every change, so the last layout can be kept.
        /// </summary>
        protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			if (this.Controller != null) {
				this.Controller.SaveFormChanges(this);
			}
		}

		protected override void OnLocationChanged(EventArgs e) {
			base.OnLocationChanged(e);
			if (this.Controller != null)
				this.Controller.SaveFormChanges(this);
		}

		/// <summary>
		/// ShowDialog blocks until the box is closed. A modal form is not disposed on close, so it
		/// is disposed here.
		/// </summary>
		private void ShowHelpAbout() {
			WelnetixDialogAboutBox dialog = new WelnetixDialogAboutBox();
			dialog.ShowDialog();
			dialog.Dispose();
		}
        
		/// <summary>
		/// The current picture decides the direction: the collapse picture means the explorer is
		/// open now.
		/// </summary>
		private void ToggleExplorer() {
            if (this.pbExplorer.Image == WelnetixResources.explorerCollapse) {
                // The minimum is lowered before the distance is set, because a SplitterDistance
                // below Panel1MinSize is not allowed.
                this.splitContainer.Panel1MinSize = 25;
                this.Distance = splitContainer.SplitterDistance;
                this.splitContainer.SplitterDistance = 25;
                // The fixed panel keeps the 25-pixel strip unchanged when the window is resized,
                // and the fixed splitter blocks dragging.
                this.splitContainer.FixedPanel = FixedPanel.Panel1;
                this.splitContainer.IsSplitterFixed = true;
                this.tvExplorer.Visible = false;
                this.pbExplorer.Image = WelnetixResources.explorerExpand;
                this.toolTipExplorer.SetToolTip(this.pbExplorer, "Expand Explorer");
            }
            else {
                this.splitContainer.SplitterDistance = this.Distance;
                this.splitContainer.FixedPanel = FixedPanel.None;
                this.splitContainer.IsSplitterFixed = false;
                // After expanding, the minimum becomes 100, not the 200 set in the designer.
                this.splitContainer.Panel1MinSize = 100;
                this.tvExplorer.Visible = true;
                this.pbExplorer.Image = WelnetixResources.explorerCollapse;
                this.toolTipExplorer.SetToolTip(this.pbExplorer, "Collapse Explorer");
            }
		}
	
	}

}
