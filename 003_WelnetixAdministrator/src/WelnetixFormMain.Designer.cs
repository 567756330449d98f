namespace Welnetix.Administrator {

	partial class WelnetixFormMain {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new Properties.Resources.FormMain();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileNewEnv = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileNewQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpenFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpenEnv = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpenQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileHost = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileHostConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileHostDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileCloseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileSaveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemViewExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsUpdateIndexes = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsUpdateStatistics = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsUpdatePowerSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsUpdateRollups = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsUpdateDelimited = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsbHost = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbHostConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbHostDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbNew = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbNewEnv = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbNewQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbOpen = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbOpenFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbOpenEnv = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbOpenQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbClose = new System.Windows.Forms.ToolStripButton();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.tlpExplorer = new System.Windows.Forms.TableLayoutPanel();
			this.tvExplorer = new Welnetix.Administrator.WelnetixTreeView();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.header = new Welnetix.Administrator.WelnetixHeaderLabel();
			this.pbExplorer = new System.Windows.Forms.PictureBox();
			this.tabContent = new Welnetix.Administrator.WelnetixTabControl();
			this.toolTipExplorer = new System.Windows.Forms.ToolTip(this.components);
			this.menuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.tlpExplorer.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbExplorer)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemView,
            this.menuItemTools,
            this.menuItemHelp});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(1350, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			// 
			// menuItemFile
			// 
			this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNew,
            this.menuItemFileOpen,
            this.toolStripSeparator,
            this.menuItemFileHost,
            this.toolStripMenuItem5,
            this.menuItemFileClose,
            this.menuItemFileCloseAll,
            this.toolStripSeparator8,
            this.menuItemFileSave,
            this.menuItemFileSaveAs,
            this.menuItemFileSaveAll,
            this.toolStripSeparator1,
            this.menuItemFileExport,
            this.toolStripMenuItem3,
            this.menuItemFileExit});
			this.menuItemFile.Name = "menuItemFile";
			this.menuItemFile.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.menuItemFile.Size = new System.Drawing.Size(33, 20);
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNewEnv,
            this.menuItemFileNewQuery});
			this.menuItemFileNew.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileNew.Image")));
			this.menuItemFileNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuItemFileNew.Name = "menuItemFileNew";
			this.menuItemFileNew.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileNew.Text = "&New";
			// 
			// menuItemFileNewEnv
			// 
			this.menuItemFileNewEnv.Name = "menuItemFileNewEnv";
			this.menuItemFileNewEnv.Size = new System.Drawing.Size(151, 22);
			this.menuItemFileNewEnv.Text = "Environment...";
			// 
			// menuItemFileNewQuery
			// 
			this.menuItemFileNewQuery.Name = "menuItemFileNewQuery";
			this.menuItemFileNewQuery.Size = new System.Drawing.Size(151, 22);
			this.menuItemFileNewQuery.Text = "Query...";
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileOpenFile,
            this.menuItemFileOpenEnv,
            this.menuItemFileOpenQuery});
			this.menuItemFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileOpen.Image")));
			this.menuItemFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuItemFileOpen.Name = "menuItemFileOpen";
			this.menuItemFileOpen.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileOpen.Text = "&Open";
			// 
			// menuItemFileOpenFile
			// 
			this.menuItemFileOpenFile.Name = "menuItemFileOpenFile";
			this.menuItemFileOpenFile.Size = new System.Drawing.Size(151, 22);
			this.menuItemFileOpenFile.Text = "Data File...";
			// 
			// menuItemFileOpenEnv
			// 
			this.menuItemFileOpenEnv.Name = "menuItemFileOpenEnv";
			this.menuItemFileOpenEnv.Size = new System.Drawing.Size(151, 22);
			this.menuItemFileOpenEnv.Text = "Environment...";
			// 
			// menuItemFileOpenQuery
			// 
			this.menuItemFileOpenQuery.Name = "menuItemFileOpenQuery";
			this.menuItemFileOpenQuery.Size = new System.Drawing.Size(151, 22);
			this.menuItemFileOpenQuery.Text = "Query...";
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(135, 6);
			// 
			// menuItemFileHost
			// 
			this.menuItemFileHost.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileHostConnect,
            this.menuItemFileHostDisconnect});
			this.menuItemFileHost.Name = "menuItemFileHost";
			this.menuItemFileHost.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileHost.Text = "&Host";
			// 
			// menuItemFileHostConnect
			// 
			this.menuItemFileHostConnect.Name = "menuItemFileHostConnect";
			this.menuItemFileHostConnect.Size = new System.Drawing.Size(133, 22);
			this.menuItemFileHostConnect.Text = "&Connect";
			// 
			// menuItemFileHostDisconnect
			// 
			this.menuItemFileHostDisconnect.Name = "menuItemFileHostDisconnect";
			this.menuItemFileHostDisconnect.Size = new System.Drawing.Size(133, 22);
			this.menuItemFileHostDisconnect.Text = "&Disconnect";
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(135, 6);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.Enabled = false;
			this.menuItemFileClose.Name = "menuItemFileClose";
			this.menuItemFileClose.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileClose.Text = "&Close";
			// 
			// menuItemFileCloseAll
			// 
			this.menuItemFileCloseAll.Enabled = false;
			this.menuItemFileCloseAll.Name = "menuItemFileCloseAll";
			this.menuItemFileCloseAll.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileCloseAll.Text = "Close A&ll";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(135, 6);
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Enabled = false;
			this.menuItemFileSave.Image = ((System.Drawing.Image)(resources.GetObject("menuItemFileSave.Image")));
			this.menuItemFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuItemFileSave.Name = "menuItemFileSave";
			this.menuItemFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.menuItemFileSave.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileSave.Text = "&Save";
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Enabled = false;
			this.menuItemFileSaveAs.Name = "menuItemFileSaveAs";
			this.menuItemFileSaveAs.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileSaveAs.Text = "Save &As...";
			// 
			// menuItemFileSaveAll
			// 
			this.menuItemFileSaveAll.Enabled = false;
			this.menuItemFileSaveAll.ImageTransparentColor = System.Drawing.Color.White;
			this.menuItemFileSaveAll.Name = "menuItemFileSaveAll";
			this.menuItemFileSaveAll.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileSaveAll.Text = "Sa&ve All";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(135, 6);
			// 
			// menuItemFileExport
			// 
			this.menuItemFileExport.Enabled = false;
			this.menuItemFileExport.Name = "menuItemFileExport";
			this.menuItemFileExport.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileExport.Text = "&Export";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(135, 6);
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Name = "menuItemFileExit";
			this.menuItemFileExit.Size = new System.Drawing.Size(138, 22);
			this.menuItemFileExit.Text = "E&xit";
			// 
			// menuItemView
			// 
			this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewExpand,
            this.menuItemViewCollapse,
            this.toolStripMenuItem1,
            this.menuItemViewExpandAll,
            this.menuItemViewCollapseAll});
			this.menuItemView.Name = "menuItemView";
			this.menuItemView.Size = new System.Drawing.Size(44, 20);
			this.menuItemView.Text = "&View";
			// 
			// menuItemViewExpand
			// 
			this.menuItemViewExpand.Name = "menuItemViewExpand";
			this.menuItemViewExpand.Size = new System.Drawing.Size(136, 22);
			this.menuItemViewExpand.Text = "Expand";
			// 
			// menuItemViewCollapse
			// 
			this.menuItemViewCollapse.Name = "menuItemViewCollapse";
			this.menuItemViewCollapse.Size = new System.Drawing.Size(136, 22);
			this.menuItemViewCollapse.Text = "Collapse";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
			// 
			// menuItemViewExpandAll
			// 
			this.menuItemViewExpandAll.Name = "menuItemViewExpandAll";
			this.menuItemViewExpandAll.Size = new System.Drawing.Size(136, 22);
			this.menuItemViewExpandAll.Text = "Expand All";
			// 
			// menuItemViewCollapseAll
			// 
			this.menuItemViewCollapseAll.Name = "menuItemViewCollapseAll";
			this.menuItemViewCollapseAll.Size = new System.Drawing.Size(136, 22);
			this.menuItemViewCollapseAll.Text = "Collapse All";
			// 
			// menuItemTools
			// 
			this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsUpdateIndexes,
            this.menuItemToolsUpdateStatistics,
            this.menuItemToolsUpdatePowerSearch,
            this.menuItemToolsUpdateRollups,
            this.menuItemToolsUpdateDelimited});
			this.menuItemTools.Name = "menuItemTools";
			this.menuItemTools.Size = new System.Drawing.Size(48, 20);
			this.menuItemTools.Text = "&Tools";
			// 
			// menuItemToolsUpdateIndexes
			// 
			this.menuItemToolsUpdateIndexes.Name = "menuItemToolsUpdateIndexes";
			this.menuItemToolsUpdateIndexes.Size = new System.Drawing.Size(192, 22);
			this.menuItemToolsUpdateIndexes.Text = "Update &Indexes";
			// 
			// menuItemToolsUpdateStatistics
			// 
			this.menuItemToolsUpdateStatistics.Name = "menuItemToolsUpdateStatistics";
			this.menuItemToolsUpdateStatistics.Size = new System.Drawing.Size(192, 22);
			this.menuItemToolsUpdateStatistics.Text = "Update &Statistics";
			// 
			// menuItemToolsUpdatePowerSearch
			// 
			this.menuItemToolsUpdatePowerSearch.Name = "menuItemToolsUpdatePowerSearch";
			this.menuItemToolsUpdatePowerSearch.Size = new System.Drawing.Size(192, 22);
			this.menuItemToolsUpdatePowerSearch.Text = "Update &PowerSearch";
			// 
			// menuItemToolsUpdateRollups
			// 
			this.menuItemToolsUpdateRollups.Name = "menuItemToolsUpdateRollups";
			this.menuItemToolsUpdateRollups.Size = new System.Drawing.Size(192, 22);
			this.menuItemToolsUpdateRollups.Text = "Update &Rollups";
			// 
			// menuItemToolsUpdateDelimited
			// 
			this.menuItemToolsUpdateDelimited.Name = "menuItemToolsUpdateDelimited";
			this.menuItemToolsUpdateDelimited.Size = new System.Drawing.Size(192, 22);
			this.menuItemToolsUpdateDelimited.Text = "Update &Delimited Files";
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpAbout});
			this.menuItemHelp.Name = "menuItemHelp";
			this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Name = "menuItemHelpAbout";
			this.menuItemHelpAbout.Size = new System.Drawing.Size(116, 22);
			this.menuItemHelpAbout.Text = "&About...";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.toolStripStatusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 707);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(1350, 22);
			this.statusStrip.TabIndex = 1;
			// 
			// StatusLabel
			// 
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStrip
			// 
			this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHost,
            this.toolStripSeparator3,
            this.tsbNew,
            this.toolStripSeparator9,
            this.tsbOpen,
            this.toolStripSeparator10,
            this.tsbSave,
            this.toolStripSeparator11,
            this.tsbClose});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(6, 3, 0, 3);
			this.toolStrip.Size = new System.Drawing.Size(1350, 29);
			this.toolStrip.TabIndex = 4;
			this.toolStrip.Text = "toolStrip1";
			// 
			// tsbHost
			// 
			this.tsbHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHost.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHostConnect,
            this.tsbHostDisconnect});
			this.tsbHost.Image = global::Welnetix.Administrator.WelnetixResources.host;
			this.tsbHost.Name = "tsbHost";
			this.tsbHost.Size = new System.Drawing.Size(45, 20);
			this.tsbHost.Text = "&Host";
			// 
			// tsbHostConnect
			// 
			this.tsbHostConnect.Name = "tsbHostConnect";
			this.tsbHostConnect.Size = new System.Drawing.Size(133, 22);
			this.tsbHostConnect.Text = "&Connect";
			// 
			// tsbHostDisconnect
			// 
			this.tsbHostDisconnect.Name = "tsbHostDisconnect";
			this.tsbHostDisconnect.Size = new System.Drawing.Size(133, 22);
			this.tsbHostDisconnect.Text = "&Disconnect";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbNew
			// 
			this.tsbNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewEnv,
            this.tsbNewQuery});
			this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
			this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(60, 20);
			this.tsbNew.Text = "&New";
			// 
			// tsbNewEnv
			// 
			this.tsbNewEnv.Name = "tsbNewEnv";
			this.tsbNewEnv.Size = new System.Drawing.Size(151, 22);
			this.tsbNewEnv.Text = "&Environment...";
			// 
			// tsbNewQuery
			// 
			this.tsbNewQuery.Name = "tsbNewQuery";
			this.tsbNewQuery.Size = new System.Drawing.Size(151, 22);
			this.tsbNewQuery.Text = "&Query...";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbOpen
			// 
			this.tsbOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenFile,
            this.tsbOpenEnv,
            this.tsbOpenQuery});
			this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
			this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(65, 20);
			this.tsbOpen.Text = "&Open";
			// 
			// tsbOpenFile
			// 
			this.tsbOpenFile.Name = "tsbOpenFile";
			this.tsbOpenFile.Size = new System.Drawing.Size(151, 22);
			this.tsbOpenFile.Text = "&Data File...";
			// 
			// tsbOpenEnv
			// 
			this.tsbOpenEnv.Name = "tsbOpenEnv";
			this.tsbOpenEnv.Size = new System.Drawing.Size(151, 22);
			this.tsbOpenEnv.Text = "&Environment...";
			// 
			// tsbOpenQuery
			// 
			this.tsbOpenQuery.Name = "tsbOpenQuery";
			this.tsbOpenQuery.Size = new System.Drawing.Size(151, 22);
			this.tsbOpenQuery.Text = "&Query...";
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbSave
			// 
			this.tsbSave.Enabled = false;
			this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(51, 20);
			this.tsbSave.Text = "&Save";
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbClose
			// 
			this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbClose.Name = "tsbClose";
			this.tsbClose.Size = new System.Drawing.Size(40, 20);
			this.tsbClose.Text = "Cl&ose";
			this.tsbClose.ToolTipText = "Close";
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 53);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.tlpExplorer);
			this.splitContainer.Panel1MinSize = 200;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.tabContent);
			this.splitContainer.Panel2MinSize = 634;
			this.splitContainer.Size = new System.Drawing.Size(1350, 654);
			this.splitContainer.SplitterDistance = 200;
			this.splitContainer.TabIndex = 6;
			// 
			// tlpExplorer
			// 
			this.tlpExplorer.BackColor = System.Drawing.SystemColors.Window;
			this.tlpExplorer.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tlpExplorer.ColumnCount = 1;
			this.tlpExplorer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpExplorer.Controls.Add(this.tvExplorer, 0, 1);
			this.tlpExplorer.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tlpExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpExplorer.Location = new System.Drawing.Point(0, 0);
			this.tlpExplorer.Margin = new System.Windows.Forms.Padding(0);
			this.tlpExplorer.Name = "tlpExplorer";
			this.tlpExplorer.RowCount = 2;
			this.tlpExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpExplorer.Size = new System.Drawing.Size(200, 654);
			this.tlpExplorer.TabIndex = 0;
			// 
			// tvExplorer
			// 
			this.tvExplorer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvExplorer.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.tvExplorer.HideSelection = false;
			this.tvExplorer.ItemHeight = 20;
			this.tvExplorer.Location = new System.Drawing.Point(1, 27);
			this.tvExplorer.Margin = new System.Windows.Forms.Padding(0);
			this.tvExplorer.Name = "tvExplorer";
			this.tvExplorer.SelectedNode = null;
			this.tvExplorer.ShowLines = false;
			this.tvExplorer.ShowNodeToolTips = false;
			this.tvExplorer.Size = new System.Drawing.Size(198, 626);
			this.tvExplorer.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.Controls.Add(this.header, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pbExplorer, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(198, 25);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// header
			// 
			this.header.AutoSize = true;
			this.header.Dock = System.Windows.Forms.DockStyle.Fill;
			this.header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Margin = new System.Windows.Forms.Padding(0);
			this.header.Name = "header";
			this.header.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.header.Size = new System.Drawing.Size(173, 25);
			this.header.TabIndex = 1;
			this.header.Text = "Explorer";
			this.header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pbExplorer
			// 
			this.pbExplorer.BackColor = global::Welnetix.OmniSearch.Windows.OmniSearch.PanelBackColor;
			this.pbExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbExplorer.Location = new System.Drawing.Point(173, 0);
			this.pbExplorer.Margin = new System.Windows.Forms.Padding(0);
			this.pbExplorer.Name = "pbExplorer";
			this.pbExplorer.Size = new System.Drawing.Size(25, 25);
			this.pbExplorer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbExplorer.TabIndex = 2;
			this.pbExplorer.TabStop = false;
			this.toolTipExplorer.SetToolTip(this.pbExplorer, "Collapse Explorer");
			// 
			// tabContent
			// 
			this.tabContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabContent.HotTrack = true;
			this.tabContent.ItemSize = new System.Drawing.Size(0, 25);
			this.tabContent.KeepTrack = true;
			this.tabContent.Location = new System.Drawing.Point(0, 0);
			this.tabContent.Margin = new System.Windows.Forms.Padding(0);
			this.tabContent.Name = "tabContent";
			this.tabContent.Padding = new System.Drawing.Point(18, 3);
			this.tabContent.SelectedIndex = 0;
			this.tabContent.ShowToolTips = true;
			this.tabContent.Size = new System.Drawing.Size(1146, 654);
			this.tabContent.TabIndex = 0;
			// 
			// WelnetixFormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1350, 729);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(850, 640);
			this.Name = "WelnetixFormMain";
			this.Text = "VellaRa";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.tlpExplorer.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbExplorer)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileNew;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileSave;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileSaveAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
		private System.Windows.Forms.ToolStripMenuItem menuItemTools;
		private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUpdateIndexes;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUpdateStatistics;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
		private System.Windows.Forms.ToolStripMenuItem menuItemView;
		private System.Windows.Forms.ToolStripMenuItem menuItemViewExpand;
		private System.Windows.Forms.ToolStripMenuItem menuItemViewCollapse;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItemViewExpandAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemViewCollapseAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileNewEnv;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileOpenEnv;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileOpenFile;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripDropDownButton tsbNew;
		private System.Windows.Forms.ToolStripMenuItem tsbNewEnv;
		private System.Windows.Forms.ToolStripDropDownButton tsbOpen;
		private System.Windows.Forms.ToolStripMenuItem tsbOpenEnv;
		private System.Windows.Forms.ToolStripMenuItem tsbOpenFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileSaveAs;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileCloseAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileNewQuery;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOpenQuery;
        private System.Windows.Forms.ToolStripMenuItem tsbNewQuery;
        private System.Windows.Forms.ToolStripMenuItem tsbOpenQuery;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TableLayoutPanel tlpExplorer;
        private WelnetixTreeView tvExplorer;
        private WelnetixHeaderLabel header;
        private WelnetixTabControl tabContent;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileHost;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUpdatePowerSearch;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUpdateRollups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.PictureBox pbExplorer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTipExplorer;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileHostConnect;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileHostDisconnect;
        private System.Windows.Forms.ToolStripDropDownButton tsbHost;
        private System.Windows.Forms.ToolStripMenuItem tsbHostConnect;
        private System.Windows.Forms.ToolStripMenuItem tsbHostDisconnect;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUpdateDelimited;
	}
}
