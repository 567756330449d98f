using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Pop-up with the option check boxes of one index, opened by the "..." button of an Index
    /// Options cell. WelnetixIndexOptions binds the boxes and writes the choices into the index;
    /// prejoin and index group are offered in advanced mode only.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageIndexOptions : UserControl
    {
        private WelnetixPopUpPage _panel;
        private WelnetixIndexOptions _options;

        public event EventHandler DataChanged;

        public WelnetixPageIndexOptions(WelnetixIndexOptions options)
        {
            DoubleBuffered = true;
            InitializeComponent();

            _options = options;
            _panel = new WelnetixPopUpPage();

            // The options write themselves into the index only while someone listens to them.
            _options.DataChanged += OptionsDataChanged;
            _options.BindOptions(cbCase, cbKeyword, cbProximity, cbBitmap, cbStandalone, cbExcluded, cbPhonetic);

            labelPrejoined.Visible = cbPrejoined.Visible = cbRecordComplex.Visible =
                labelGroup.Visible = cbGroup.Visible = _options.AdvancedMode;
            if (_options.AdvancedMode)
            {
                _options.BindIndexPrejoined(labelPrejoined, cbPrejoined, cbRecordComplex);
                _options.BindIndexGroup(labelGroup, cbGroup);
            }

            // The bindings belong to this page, so they go when it closes.
            _panel.Disposed += (s, a) =>
            {
                _options.DataChanged -= OptionsDataChanged;
                _options.ClearBindings();
            };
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

        private void OptionsDataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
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
            _panel.Close();
        }

        private TableLayoutPanel tlpData;
        private CheckBox cbCase;
        private CheckBox cbKeyword;
        private CheckBox cbProximity;
        private CheckBox cbBitmap;
        private CheckBox cbStandalone;
        private CheckBox cbExcluded;
        private CheckBox cbPhonetic;
        private Label labelPrejoined;
        private WelnetixComboBox cbPrejoined;
        private CheckBox cbRecordComplex;
        private Label labelGroup;
        private WelnetixComboBox cbGroup;
        private Button buttonClose;

        private void InitializeComponent()
        {
            tlpData = new TableLayoutPanel();
            cbCase = NewCheckBox("Case Insensitive");
            cbKeyword = NewCheckBox("Keywording");
            cbProximity = NewCheckBox("Proximity");
            cbBitmap = NewCheckBox("Bitmap");
            cbStandalone = NewCheckBox("Standalone");
            cbExcluded = NewCheckBox("Exclude");
            cbPhonetic = NewCheckBox("Phonetic");
            labelPrejoined = new Label();
            cbPrejoined = new WelnetixComboBox();
            cbRecordComplex = NewCheckBox("Record Complex");
            labelGroup = new Label();
            cbGroup = new WelnetixComboBox();
            buttonClose = new Button();
            tlpData.SuspendLayout();
            SuspendLayout();

            tlpData.AutoSize = true;
            tlpData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpData.ColumnCount = 2;
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.ColumnStyles.Add(new ColumnStyle());
            tlpData.Padding = new Padding(10);
            tlpData.RowCount = 7;
            for (int i = 0; i < tlpData.RowCount; i++)
            {
                tlpData.RowStyles.Add(new RowStyle());
            }

            // Two columns of check boxes, then the prejoin and group choices.
            tlpData.Controls.Add(cbCase, 0, 0);
            tlpData.Controls.Add(cbKeyword, 1, 0);
            tlpData.Controls.Add(cbProximity, 0, 1);
            tlpData.Controls.Add(cbBitmap, 1, 1);
            tlpData.Controls.Add(cbStandalone, 0, 2);
            tlpData.Controls.Add(cbExcluded, 1, 2);
            tlpData.Controls.Add(cbPhonetic, 0, 3);

            labelPrejoined.Text = "Prejoin";
            labelPrejoined.AutoSize = true;
            labelPrejoined.Dock = DockStyle.Fill;
            labelPrejoined.TextAlign = ContentAlignment.MiddleLeft;
            cbPrejoined.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPrejoined.Width = 160;
            tlpData.Controls.Add(labelPrejoined, 0, 4);
            tlpData.Controls.Add(cbPrejoined, 1, 4);
            tlpData.Controls.Add(cbRecordComplex, 1, 5);

            labelGroup.Text = "Index Group";
            labelGroup.AutoSize = true;
            labelGroup.Dock = DockStyle.Fill;
            labelGroup.TextAlign = ContentAlignment.MiddleLeft;
            cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroup.Width = 160;
            tlpData.Controls.Add(labelGroup, 0, 6);
            tlpData.Controls.Add(cbGroup, 1, 6);

            buttonClose.Text = "Close";
            buttonClose.Size = new Size(75, 23);
            buttonClose.Anchor = AnchorStyles.Right;
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            tlpData.RowCount++;
            tlpData.RowStyles.Add(new RowStyle());
            tlpData.Controls.Add(buttonClose, 1, 7);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpData);
            Name = "WelnetixPageIndexOptions";
            tlpData.ResumeLayout(false);
            tlpData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private static CheckBox NewCheckBox(string text)
        {
            var cb = new CheckBox();
            cb.Text = text;
            cb.AutoSize = true;
            cb.UseVisualStyleBackColor = true;
            return cb;
        }
    }
}
