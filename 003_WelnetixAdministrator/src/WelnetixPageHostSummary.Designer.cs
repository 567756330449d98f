namespace Welnetix.Administrator
{
    partial class WelnetixPageHostSummary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel3 = new global::System.Windows.Forms.TableLayoutPanel();
            this.header = new global::Welnetix.Administrator.WelnetixHeaderLabel();
            this.tlpData = new global::System.Windows.Forms.TableLayoutPanel();
            this.labelWelnetix = new global::Welnetix.Administrator.WelnetixCollapsiblePanel();
            this.labelSystem = new global::Welnetix.Administrator.WelnetixCollapsiblePanel();
            this.labelDetails = new global::Welnetix.Administrator.WelnetixCollapsiblePanel();
            this.dgvDetails = new global::System.Windows.Forms.DataGridView();
            this.ColumnName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpWelnetix = new global::System.Windows.Forms.TableLayoutPanel();
            this.labelLanridorVersion = new global::System.Windows.Forms.Label();
            this.labelType = new global::System.Windows.Forms.Label();
            this.labelLicensee = new global::System.Windows.Forms.Label();
            this.labelExpiration = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.tlpSystem = new global::System.Windows.Forms.TableLayoutPanel();
            this.labelPlatform = new global::System.Windows.Forms.Label();
            this.labelOS = new global::System.Windows.Forms.Label();
            this.labelMemory = new global::System.Windows.Forms.Label();
            this.labelProcessor = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.tableLayoutPanel3.SuspendLayout();
            this.tlpData.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.tlpWelnetix.SuspendLayout();
            this.tlpSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = global::System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.header, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tlpData, 0, 1);
            this.tableLayoutPanel3.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new global::System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new global::System.Drawing.Size( 725, 643 );
            this.tableLayoutPanel3.TabIndex = 18;
            // 
            // header
            // 
            this.header.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.header.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header.Location = new global::System.Drawing.Point( 1, 1 );
            this.header.Margin = new global::System.Windows.Forms.Padding(0);
            this.header.Name = "header";
            this.header.Padding = new global::System.Windows.Forms.Padding(6, 0, 0, 0);
            this.header.Size = new global::System.Drawing.Size( 723, 15 );
            this.header.TabIndex = 1;
            this.header.Text = "Server";
            this.header.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpData
            // 
            this.tlpData.ColumnCount = 2;
            this.tlpData.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpData.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tlpData.Controls.Add(this.labelWelnetix, 0, 0);
            this.tlpData.Controls.Add(this.labelSystem, 0, 2);
            this.tlpData.Controls.Add(this.labelDetails, 0, 4);
            this.tlpData.Controls.Add(this.dgvDetails, 1, 4);
            this.tlpData.Controls.Add(this.tlpWelnetix, 1, 0);
            this.tlpData.Controls.Add(this.label2, 0, 1);
            this.tlpData.Controls.Add(this.tlpSystem, 1, 2);
            this.tlpData.Controls.Add(this.label3, 0, 3);
            this.tlpData.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tlpData.Location = new global::System.Drawing.Point( 1, 23 );
            this.tlpData.Margin = new global::System.Windows.Forms.Padding(0, 6, 3, 3);
            this.tlpData.Name = "tlpData";
            this.tlpData.RowCount = 5;
            this.tlpData.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpData.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpData.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpData.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpData.Size = new global::System.Drawing.Size( 720, 616 );
            this.tlpData.TabIndex = 17;
            // 
            // labelWelnetix
            // 
            this.labelWelnetix.AutoSize = true;
            this.labelWelnetix.ColumnCount = 2;
            this.labelWelnetix.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelWelnetix.Location = new global::System.Drawing.Point( 0, 3 );
            this.labelWelnetix.Margin = new global::System.Windows.Forms.Padding(0, 3, 3, 3);
            this.labelWelnetix.Name = "labelWelnetix";
            this.labelWelnetix.PromptText = "Welnetix";
            this.labelWelnetix.RowCount = 2;
            this.labelWelnetix.Size = new global::System.Drawing.Size( 117, 75 );
            this.labelWelnetix.TabIndex = 18;
            // 
            // labelSystem
            // 
            this.labelSystem.AutoSize = true;
            this.labelSystem.ColumnCount = 2;
            this.labelSystem.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelSystem.Location = new global::System.Drawing.Point( 0, 104 );
            this.labelSystem.Margin = new global::System.Windows.Forms.Padding(0, 3, 3, 3);
            this.labelSystem.Name = "labelSystem";
            this.labelSystem.PromptText = "System";
            this.labelSystem.RowCount = 2;
            this.labelSystem.Size = new global::System.Drawing.Size( 117, 75 );
            this.labelSystem.TabIndex = 19;
            // 
            // labelDetails
            // 
            this.labelDetails.AutoSize = true;
            this.labelDetails.ColumnCount = 2;
            this.labelDetails.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelDetails.Location = new global::System.Drawing.Point( 0, 203 );
            this.labelDetails.Margin = new global::System.Windows.Forms.Padding(0, 1, 3, 3);
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.PromptText = "Additional Info";
            this.labelDetails.RowCount = 2;
            this.labelDetails.Size = new global::System.Drawing.Size( 117, 410 );
            this.labelDetails.TabIndex = 20;
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeColumns = false;
            this.dgvDetails.AllowUserToResizeRows = false;
            this.dgvDetails.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDetails.BackgroundColor = global::System.Drawing.SystemColors.Control;
            this.dgvDetails.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.dgvDetails.CellBorderStyle = global::System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetails.ColumnHeadersVisible = false;
            this.dgvDetails.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue});
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetails.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.GridColor = global::System.Drawing.Color.DarkGray;
            this.dgvDetails.Location = new global::System.Drawing.Point( 126, 203 );
            this.dgvDetails.Margin = new global::System.Windows.Forms.Padding(6, 1, 3, 3);
            this.dgvDetails.MultiSelect = false;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.RowTemplate.Height = 19;
            this.dgvDetails.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new global::System.Drawing.Size( 591, 410 );
            this.dgvDetails.TabIndex = 16;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnName.HeaderText = "";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 5;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnValue.HeaderText = "";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // tlpWelnetix
            // 
            this.tlpWelnetix.AutoSize = true;
            this.tlpWelnetix.ColumnCount = 1;
            this.tlpWelnetix.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tlpWelnetix.Controls.Add(this.labelLanridorVersion, 0, 0);
            this.tlpWelnetix.Controls.Add(this.labelType, 0, 1);
            this.tlpWelnetix.Controls.Add(this.labelLicensee, 0, 2);
            this.tlpWelnetix.Controls.Add(this.labelExpiration, 0, 3);
            this.tlpWelnetix.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tlpWelnetix.Location = new global::System.Drawing.Point( 123, 3 );
            this.tlpWelnetix.Name = "tlpWelnetix";
            this.tlpWelnetix.RowCount = 4;
            this.tlpWelnetix.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpWelnetix.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpWelnetix.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpWelnetix.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpWelnetix.Size = new global::System.Drawing.Size( 594, 75 );
            this.tlpWelnetix.TabIndex = 21;
            // 
            // labelLanridorVersion
            // 
            this.labelLanridorVersion.AutoSize = true;
            this.labelLanridorVersion.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelLanridorVersion.Location = new global::System.Drawing.Point( 3, 2 );
            this.labelLanridorVersion.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 3);
            this.labelLanridorVersion.Name = "labelLanridorVersion";
            this.labelLanridorVersion.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelLanridorVersion.TabIndex = 7;
            this.labelLanridorVersion.Text = "Version: Unavailable";
            this.labelLanridorVersion.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelType.Location = new global::System.Drawing.Point( 3, 21 );
            this.labelType.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelType.Name = "labelType";
            this.labelType.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelType.TabIndex = 17;
            this.labelType.Text = "License Type: Unavailable";
            // 
            // labelLicensee
            // 
            this.labelLicensee.AutoSize = true;
            this.labelLicensee.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelLicensee.Location = new global::System.Drawing.Point( 3, 40 );
            this.labelLicensee.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelLicensee.Name = "labelLicensee";
            this.labelLicensee.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelLicensee.TabIndex = 9;
            this.labelLicensee.Text = "Licensed To: Unavailable";
            this.labelLicensee.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExpiration
            // 
            this.labelExpiration.AutoSize = true;
            this.labelExpiration.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelExpiration.Location = new global::System.Drawing.Point( 3, 59 );
            this.labelExpiration.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelExpiration.Name = "labelExpiration";
            this.labelExpiration.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelExpiration.TabIndex = 11;
            this.labelExpiration.Text = "Expiration Date: Unavailable";
            this.labelExpiration.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpData.SetColumnSpan(this.label2, 2);
            this.label2.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new global::System.Drawing.Point( 23, 90 );
            this.label2.Margin = new global::System.Windows.Forms.Padding(23, 9, 3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size( 694, 2 );
            this.label2.TabIndex = 22;
            // 
            // tlpSystem
            // 
            this.tlpSystem.AutoSize = true;
            this.tlpSystem.ColumnCount = 1;
            this.tlpSystem.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tlpSystem.Controls.Add(this.labelPlatform, 0, 0);
            this.tlpSystem.Controls.Add(this.labelOS, 0, 3);
            this.tlpSystem.Controls.Add(this.labelMemory, 0, 2);
            this.tlpSystem.Controls.Add(this.labelProcessor, 0, 1);
            this.tlpSystem.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tlpSystem.Location = new global::System.Drawing.Point( 123, 104 );
            this.tlpSystem.Name = "tlpSystem";
            this.tlpSystem.RowCount = 4;
            this.tlpSystem.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpSystem.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpSystem.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpSystem.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tlpSystem.Size = new global::System.Drawing.Size( 594, 75 );
            this.tlpSystem.TabIndex = 23;
            // 
            // labelPlatform
            // 
            this.labelPlatform.AutoSize = true;
            this.labelPlatform.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelPlatform.Location = new global::System.Drawing.Point( 3, 2 );
            this.labelPlatform.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 3);
            this.labelPlatform.Name = "labelPlatform";
            this.labelPlatform.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelPlatform.TabIndex = 2;
            this.labelPlatform.Text = "Unknown Platform";
            this.labelPlatform.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOS
            // 
            this.labelOS.AutoSize = true;
            this.labelOS.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelOS.Location = new global::System.Drawing.Point( 3, 59 );
            this.labelOS.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelOS.Name = "labelOS";
            this.labelOS.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelOS.TabIndex = 5;
            this.labelOS.Text = "Unknown Operating System";
            this.labelOS.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMemory
            // 
            this.labelMemory.AutoSize = true;
            this.labelMemory.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelMemory.Location = new global::System.Drawing.Point( 3, 40 );
            this.labelMemory.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelMemory.Name = "labelMemory";
            this.labelMemory.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelMemory.TabIndex = 4;
            this.labelMemory.Text = "Unknown Available Memory";
            this.labelMemory.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProcessor
            // 
            this.labelProcessor.AutoSize = true;
            this.labelProcessor.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.labelProcessor.Location = new global::System.Drawing.Point( 3, 21 );
            this.labelProcessor.Margin = new global::System.Windows.Forms.Padding(3);
            this.labelProcessor.Name = "labelProcessor";
            this.labelProcessor.Size = new global::System.Drawing.Size( 588, 13 );
            this.labelProcessor.TabIndex = 3;
            this.labelProcessor.Text = "Unknown Number of Processor";
            this.labelProcessor.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpData.SetColumnSpan(this.label3, 2);
            this.label3.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new global::System.Drawing.Point( 23, 191 );
            this.label3.Margin = new global::System.Windows.Forms.Padding(23, 9, 3, 9);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size( 694, 2 );
            this.label3.TabIndex = 24;
            // 
            // WelnetixPageHostSummary
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "WelnetixPageHostSummary";
            this.Size = new global::System.Drawing.Size( 725, 643 );
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tlpData.ResumeLayout(false);
            this.tlpData.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.tlpWelnetix.ResumeLayout(false);
            this.tlpWelnetix.PerformLayout();
            this.tlpSystem.ResumeLayout(false);
            this.tlpSystem.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private WelnetixHeaderLabel header;
        private global::System.Windows.Forms.TableLayoutPanel tlpData;
        private WelnetixCollapsiblePanel labelWelnetix;
        private WelnetixCollapsiblePanel labelSystem;
        private WelnetixCollapsiblePanel labelDetails;
        private global::System.Windows.Forms.DataGridView dgvDetails;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private global::System.Windows.Forms.TableLayoutPanel tlpWelnetix;
        private global::System.Windows.Forms.Label labelLanridorVersion;
        private global::System.Windows.Forms.Label labelType;
        private global::System.Windows.Forms.Label labelLicensee;
        private global::System.Windows.Forms.Label labelExpiration;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.TableLayoutPanel tlpSystem;
        private global::System.Windows.Forms.Label labelPlatform;
        private global::System.Windows.Forms.Label labelOS;
        private global::System.Windows.Forms.Label labelMemory;
        private global::System.Windows.Forms.Label labelProcessor;
        private global::System.Windows.Forms.Label label3;
    }
}
