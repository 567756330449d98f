namespace Welnetix.Administrator
{
    partial class WelnetixPageConstraint
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelRefTable = new System.Windows.Forms.Label();
            this.labelRefConstraint = new System.Windows.Forms.Label();
            this.labelRefColumns = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbPrejoin = new System.Windows.Forms.CheckBox();
            this.dgvRefColumns = new Welnetix.Administrator.WelnetixDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbType = new Welnetix.Administrator.WelnetixComboBox();
            this.dgvColumns = new Welnetix.Administrator.WelnetixDataGridView();
            this.labelColumns = new Welnetix.Administrator.WelnetixCollapsiblePanel();
            this.cbRefConstraint = new Welnetix.Administrator.WelnetixComboBox();
            this.cbRefTable = new Welnetix.Administrator.WelnetixComboBox();
            this.buttonClose = new Welnetix.Administrator.WelnetixAnchorButton();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRefColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.dgvRefColumns, 1, 6);
            this.tlpMain.Controls.Add(this.lblName, 0, 0);
            this.tlpMain.Controls.Add(this.label3, 0, 1);
            this.tlpMain.Controls.Add(this.cbType, 1, 1);
            this.tlpMain.Controls.Add(this.dgvColumns, 1, 2);
            this.tlpMain.Controls.Add(this.labelReference, 0, 3);
            this.tlpMain.Controls.Add(this.labelRefTable, 0, 4);
            this.tlpMain.Controls.Add(this.labelRefConstraint, 0, 5);
            this.tlpMain.Controls.Add(this.labelRefColumns, 0, 6);
            this.tlpMain.Controls.Add(this.labelColumns, 0, 2);
            this.tlpMain.Controls.Add(this.cbRefConstraint, 1, 5);
            this.tlpMain.Controls.Add(this.cbRefTable, 1, 4);
            this.tlpMain.Controls.Add(this.tbName, 1, 0);
            this.tlpMain.Controls.Add(this.buttonClose, 2, 7);
            this.tlpMain.Controls.Add(this.cbPrejoin, 1, 7);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(10);
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(377, 250);
            this.tlpMain.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblName.Location = new System.Drawing.Point(13, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(114, 26);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Constraint Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(13, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 27);
            this.label3.TabIndex = 7;
            this.label3.Text = "Type";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelReference.Location = new System.Drawing.Point(13, 124);
            this.labelReference.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(144, 13);
            this.labelReference.TabIndex = 11;
            this.labelReference.Text = "Reference:";
            // 
            // labelRefTable
            // 
            this.labelRefTable.AutoSize = true;
            this.labelRefTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRefTable.Location = new System.Drawing.Point(30, 137);
            this.labelRefTable.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.labelRefTable.Name = "labelRefTable";
            this.labelRefTable.Size = new System.Drawing.Size(127, 27);
            this.labelRefTable.TabIndex = 50;
            this.labelRefTable.Text = "Table";
            this.labelRefTable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRefConstraint
            // 
            this.labelRefConstraint.AutoSize = true;
            this.labelRefConstraint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRefConstraint.Location = new System.Drawing.Point(30, 164);
            this.labelRefConstraint.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.labelRefConstraint.Name = "labelRefConstraint";
            this.labelRefConstraint.Size = new System.Drawing.Size(127, 27);
            this.labelRefConstraint.TabIndex = 51;
            this.labelRefConstraint.Text = "Constraint";
            this.labelRefConstraint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRefColumns
            // 
            this.labelRefColumns.AutoSize = true;
            this.labelRefColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRefColumns.Location = new System.Drawing.Point(30, 197);
            this.labelRefColumns.Margin = new System.Windows.Forms.Padding(20, 6, 3, 0);
            this.labelRefColumns.Name = "labelRefColumns";
            this.labelRefColumns.Size = new System.Drawing.Size(127, 15);
            this.labelRefColumns.TabIndex = 52;
            this.labelRefColumns.Text = "Columns";
            // 
            // tbName
            // 
            this.tlpMain.SetColumnSpan(this.tbName, 2);
            this.tbName.Dock = System.Windows.Forms.DockStyle.Left;
            this.tbName.Location = new System.Drawing.Point(163, 13);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // cbPrejoin
            // 
            this.cbPrejoin.AutoSize = true;
            this.cbPrejoin.Location = new System.Drawing.Point(168, 215);
            this.cbPrejoin.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.cbPrejoin.Name = "cbPrejoin";
            this.cbPrejoin.Size = new System.Drawing.Size(58, 17);
            this.cbPrejoin.TabIndex = 55;
            this.cbPrejoin.Text = "Prejoin";
            this.cbPrejoin.UseVisualStyleBackColor = true;
            this.cbPrejoin.CheckedChanged += new System.EventHandler(this.cbPrejoin_CheckedChanged);
            // 
            // dgvRefColumns
            // 
            this.dgvRefColumns.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRefColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRefColumns.ColumnHeadersVisible = false;
            this.dgvRefColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.tlpMain.SetColumnSpan(this.dgvRefColumns, 2);
            this.dgvRefColumns.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvRefColumns.Location = new System.Drawing.Point(162, 194);
            this.dgvRefColumns.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.dgvRefColumns.Name = "dgvRefColumns";
            this.dgvRefColumns.ReadOnly = true;
            this.dgvRefColumns.Size = new System.Drawing.Size(200, 15);
            this.dgvRefColumns.TabIndex = 15;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // cbType
            // 
            this.cbType.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(163, 39);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(140, 21);
            this.cbType.TabIndex = 8;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // dgvColumns
            // 
            this.dgvColumns.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvColumns.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpMain.SetColumnSpan(this.dgvColumns, 2);
            this.dgvColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvColumns.Location = new System.Drawing.Point(163, 66);
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.Size = new System.Drawing.Size(201, 50);
            this.dgvColumns.TabIndex = 48;
            this.dgvColumns.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvColumns_CellContentClick);
            // 
            // labelColumns
            // 
            this.labelColumns.AutoSize = true;
            this.labelColumns.ColumnCount = 2;
            this.labelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColumns.Location = new System.Drawing.Point(10, 66);
            this.labelColumns.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.PromptText = "Constraint Columns";
            this.labelColumns.RowCount = 2;
            this.labelColumns.Size = new System.Drawing.Size(147, 50);
            this.labelColumns.TabIndex = 54;
            // 
            // cbRefConstraint
            // 
            this.tlpMain.SetColumnSpan(this.cbRefConstraint, 2);
            this.cbRefConstraint.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbRefConstraint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRefConstraint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefConstraint.FormattingEnabled = true;
            this.cbRefConstraint.Location = new System.Drawing.Point(163, 167);
            this.cbRefConstraint.Name = "cbRefConstraint";
            this.cbRefConstraint.Size = new System.Drawing.Size(200, 21);
            this.cbRefConstraint.TabIndex = 14;
            this.cbRefConstraint.SelectedIndexChanged += new System.EventHandler(this.cbRefConstraint_SelectedIndexChanged);
            // 
            // cbRefTable
            // 
            this.tlpMain.SetColumnSpan(this.cbRefTable, 2);
            this.cbRefTable.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbRefTable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRefTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefTable.FormattingEnabled = true;
            this.cbRefTable.Location = new System.Drawing.Point(163, 140);
            this.cbRefTable.Name = "cbRefTable";
            this.cbRefTable.Size = new System.Drawing.Size(200, 21);
            this.cbRefTable.TabIndex = 13;
            this.cbRefTable.SelectedIndexChanged += new System.EventHandler(this.cbRefTable_SelectedIndexChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonClose.Location = new System.Drawing.Point(309, 215);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(54, 23);
            this.buttonClose.TabIndex = 53;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // WelnetixPageConstraint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "WelnetixPageConstraint";
            this.Size = new System.Drawing.Size(377, 250);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRefColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label3;
        private WelnetixComboBox cbType;
        private System.Windows.Forms.Label labelReference;
        private WelnetixComboBox cbRefTable;
        private WelnetixComboBox cbRefConstraint;
        private WelnetixDataGridView dgvRefColumns;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private WelnetixDataGridView dgvColumns;
        private System.Windows.Forms.Label labelRefTable;
        private System.Windows.Forms.Label labelRefConstraint;
        private System.Windows.Forms.Label labelRefColumns;
        private WelnetixCollapsiblePanel labelColumns;
        private WelnetixAnchorButton buttonClose;
        private System.Windows.Forms.CheckBox cbPrejoin;

    }
}
