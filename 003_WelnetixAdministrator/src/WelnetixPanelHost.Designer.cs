namespace Welnetix.Administrator
{
    partial class WelnetixPanelHost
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
            this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
            this.toggleButtonGroup = new Welnetix.Administrator.WelnetixToggleButtonGroup();
            this.tlpContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpContent
            // 
            this.tlpContent.ColumnCount = 1;
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.Controls.Add(this.toggleButtonGroup, 0, 0);
            this.tlpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpContent.Location = new System.Drawing.Point(0, 0);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.tlpContent.RowCount = 3;
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpContent.Size = new System.Drawing.Size(668, 595);
            this.tlpContent.TabIndex = 3;
            // 
            // toggleButtonGroup
            // 
            this.toggleButtonGroup.AutoSize = true;
            this.toggleButtonGroup.BackColor = System.Drawing.Color.LightGray;
            this.toggleButtonGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 804F));
            this.toggleButtonGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toggleButtonGroup.Location = new System.Drawing.Point(0, 0);
            this.toggleButtonGroup.Margin = new System.Windows.Forms.Padding(0);
            this.toggleButtonGroup.Name = "toggleButtonGroup";
            this.toggleButtonGroup.Size = new System.Drawing.Size(667, 1);
            this.toggleButtonGroup.TabIndex = 1;
            this.toggleButtonGroup.ButtonClick += new System.EventHandler(this.toggleButtonGroup_ButtonClick);
            // 
            // WelnetixPanelHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpContent);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WelnetixPanelHost";
            this.Size = new System.Drawing.Size(668, 595);
            this.tlpContent.ResumeLayout(false);
            this.tlpContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpContent;
        private WelnetixToggleButtonGroup toggleButtonGroup;
    }
}
