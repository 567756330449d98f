/*
 * Runs the columns step of the new-table wizard and reports each outcome through events instead of
 * acting itself. Back sets Active false, Cancel raises CancelRecommend or NewTableCancelled
 * depending on whether a suggestion is running, and Finish raises NewTableCompleted. Suggest
 * Indexing raises RecommendIndexes on a worker thread and disables the other controls while it
 * runs. It then returns to the UI thread to show the error or complete the wizard. The grid edits
 * the table passed to InitializePage, and new columns are added to that table before they are
 * shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Second step of the new-table wizard, shown by the table panel in place of its column grid
    /// while Active: the columns of the new table, entered by hand or suggested by the engine from
    /// the table's data file (RecommendIndexes, which the panel runs). Finish or a suggestion ends
    /// the wizard (NewTableCompleted).
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageWizardColumns : UserControl
    {
        private LanridorTable _lanridorTable;
        /// <summary>
        /// Changed only through Active, which raises ActiveChanged on a real change.
        /// </summary>
        private bool _active;
        /// <summary>
        /// True while the engine suggests the columns; Cancel then stops the suggestion.
        /// </summary>
        private bool _recommending;

        public bool Active
        {
            get { return _active; }
            set
            {
                // Setting the same value again raises no event.
                if (_active != value)
                {
                    _active = value;
                    OnEvent(ActiveChanged);
                }
            }
        }

        public event EventHandler ActiveChanged;
        public event EventHandler RecommendIndexes;
        public event EventHandler CancelRecommend;
        public event EventHandler NewTableCancelled;
        public event EventHandler NewTableCompleted;

        public WelnetixPageWizardColumns()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        /// <summary>
        /// Called by the table step when it hands the table on.
        /// </summary>
        internal void InitializePage(WelnetixEnvFile envFile, LanridorTable table)
        {
            _lanridorTable = table;
            labelHelp.Text = string.Format("New Table - Step 2: define the columns of {0}, or let Welnetix suggest them and their indexing from the data file.", table.Name);
            labelStatus.Text = null;
            dgvColumns.Initialize(envFile, null);
            dgvColumns.DisplayRows(table, 1);
        }

        private void linkAddColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The table adds the column first and the grid then shows it.
                dgvColumns.AddColumn(_lanridorTable.AddColumn());
                dgvColumns.AdjustHeight(1);
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being typed before the step is left.
            dgvColumns.EndEdit();
            Active = false;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // While a suggestion runs, Cancel only asks it to stop, and the wizard stays open
            // until the worker reports back.
            if (_recommending)
            {
                labelStatus.Text = "Cancelling...";
                OnEvent(CancelRecommend);
            }
            else
            {
                OnEvent(NewTableCancelled);
            }
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            dgvColumns.EndEdit();
            OnEvent(NewTableCompleted);
        }

        /// <summary>
        /// The suggestion runs on a worker thread so the window stays live and Cancel can reach
        /// it; the wizard ends when it succeeds and stays open with the message when it fails.
        /// </summary>
        private void buttonSuggest_Click(object sender, EventArgs e)
        {
            dgvColumns.EndEdit();
            SetRecommending(true);
            labelStatus.Text = "Suggesting indexing...";

            // RecommendIndexes handlers run on this worker thread, so they must not touch controls
            // directly.
            Task.Factory.StartNew(() =>
            {
                // Execute hands back an Exception, and the code below treats null as success.
                Exception ex = WelnetixStaticClass.Execute(this, () => OnEvent(RecommendIndexes));
                WelnetixStaticClass.ExecInUIThread(this, () =>
                {
                    // Controls are re-enabled on both outcomes, so after a failed suggestion the
                    // user can retry or finish by hand.
                    SetRecommending(false);
                    if (ex != null)
                    {
                        labelStatus.Text = WelnetixStaticClass.GetLanridorOdbcMessage(ex);
                    }
                    else
                    {
                        labelStatus.Text = null;
                        OnEvent(NewTableCompleted);
                    }
                });
            });
        }

        private void SetRecommending(bool recommending)
        {
            _recommending = recommending;
            // Cancel is left enabled so a running suggestion can still be stopped.
            buttonBack.Enabled = buttonSuggest.Enabled = buttonFinish.Enabled = linkAddColumn.Enabled = dgvColumns.Enabled = !recommending;
        }

        /// <summary>
        /// Raises an event only when it has handlers.
        /// </summary>
        private void OnEvent(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private TableLayoutPanel tlpData;
        private Label labelHelp;
        private WelnetixGridColumns dgvColumns;
        private LinkLabel linkAddColumn;
        private Label labelStatus;
        private Button buttonBack;
        private Button buttonCancel;
        private Button buttonSuggest;
        private Button buttonFinish;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            labelHelp = new Label();
            dgvColumns = new WelnetixGridColumns();
            linkAddColumn = new LinkLabel();
            labelStatus = new Label();
            buttonBack = new Button();
            buttonCancel = new Button();
            buttonSuggest = new Button();
            buttonFinish = new Button();
            tlpData.SuspendLayout();
            ((ISupportInitialize)dgvColumns).BeginInit();
            SuspendLayout();

            tlpData.ColumnCount = 1;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.RowCount = 4;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.RowStyles.Add(new RowStyle());

            labelHelp.AutoSize = true;
            labelHelp.Font = new Font("Microsoft Sans Serif", 9.75F);
            labelHelp.Margin = new Padding(3, 6, 3, 9);
            tlpData.Controls.Add(labelHelp, 0, 0);

            dgvColumns.BackgroundColor = SystemColors.Window;
            dgvColumns.BorderStyle = BorderStyle.Fixed3D;
            dgvColumns.Dock = DockStyle.Fill;
            dgvColumns.MinimumSize = new Size(0, 60);
            tlpData.Controls.Add(dgvColumns, 0, 1);

            linkAddColumn.Text = "Add Column";
            linkAddColumn.AutoSize = true;
            linkAddColumn.LinkClicked += linkAddColumn_LinkClicked;
            tlpData.Controls.Add(linkAddColumn, 0, 2);

            WelnetixLayout.SetButton(buttonBack, "Back", 75, buttonBack_Click);
            WelnetixLayout.SetButton(buttonCancel, "Cancel", 75, buttonCancel_Click);
            WelnetixLayout.SetButton(buttonSuggest, "Suggest Indexing", 110, buttonSuggest_Click);
            WelnetixLayout.SetButton(buttonFinish, "Finish", 75, buttonFinish_Click);
            tlpData.Controls.Add(WelnetixLayout.NewButtonRow(labelStatus, buttonBack, buttonCancel, buttonSuggest, buttonFinish), 0, 3);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Dock = DockStyle.Fill;
            Name = "WelnetixPageWizardColumns";
            Size = new Size(700, 250);
            ((ISupportInitialize)dgvColumns).EndInit();
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
