/*
 * Collects a new table's name and data file, writes them into the table passed to EditTable, and
 * then hands that table to the column step. InitializePage must run first: it stores the
 * environment file that Next passes on and decides whether Browse is shown. EditTable must run
 * before Next, since Next writes into the table it stored. Cancel only raises NewTableCancelled,
 * and the subscriber decides what follows. DisplayButtons locks the fields while the column step
 * is active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// First step of the new-table wizard, shown by the table panel in place of the table
    /// properties while the table is still named NEW_TABLE: the table's name and data file. Next
    /// hands the table to the column step (WizardColumns).
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageWizardTable : UserControl
    {
        /// <summary>
        /// Set by InitializePage and passed unchanged to the column step on each Next.
        /// </summary>
        private WelnetixEnvFile _lanridorEnvironmentFile;
        /// <summary>
        /// Set by EditTable; buttonNext_Click writes the name and data file into this object.
        /// </summary>
        private LanridorTable _lanridorTable;

        /// <summary>
        /// When null, Next still writes the name and file to the table, but no further step opens.
        /// </summary>
        public WelnetixPageWizardColumns WizardColumns { get; set; }

        public event EventHandler NewTableCancelled;

        public WelnetixPageWizardTable()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        public void InitializePage(WelnetixEnvFile envFile)
        {
            _lanridorEnvironmentFile = envFile;
            // Browsing works on this machine's files only.
            buttonBrowse.Visible = envFile.Host.IsLocal;
        }

        /// <summary>
        /// A new table still has the placeholder name, which is shown empty.
        /// </summary>
        public void EditTable(LanridorTable table, bool newTable)
        {
            _lanridorTable = table;
            tbName.Text = newTable ? string.Empty : table.Name;
            // Only the first node's file is shown, but Next writes the box to every node, so nodes
            // with different files all end up with this one; a table with no nodes shows an empty
            // box.
            tbPhysical.Text = table.Nodes.Length == 0 ? string.Empty : table.Nodes[0].Physical;
            // Clears a "Table name is required" message left from an earlier attempt.
            labelStatus.Text = null;
        }

        /// <summary>
        /// While the column step is shown, this step's buttons are hidden and its fields locked.
        /// </summary>
        public void DisplayButtons(bool visible)
        {
            tlpButtons.Visible = visible;
            tbName.Enabled = tbPhysical.Enabled = buttonBrowse.Enabled = visible;
        }

        public void RefreshScroll()
        {
            // Lays out both steps, so the column step shown below this one is re-measured too.
            PerformLayout();
            if (WizardColumns != null)
            {
                WizardColumns.PerformLayout();
            }
        }

        public void SetNameFocus()
        {
            if (tbName.Enabled)
            {
                tbName.Focus();
                // Selecting the whole name lets typing replace it at once.
                tbName.Select(0, tbName.Text.Length);
            }
        }

        /// <summary>
        /// The name is required; it is kept in uppercase like every table name. The data file, if
        /// given, is the physical file of each of the table's nodes.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // For example, " orders " becomes "ORDERS"; a box holding only spaces counts as empty.
            string name = tbName.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(name))
            {
                labelStatus.Text = "Table name is required";
                tbName.Focus();
                return;
            }
            labelStatus.Text = null;

            _lanridorTable.Name = name;
            // The box shows the normalized name that was stored.
            tbName.Text = name;
            foreach (LanridorTableNode node in _lanridorTable.Nodes)
            {
                // An empty box stores an empty string in every node; a table with no nodes keeps
                // no file at all.
                node.Physical = tbPhysical.Text.Trim();
            }

            if (WizardColumns != null)
            {
                // Each Next sets up the column step again with the same table, so names changed
                // after a Back reach it.
                WizardColumns.InitializePage(_lanridorEnvironmentFile, _lanridorTable);
                WizardColumns.Active = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (NewTableCancelled != null)
            {
                // With no subscriber, Cancel does nothing.
                NewTableCancelled(this, EventArgs.Empty);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = "Browse Data File";
                // The dialog accepts only a file that already exists.
                dlg.CheckFileExists = true;
                dlg.Filter = "All Files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    tbPhysical.Text = dlg.FileName;
                }
            }
        }

        private TableLayoutPanel tlpData;
        private Label labelHelp;
        private TextBox tbName;
        private TextBox tbPhysical;
        private Button buttonBrowse;
        private TableLayoutPanel tlpButtons;
        private Label labelStatus;
        private Button buttonCancel;
        private Button buttonNext;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            labelHelp = new Label();
            tbName = new TextBox();
            tbPhysical = new TextBox();
            buttonBrowse = new Button();
            labelStatus = new Label();
            buttonCancel = new Button();
            buttonNext = new Button();
            tlpData.SuspendLayout();
            SuspendLayout();

            tlpData.AutoSize = true;
            tlpData.ColumnCount = 3;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 122F));
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpData.Dock = DockStyle.Fill;
            tlpData.RowCount = 4;
            for (int i = 0; i < tlpData.RowCount; i++)
            {
                tlpData.RowStyles.Add(new RowStyle());
            }

            labelHelp.AutoSize = true;
            labelHelp.Font = new Font("Microsoft Sans Serif", 9.75F);
            labelHelp.Margin = new Padding(3, 6, 3, 9);
            labelHelp.Text = "New Table - Step 1: enter the name of the table and the data file it reads.";
            tlpData.SetColumnSpan(labelHelp, 3);
            tlpData.Controls.Add(labelHelp, 0, 0);

            tbName.Width = 200;
            WelnetixLayout.OnReturn(tbName, buttonNext_Click);
            tlpData.Controls.Add(WelnetixLayout.NewLabel("Table Name"), 0, 1);
            tlpData.Controls.Add(tbName, 1, 1);

            tbPhysical.Width = 400;
            WelnetixLayout.OnReturn(tbPhysical, buttonNext_Click);
            buttonBrowse.Text = "...";
            buttonBrowse.Size = new Size(30, 20);
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += buttonBrowse_Click;
            tlpData.Controls.Add(WelnetixLayout.NewLabel("Data File"), 0, 2);
            tlpData.Controls.Add(tbPhysical, 1, 2);
            tlpData.Controls.Add(buttonBrowse, 2, 2);

            WelnetixLayout.SetButton(buttonCancel, "Cancel", 75, buttonCancel_Click);
            WelnetixLayout.SetButton(buttonNext, "Next", 75, buttonNext_Click);
            tlpButtons = WelnetixLayout.NewButtonRow(labelStatus, buttonCancel, buttonNext);
            tlpData.SetColumnSpan(tlpButtons, 3);
            tlpData.Controls.Add(tlpButtons, 0, 3);

            AutoSize = true;
            Dock = DockStyle.Fill;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageWizardTable";
            Size = new Size(700, 120);
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
