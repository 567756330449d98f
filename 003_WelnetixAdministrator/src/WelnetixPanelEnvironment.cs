/*
 * Hosts the four views of an environment, each in its own row of tlpContent under a toggle row,
 * and shows one at a time. The constructor builds the pages once, and InitializePanel binds them
 * to a tree node's environment file and tab page. From then on the file's ViewMode and
 * AdvancedMode choose the page: UpdatePanel loads and reveals it, RefreshScroll and EndEdit
 * forward to it, and the toggle handler writes a new ViewMode back before reloading. Maintenance
 * update events set the tab page's InProgress flag while an update runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    partial class WelnetixPanelEnvironment : WelnetixUserControl
    {
        private WelnetixPageDatabasesDesign _databasesDesignPage;
        private WelnetixPageTablesDesign _tablesDesignPage;
        private WelnetixPageEnvironmentMaint _maintPage;
        private WelnetixActivityView _activityPage;
        private WelnetixTabPage _tabPage;
        /// <summary>
        /// Null until InitializePanel; UpdatePanel, RefreshScroll, EndEdit and the toggle handler
        /// all read ViewMode (0 design, 1 maintenance, 2 activity) from it, so InitializePanel must
        /// run first.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;

        private WelnetixController Controller { get; set; }

        /// <summary> 
        /// Initialize the panel
        /// </summary>
        public WelnetixPanelEnvironment(WelnetixController controller)
        {
            InitializeComponent();
            // In the designer the controller and pages are never created, so every field below
            // stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            Controller = controller;

            _databasesDesignPage = new WelnetixPageDatabasesDesign(controller);
            _databasesDesignPage.Dock = DockStyle.Fill;
            _tablesDesignPage = new WelnetixPageTablesDesign(controller);
            _tablesDesignPage.Dock = DockStyle.Fill;
            _maintPage = new WelnetixPageEnvironmentMaint(controller);
            _maintPage.Dock = DockStyle.Fill;
            _activityPage = new WelnetixActivityView();
            _activityPage.Dock = DockStyle.Fill;

            // Rows 1 to 4 hold databases design, tables design, maintenance and activity, the same
            // rows UpdateUI sizes; row 0 already holds the toggle group from InitializeComponent.
            tlpContent.SuspendLayout();
            tlpContent.Controls.Add(_databasesDesignPage, 0, 1);
            tlpContent.Controls.Add(_tablesDesignPage, 0, 2);
            tlpContent.Controls.Add(_maintPage, 0, 3);
            tlpContent.Controls.Add(_activityPage, 0, 4);
            tlpContent.ResumeLayout();
            tlpContent.PerformLayout();

            // Resize can fire before InitializePanel, when RefreshScroll would read a null file,
            // hence the guard.
            tlpContent.Resize += (s, a) =>
            {
                if (_lanridorEnvironmentFile != null)
                {
                    RefreshScroll();
                }
            };

            // Button order fixes the indexes: Design 0, Maintenance 1, Activity 2, matching
            // ViewMode values.
            toggleButtonGroup.AddButtons(new string[] { "Design", "Maintenance", "Activity" });

            // _tabPage is set only by InitializePanel, so update events raised before then change
            // nothing.
            _maintPage.UpdateStarted += (s, a) =>
            {
                if (_tabPage != null)
                {
                    _tabPage.InProgress = true;
                }
            };

            _maintPage.UpdateCompleted += (s, a) =>
            {
                if (_tabPage != null)
                {
                    _tabPage.InProgress = false;
                }
            };

        }

        #region -- Public Methods --
        /// <summary>
        /// Initialize the panel with the tree node
        /// </summary>
        /// <param name="treeNode"></param>
        public void InitializePanel(WelnetixTreeNodeEnvironment treeNode)
        {
            SuspendLayout();
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            _tabPage = treeNode.TabPage;
            _databasesDesignPage.InitializePanel(treeNode);
            _tablesDesignPage.InitializePanel(treeNode);
            _maintPage.InitializePanel(treeNode);
            _activityPage.InitializePanel(treeNode);
            // Only the toggle selection is synced here; which page is visible is settled later by
            // UpdatePanel.
            toggleButtonGroup.SelectedIndex = _lanridorEnvironmentFile.ViewMode;
            ResumeLayout();
        }

        /// <summary>
        /// Load the page based on the settings
        /// </summary>
        public void UpdatePanel()
        {
            SuspendLayout();
            // Example: ViewMode 0 with AdvancedMode false loads the tables page and collapses the
            // other three rows; a ViewMode outside 0 to 2 leaves visibility as it was and only
            // resyncs the toggle.
            switch (_lanridorEnvironmentFile.ViewMode)
            {
                case 0: // Design Databases
                    if (_lanridorEnvironmentFile.AdvancedMode)
                    {
                        _databasesDesignPage.UpdatePanel();
                        UpdateUI(true, false, false, false);
                    }
                    else
                    {
                        _tablesDesignPage.UpdatePanel();
                        UpdateUI(false, true, false, false);
                    }
                    break;
                case 1:  // Maintenance
                    _maintPage.UpdatePanel();
                    UpdateUI(false, false, true, false);
                    break;
                case 2: // Activity
                    _activityPage.ActivateAsync();
                    UpdateUI(false, false, false, true);
                    break;
            }
            toggleButtonGroup.SelectedIndex = _lanridorEnvironmentFile.ViewMode;
            ResumeLayout();
        }

        /// <summary>
        /// Refresh the scroll bar
        /// </summary>
        public void RefreshScroll()
        {
            // The activity view gets no scroll refresh, so ViewMode 2 does nothing here.
            switch (_lanridorEnvironmentFile.ViewMode)
            {
                case 0: // Design Databases
                    if (_lanridorEnvironmentFile.AdvancedMode)
                    {
                        _databasesDesignPage.RefreshScroll();
                    }
                    else
                    {
                        _tablesDesignPage.RefreshScroll();
                    }
                    break;
                case 1: // Maintenance
                    _maintPage.RefreshScroll();
                    break;
            }
        }

        /// <summary>
        /// End editing in the design controls
        /// </summary>
        public void EndEdit()
        {
            // Only the design view has editors to commit.
            if (_lanridorEnvironmentFile.ViewMode != 0) return;

            if (_lanridorEnvironmentFile.AdvancedMode)
            {
                _databasesDesignPage.EndEdit();
            }
            else
            {
                _tablesDesignPage.EndEdit();
            }
        }

        /// <summary>
        /// Add a new database the lanridor environment tree
        /// </summary>
        public void AddNewDatabase()
        {
            // Always goes to the databases design page, whatever view or mode is shown.
            _databasesDesignPage.AddNewDatabase();
        }
        /// <summary>
        /// Add a new node
        /// </summary>
        public void AddNewNode()
        {
            _databasesDesignPage.AddNewNode();
        }
        #endregion

        /// <summary>
        /// Perform a tool update
        /// </summary>
        /// <param name="task"></param>
        public void PerformToolUpdate(string task)
        {
            // Change to the maintenance view
            if (toggleButtonGroup.SelectedIndex != 1)
            {
                // The handler is called directly so that ViewMode becomes 1 and the maintenance
                // page is loaded before the task runs on it.
                toggleButtonGroup.SelectedIndex = 1;
                toggleButtonGroup_ButtonClick(toggleButtonGroup, EventArgs.Empty);
            }
            ExecuteUpdate(task);
        }

        /// <summary>
        /// Call the maint page execute update option
        /// </summary>
        /// <param name="task"></param>
        public void ExecuteUpdate(string task)
        {
            _maintPage.ExecuteUpdate(task);
        }

        #region -- Private Methods --
        /// <summary>
        /// Update the ui controls
        /// </summary>
        /// <param name="dbDesign"></param>
        /// <param name="tblDesign"></param>
        /// <param name="maint"></param>
        /// <param name="activity"></param>
        private void UpdateUI(bool dbDesign, bool tblDesign, bool maint, bool activity)
        {
            _databasesDesignPage.Visible = dbDesign;
            _tablesDesignPage.Visible = tblDesign;
            _maintPage.Visible = maint;
            _activityPage.Visible = activity;

            // The shown row takes 100 percent of the height left below the auto-sized toggle row;
            // hidden rows become absolute 0 so they take no space. Example: maint true gives row 3
            // Percent 100 and rows 1, 2 and 4 Absolute 0.
            tlpContent.RowStyles[1].Height = (dbDesign) ? 100f : 0;
            tlpContent.RowStyles[1].SizeType = (dbDesign) ? SizeType.Percent : SizeType.Absolute;
            tlpContent.RowStyles[2].Height = (tblDesign) ? 100f : 0;
            tlpContent.RowStyles[2].SizeType = (tblDesign) ? SizeType.Percent : SizeType.Absolute;
            tlpContent.RowStyles[3].Height = (maint) ? 100f : 0;
            tlpContent.RowStyles[3].SizeType = (maint) ? SizeType.Percent : SizeType.Absolute;
            tlpContent.RowStyles[4].Height = (activity) ? 100f : 0;
            tlpContent.RowStyles[4].SizeType = (activity) ? SizeType.Percent : SizeType.Absolute;
        }

        /// <summary>
        /// Event handler to reset the View settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggleButtonGroup_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button already selected causes no reload; otherwise the choice is
            // stored in the environment file, then the page is loaded and its scroll refreshed.
            if (_lanridorEnvironmentFile.ViewMode != toggleButtonGroup.SelectedIndex)
            {
                _lanridorEnvironmentFile.ViewMode = toggleButtonGroup.SelectedIndex;
                UpdatePanel();
                RefreshScroll();
            }
        }
        #endregion
    }
}
