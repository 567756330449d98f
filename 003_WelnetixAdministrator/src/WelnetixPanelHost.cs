/*
 * Shows either a summary or an activity view for a host tree node, in rows 1 and 2 of tlpContent
 * beneath a toggle row. InitializePanel binds both pages to the node and syncs the toggle to the
 * node's ViewHost. UpdatePanel then reveals the page that ViewHost selects, and the toggle handler
 * stores a new selection on the node before reloading.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    partial class WelnetixPanelHost : WelnetixUserControl
    {
        /// <summary>
        /// _hostNode is null until InitializePanel, and UpdatePanel and the toggle handler read
        /// ViewHost (0 summary, 1 activity) from it, so InitializePanel must run first.
        /// </summary>
        WelnetixTreeNodeHost _hostNode;
        WelnetixPageHostSummary _summaryPage;
        WelnetixActivityView _activityPage;
        WelnetixHost _lanridorHost;

        private WelnetixController Controller { get; set; }

        /// <summary> 
        /// Initialize the panel
        /// </summary>
        public WelnetixPanelHost(WelnetixController controller)
        {
            InitializeComponent();
            _summaryPage = new WelnetixPageHostSummary();
            _summaryPage.Dock = DockStyle.Fill;
            _activityPage = new WelnetixActivityView();

            tlpContent.SuspendLayout();
            // Rows 1 and 2 are the rows UpdateUI sizes; row 0 holds the toggle group, and the
            // button order Summary 0, Activity 1 matches ViewHost.
            tlpContent.Controls.Add(_summaryPage, 0, 1);
            tlpContent.Controls.Add(_activityPage, 0, 2);
            tlpContent.ResumeLayout();
            tlpContent.PerformLayout();

            toggleButtonGroup.AddButtons(new string[] { "Summary", "Activity" });

            Controller = controller;
        }

        #region Public Methods
        /// <summary>
        /// Initialize the panel with the tree node
        /// </summary>
        /// <param name="treeNode"></param>
        public void InitializePanel(WelnetixTreeNodeHost treeNode)
        {
            _hostNode = treeNode;
            _lanridorHost = treeNode.LanridorHost;
            SuspendLayout();
            _summaryPage.InitializePanel(treeNode);
            _activityPage.InitializePanel(treeNode);
            toggleButtonGroup.SelectedIndex = treeNode.ViewHost;
            ResumeLayout();
        }

        /// <summary>
        /// Load the page based on the settings
        /// </summary>
        public void UpdatePanel()
        {
            SuspendLayout();
            switch (_hostNode.ViewHost)
            {
                // The summary page is only revealed, its content coming from InitializePanel,
                // while the activity page is activated each time it is chosen.
                case 0: // Summary
                    UpdateUI(true, false);
                    break;
                case 1: // Activity
                    _activityPage.ActivateAsync();
                    UpdateUI(false, true);
                    break;
            }
            toggleButtonGroup.SelectedIndex = _hostNode.ViewHost;
            ResumeLayout();
        }
        #endregion

        #region -- Private Methods --
        /// <summary>
        /// Update the ui controls
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="activity"></param>
        private void UpdateUI(bool summary, bool activity)
        {
            _summaryPage.Visible = summary;
            _activityPage.Visible = activity;

            // The shown row gets Percent 100 and the hidden one Absolute 0, so only the chosen
            // page takes height.
            tlpContent.RowStyles[1].Height = (summary) ? 100f : 0;
            tlpContent.RowStyles[1].SizeType = (summary) ? SizeType.Percent : SizeType.Absolute;
            tlpContent.RowStyles[2].Height = (activity) ? 100f : 0;
            tlpContent.RowStyles[2].SizeType = (activity) ? SizeType.Percent : SizeType.Absolute;
        }

        /// <summary>
        /// Event handler to reset the View settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggleButtonGroup_ButtonClick(object sender, EventArgs e)
        {
            // Reloads only when the selection changes; the new index is stored on the tree node,
            // not on this panel.
            if (_hostNode.ViewHost != toggleButtonGroup.SelectedIndex)
            {
                _hostNode.ViewHost = toggleButtonGroup.SelectedIndex;
                UpdatePanel();
            }
        }
        #endregion
    }
}
