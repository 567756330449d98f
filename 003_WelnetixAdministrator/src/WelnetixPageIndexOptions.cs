using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Pop-up with the option check boxes of one index, opened by the "..." button of an Index
    /// Options cell. WelnetixIndexOptions binds the boxes and writes the choices into the index;
    /// prejoin and index group are offered in advanced mode only.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixPageIndexOptions : WelnetixPopUpEditor
    {
        private WelnetixIndexOptions _options;

        public WelnetixPageIndexOptions(WelnetixIndexOptions options)
        {
            InitializeComponent();

            _options = options;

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

            // The bindings belong to this page, so they go when it closes with its pop-up.
            Disposed += (s, a) =>
            {
                _options.DataChanged -= OptionsDataChanged;
                _options.ClearBindings();
            };
        }

        private void OptionsDataChanged(object sender, EventArgs e)
        {
            OnDataChanged();
        }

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

        private void InitializeComponent()
        {
            cbCase = NewCheckBox("Case Insensitive");
            cbKeyword = NewCheckBox("Keywording");
            cbProximity = NewCheckBox("Proximity");
            cbBitmap = NewCheckBox("Bitmap");
            cbStandalone = NewCheckBox("Standalone");
            cbExcluded = NewCheckBox("Exclude");
            cbPhonetic = NewCheckBox("Phonetic");
            labelPrejoined = WelnetixLayout.NewLabel("Prejoin");
            cbPrejoined = new WelnetixComboBox();
            cbRecordComplex = NewCheckBox("Record Complex");
            labelGroup = WelnetixLayout.NewLabel("Index Group");
            cbGroup = new WelnetixComboBox();

            // Two columns of check boxes, then the prejoin and group choices.
            tlpData.ColumnStyles[0] = new ColumnStyle();
            AddRow(cbCase, cbKeyword);
            AddRow(cbProximity, cbBitmap);
            AddRow(cbStandalone, cbExcluded);
            AddRow(cbPhonetic, null);

            cbPrejoined.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPrejoined.Width = 160;
            AddRow(labelPrejoined, cbPrejoined);
            AddRow((Control)null, cbRecordComplex);

            cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroup.Width = 160;
            AddRow(labelGroup, cbGroup);
            EndRows();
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
