using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Pop-up editor for one node of a table (physical file, index maintenance, caching, auto filter
    /// and options), opened from the Edit cell of the table panel's node grid. The twin of the
    /// pop-up mode of WelnetixPageDatabaseNode.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageTableNode : UserControl
    {
        private WelnetixPopUpPage _panel;
        private Data _data;

        public event EventHandler DataChanged;

        public WelnetixPageTableNode()
        {
            DoubleBuffered = true;
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            cbIndexMaintenance.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorIndexMaintenanceType)));
            cbCaching.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorTableCachingType)));
        }

        public void InitializePage(LanridorTableNode tblNode)
        {
            _panel = new WelnetixPopUpPage();

            SuspendLayout();
            tbName.Text = tblNode.Node == null ? null : tblNode.Node.Name;

            // The wrapper is made once; binding the first time also attaches the change handlers.
            bool firstTime = _data == null;
            if (firstTime)
            {
                _data = new Data(tblNode);
                _data.DataChanged += (s, a) =>
                {
                    if (DataChanged != null)
                    {
                        DataChanged(this, EventArgs.Empty);
                    }
                };
            }
            else
            {
                _data.SetSource(tblNode);
            }

            _data.Bind(tbPhysical, "Physical", firstTime);
            _data.Bind(cbIndexMaintenance, "IndexMaintenance", firstTime);
            _data.Bind(cbCaching, "Caching", firstTime);
            _data.Bind(tbAutoFilter, "AutoFilter", firstTime);
            _data.Bind(tbOptions, "Options", firstTime);
            ResumeLayout();

            ActiveControl = tbPhysical;
        }

        /// <summary>
        /// The pop-up takes the page's size once the page is shown in it, as WelnetixPageConstraint
        /// does.
        /// </summary>
        public void Show(DataGridViewCell cell)
        {
            Size = tlpData.PreferredSize;
            _panel.Show(cell, this);
            AdjustSize();
        }

        /// <summary>
        /// No menu shortcut is looked for on this page: Mono's menu items take the top window of a
        /// key for a form, and that of a pop-up is none, so a key typed here would fail there.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return false;
        }

        private void AdjustSize()
        {
            Size = tlpData.PreferredSize;
            if (_panel != null)
            {
                _panel.AdjustSize(Size);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (_panel != null)
            {
                _panel.Close();
                _panel = null;
            }
        }

        private TableLayoutPanel tlpData;
        private TextBox tbName;
        private TextBox tbPhysical;
        private WelnetixComboBox cbIndexMaintenance;
        private WelnetixComboBox cbCaching;
        private TextBox tbAutoFilter;
        private TextBox tbOptions;
        private Button buttonClose;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            tbName = new TextBox();
            tbPhysical = new TextBox();
            cbIndexMaintenance = new WelnetixComboBox();
            cbCaching = new WelnetixComboBox();
            tbAutoFilter = new TextBox();
            tbOptions = new TextBox();
            buttonClose = new Button();
            tlpData.SuspendLayout();
            SuspendLayout();

            tlpData.AutoSize = true;
            tlpData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.Padding = new Padding(10);
            tlpData.Location = new Point(0, 0);

            tbName.ReadOnly = true;
            tbName.Width = 150;
            tbPhysical.Width = 300;
            cbIndexMaintenance.DropDownStyle = ComboBoxStyle.DropDownList;
            cbIndexMaintenance.DrawMode = DrawMode.OwnerDrawFixed;
            cbIndexMaintenance.Width = 150;
            cbCaching.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCaching.DrawMode = DrawMode.OwnerDrawFixed;
            cbCaching.Width = 150;
            tbAutoFilter.Width = 300;
            tbOptions.Width = 300;

            AddRow("Node Name", tbName);
            AddRow("Physical", tbPhysical);
            AddRow("Index Maintenance", cbIndexMaintenance);
            AddRow("Data Caching", cbCaching);
            AddRow("Auto Filter", tbAutoFilter);
            AddRow("Options", tbOptions);

            buttonClose.Text = "Close";
            buttonClose.Size = new Size(75, 23);
            buttonClose.Anchor = AnchorStyles.Right;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.Controls.Add(buttonClose, 1, tlpData.RowStyles.Count - 1);
            tlpData.RowCount = tlpData.RowStyles.Count;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageTableNode";
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void AddRow(string text, Control control)
        {
            var label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            control.Dock = DockStyle.Left;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.Controls.Add(label, 0, tlpData.RowStyles.Count - 1);
            tlpData.Controls.Add(control, 1, tlpData.RowStyles.Count - 1);
        }

        /// <summary>
        /// Exposes the node's settings as named properties for Bind. SetSource points it at another
        /// node without a new wrapper.
        /// </summary>
        internal class Data : WelnetixUserData
        {
            private LanridorTableNode _lanridorTableNode;

            public string Physical
            {
                get { return _lanridorTableNode.Physical; }
                set { _lanridorTableNode.Physical = value; }
            }

            public LanridorIndexMaintenanceType IndexMaintenance
            {
                get { return _lanridorTableNode.IndexMaintenance; }
                set { _lanridorTableNode.IndexMaintenance = value; }
            }

            public LanridorTableCachingType Caching
            {
                get { return _lanridorTableNode.DataCaching; }
                set { _lanridorTableNode.DataCaching = value; }
            }

            public string AutoFilter
            {
                get { return _lanridorTableNode.AutoFilter; }
                set { _lanridorTableNode.AutoFilter = value; }
            }

            public string Options
            {
                get { return _lanridorTableNode.Options; }
                set { _lanridorTableNode.Options = value; }
            }

            public Data(LanridorTableNode tblNode)
            {
                SetSource(tblNode);
            }

            public void SetSource(LanridorTableNode tblNode)
            {
                _lanridorTableNode = tblNode;
            }
        }
    }
}
