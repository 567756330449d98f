/*
 * Edits the option flags, case setting, prejoined owner table and index group of one
 * LanridorIndex, and presents them as a DataGridView column. BindOptions, BindIndexPrejoined and
 * BindIndexGroup wire form controls to the index. Changes to case, owner table and group go
 * straight into the index and call OnDataChanged, while the other flags stay in fields until
 * UpdateContent rebuilds Options. In a grid, GridColumn and GridCell host EditingControl, which
 * shows the ToString summary and opens WelnetixPageIndexOptions on the same instance.
 */
namespace Welnetix.Administrator

{

    using Welnetix.Metadata;

    using System;

    using System.Collections.Generic;

    using System.ComponentModel;

    using System.Drawing;

    using System.Linq;

    using System.Text;

    using System.Windows.Forms;

    using Welnetix.OmniSearch.Windows;



    /// <summary>
    /// Holds the option flags of one LanridorIndex and keeps them in step with a set of bound
    /// checkboxes. UpdateContent writes the flags back into the index's Options array, and Refresh
    /// reads them from it.
    /// </summary>
    internal class WelnetixIndexOptions : WelnetixUserData

    {

        private bool _keywording = false;

        private bool _proximity = false;

        private bool _bitmap = false;

        private bool _standalone = false;

        /// <summary>
        /// _recordComplex has no checkbox field of its own: BindIndexPrejoined binds it to the
        /// checkbox passed there, and it only takes effect when the owner table differs from the
        /// index's table.
        /// </summary>
        private bool _recordComplex = false;

        private bool _excluded = false;

        private bool _phonetic = false;

        /// <summary>
        /// _cbCase also marks whether BindOptions has run: Refresh updates the checkboxes only when
        /// it is non-null, and ClearBindings clears it together with the others.
        /// </summary>
        private CheckBox _cbCase = null;

        private CheckBox _cbKeyword = null;

        private CheckBox _cbProximity = null;

        private CheckBox _cbBitmap = null;

        private CheckBox _cbStandalone = null;

        private CheckBox _cbExcluded = null;

        private CheckBox _cbPhonetic = null;

        /// <summary>
        /// Null is allowed: UpdateContent, Refresh, UpdateUI and ToString return early, and
        /// BindIndexPrejoined and BindIndexGroup disable their controls.
        /// </summary>
        private LanridorIndex _lanridorIndex = null;

        private bool _advancedMode = false;

        /// <summary>
        /// Set while BindOptions or Refresh sets checkbox states from code; the case checkbox
        /// handlers return early while it is set, so those changes are not written back to the
        /// index or reported through OnDataChanged.
        /// </summary>
        private bool _inProgress;



        public bool Keywording

        {

            get

            {

                return _keywording;

            }



            set

            {

                _keywording = value;

            }

        }



        public bool Proximity

        {

            get

            {

                return _proximity;

            }



            set

            {

                _proximity = value;

            }

        }



        public bool Bitmap

        {

            get

            {

                return _bitmap;

            }



            set

            {

                _bitmap = value;

            }

        }



        public bool Standalone

        {

            get

            {

                return _standalone;

            }



            set

            {

                _standalone = value;

            }

        }



        public bool RecordComplex

        {

            get

            {

                return _recordComplex;

            }



            set

            {

                _recordComplex = value;

            }

        }



        public bool Excluded

        {

            get

            {

                return _excluded;

            }



            set

            {

                _excluded = value;

            }

        }



        public bool Phonetic

        {

            get

            {

                return _phonetic;

            }



            set

            {

                _phonetic = value;

            }

        }



        /// <summary>
        /// Write-only, and does nothing without an index; unlike the case checkbox handlers it
        /// neither calls OnDataChanged nor updates the checkbox.
        /// </summary>
        public LanridorIndexCaseType CaseType

        {

            set

            {

                if (_lanridorIndex != null)

                {

                    _lanridorIndex.CaseInsensitive = value;

                }

            }

        }



        public LanridorIndex LanridorIndex

        {

            get

            {

                return _lanridorIndex;

            }



            set

            {

                _lanridorIndex = value;

                // Reloads the flags from the new index's Options and updates the bound checkboxes
                // if BindOptions has run; with null, every flag ends up false.
                Refresh();

            }

        }



        public bool AdvancedMode

        {

            get

            {

                return _advancedMode;

            }

        }



        public WelnetixIndexOptions(LanridorIndex lanridorIndex, bool advancedMode)

        {

            _lanridorIndex = lanridorIndex;

            _advancedMode = advancedMode;

            // No checkboxes are bound yet, so this only loads the flags from the index's Options.
            Refresh();

        }



        /// <summary>
        /// UpdateUI dereferences every one of these checkboxes, so all seven must be non-null
        /// whenever an index is attached.
        /// </summary>
        public void BindOptions(

            CheckBox cbCase,

            CheckBox cbKeyword,

            CheckBox cbProximity,

            CheckBox cbBitmap,

            CheckBox cbStandalone,

            CheckBox cbExcluded,

            CheckBox cbPhonetic)

        {

            try

            {

                // Raised before any handler is attached, because UpdateUI below sets the case
                // checkbox's state, which would otherwise fire the new handler and write the
                // displayed value back into the index.
                _inProgress = true;



                _cbCase = cbCase;

                _cbKeyword = cbKeyword;

                _cbProximity = cbProximity;

                _cbBitmap = cbBitmap;

                _cbStandalone = cbStandalone;

                _cbExcluded = cbExcluded;

                _cbPhonetic = cbPhonetic;



                if (_lanridorIndex != null)

                {

                    // Only Alpha, Standalone and Compound indexes get a case handler; for Keyword
                    // and other types nothing is attached, and UpdateUI disables the checkbox for
                    // Keyword.
                    switch (_lanridorIndex.Type)

                    {

                        case LanridorIndexType.Alpha:

                        case LanridorIndexType.Standalone:

                            cbCase.CheckStateChanged += (s, a) =>

                                {

                                    if (_inProgress)

                                    {

                                        return;

                                    }



                                    // Three-state mapping: Checked gives CaseInsensitive,
                                    // Unchecked gives CaseSensitive and Indeterminate gives
                                    // DEFAULT, the reverse of how UpdateUI displays these values.
                                    switch (cbCase.CheckState)

                                    {

                                        case CheckState.Checked:

                                            _lanridorIndex.CaseInsensitive = LanridorIndexCaseType.CaseInsensitive;

                                            break;

                                        case CheckState.Unchecked:

                                            _lanridorIndex.CaseInsensitive = LanridorIndexCaseType.CaseSensitive;

                                            break;

                                        case CheckState.Indeterminate:

                                            _lanridorIndex.CaseInsensitive = LanridorIndexCaseType.DEFAULT;

                                            break;

                                    }



                                    OnDataChanged(EventArgs.Empty);

                                };

                            break;

                        case LanridorIndexType.Compound:

                            // Compound uses a two-state checkbox, so DEFAULT cannot be chosen
                            // here: unchecked stores CaseSensitive and checked stores
                            // CaseInsensitive.
                            cbCase.CheckedChanged += (s, a) =>

                                {

                                    if (_inProgress)

                                    {

                                        return;

                                    }



                                    _lanridorIndex.CaseInsensitive = cbCase.Checked ? LanridorIndexCaseType.CaseInsensitive : LanridorIndexCaseType.CaseSensitive;

                                    OnDataChanged(EventArgs.Empty);

                                };

                            break;

                    }

                }



                // Each name passed to Bind matches one of the bool properties above; UpdateUI
                // calls Bind again for the checkboxes that the index type leaves editable.
                Bind(cbKeyword, "Keywording", true);

                Bind(cbProximity, "Proximity", true);

                Bind(cbBitmap, "Bitmap", true);

                Bind(cbStandalone, "Standalone", true);

                Bind(cbExcluded, "Excluded", true);

                Bind(cbPhonetic, "Phonetic", true);

                // Runs inside the _inProgress window and returns at once if no index is attached.
                UpdateUI();

            }

            finally

            {

                _inProgress = false;

            }

        }



        public void BindIndexPrejoined(Label lblPrejoined, ComboBox cbPrejoined, CheckBox cbRecordComplex)

        {

            // Only Compound indexes on a table with parent tables can be prejoined; anything else
            // disables all three controls and attaches no handler.
            if (_lanridorIndex == null || _lanridorIndex.Type != LanridorIndexType.Compound || !_lanridorIndex.Table.HasParentTables)

            {

                cbPrejoined.Enabled = cbRecordComplex.Enabled = lblPrejoined.Enabled = false;

                return;

            }



            cbPrejoined.Items.Clear();

            // The blank first entry means no prejoin: selecting it fails the LanridorTable test in
            // the handler, which resets OwnerTable to the index's own table.
            cbPrejoined.Items.Add(string.Empty);

            cbPrejoined.Items.AddRange(_lanridorIndex.Table.ParentTables);

            // An owner that is null or equal to the index's table counts as not prejoined and
            // shows blank, the same rule UpdateContent and ToString use.
            cbPrejoined.Text = _lanridorIndex.OwnerTable == null || _lanridorIndex.OwnerTable == _lanridorIndex.Table ? string.Empty : _lanridorIndex.OwnerTable.Name;



            // Attached only after the items and text are filled in, so the initial fill does not
            // reach the index or OnDataChanged; this handler has no _inProgress check.
            cbPrejoined.SelectedIndexChanged += (s, a) =>

                {

                    if (!(cbPrejoined.SelectedItem is LanridorTable))

                    {

                        cbRecordComplex.Enabled = false;

                        _lanridorIndex.OwnerTable = _lanridorIndex.Table;

                    }

                    else

                    {

                        cbRecordComplex.Enabled = true;

                        _lanridorIndex.OwnerTable = cbPrejoined.SelectedItem as LanridorTable;

                    }



                    OnDataChanged(EventArgs.Empty);

                };

            Bind(cbRecordComplex, "RecordComplex", true);

            // Record-complex starts enabled only when a parent table is already shown, matching
            // the handler, which enables it only for a LanridorTable selection.
            cbRecordComplex.Enabled = !string.IsNullOrWhiteSpace(cbPrejoined.Text);

        }



        public void BindIndexGroup(Label lblGroup, ComboBox cbGroup)

        {

            // Disabled when no index is attached or the database defines no index groups. The
            // empty first entry clears the group, because the string does not cast to
            // LanridorIndexGroup.
            lblGroup.Enabled = cbGroup.Enabled = _lanridorIndex != null && _lanridorIndex.Table.Database.IndexGroups.Length != 0;

            if (cbGroup.Enabled)

            {

                cbGroup.Items.Add(string.Empty);

                cbGroup.Items.AddRange(_lanridorIndex.Table.Database.IndexGroups);



                // A null group leaves the text blank, which matches the empty first entry.
                if (_lanridorIndex.IndexGroup != null)

                {

                    cbGroup.Text = _lanridorIndex.IndexGroup.Name;

                }



                // Attached after the initial text is set, so loading the combo does not reach the
                // index or OnDataChanged.
                cbGroup.SelectedIndexChanged += (s, a) =>

                    {

                        _lanridorIndex.IndexGroup = cbGroup.SelectedItem as LanridorIndexGroup;

                        OnDataChanged(EventArgs.Empty);

                    };

            }

        }



        /// <summary>
        /// Public entry point to the protected UpdateContent, for callers that need the flag fields
        /// written into the index's Options.
        /// </summary>
        public void UpdateIndexOptions()

        {

            UpdateContent();

        }



        protected override void UpdateContent()

        {

            if (_lanridorIndex == null)

            {

                return;

            }



            // The list is rebuilt from nothing each time, so a flag that was turned off simply
            // drops out of Options.
            var options = new List<LanridorIndexOptionType>();



            // Keywording, Proximity and Exclude are written only for Compound indexes and are
            // dropped for every other type even when set; Bitmap, Standalone and Phonetic below
            // apply to any type.
            if (_lanridorIndex.Type == LanridorIndexType.Compound)

            {

                if (_keywording)

                {

                    options.Add(LanridorIndexOptionType.Keywording);

                }



                if (_proximity)

                {

                    options.Add(LanridorIndexOptionType.Proximity);

                }



                if (_excluded)

                {

                    options.Add(LanridorIndexOptionType.Exclude);

                }

            }



            if (_bitmap)

            {

                options.Add(LanridorIndexOptionType.Bitmap);

            }



            if (_standalone)

            {

                options.Add(LanridorIndexOptionType.Standalone);

            }



            if (_phonetic)

            {

                options.Add(LanridorIndexOptionType.Phonetic);

            }



            // Prejoin entries come from OwnerTable rather than from a flag: a different owner
            // table yields exactly one of PrejoinRecordComplex or Prejoin, and no owner, or the
            // index's own table, yields neither.
            if (_lanridorIndex.OwnerTable != null && _lanridorIndex.OwnerTable != _lanridorIndex.Table)

            {

                if (_recordComplex)

                {

                    options.Add(LanridorIndexOptionType.PrejoinRecordComplex);

                }

                else

                {

                    options.Add(LanridorIndexOptionType.Prejoin);

                }

            }



            // For example, a Compound index with keywording and bitmap set, a parent table as
            // owner and record-complex off ends up with Keywording, Bitmap and Prejoin, in that
            // order.
            _lanridorIndex.Options = options.ToArray();

        }



        public override string ToString()

        {

            // Empty for no index or type None; EditingControl hides its button in the same case.
            if (_lanridorIndex == null || _lanridorIndex.Type == LanridorIndexType.None)

            {

                return string.Empty;

            }



            var sb = new StringBuilder();

            // Keyword indexes show no case text, and DEFAULT adds nothing for the other types,
            // because only the two explicit settings append text.
            if (_lanridorIndex.Type != LanridorIndexType.Keyword)

            {

                if (_lanridorIndex.CaseInsensitive == LanridorIndexCaseType.CaseSensitive)

                {

                    sb.Append("Case Sensitive, ");

                }

                else if (_lanridorIndex.CaseInsensitive == LanridorIndexCaseType.CaseInsensitive)

                {

                    sb.Append("Case Insensitive, ");

                }

            }



            // Each option's enum name is passed through ToProper before it is appended.
            foreach (var option in _lanridorIndex.Options)

            {

                sb.Append(string.Format("{0}, ", option.ToString().ToProper()));

            }



            if (_lanridorIndex.OwnerTable != null && _lanridorIndex.OwnerTable != _lanridorIndex.Table)

            {

                sb.Append(string.Format("Prejoin {0}, ", _lanridorIndex.OwnerTable.Name));

            }



            if (_lanridorIndex.IndexGroup != null)

            {

                sb.Append(string.Format("Index Group={0}, ", _lanridorIndex.IndexGroup.Name));

            }



            // Every part ends with ", ", so cutting two characters removes the last separator. For
            // example, a case-sensitive index with no options in group G1 gives "Case Sensitive,
            // Index Group=G1".
            if (sb.Length != 0)

            {

                sb.Length -= 2;

            }



            return sb.ToString();

        }



        /// <summary>
        /// Drops the references so that Refresh no longer touches the checkboxes; event handlers
        /// already attached by BindOptions, BindIndexPrejoined and BindIndexGroup are not removed.
        /// </summary>
        public void ClearBindings()

        {

            this._cbCase = this._cbKeyword = this._cbProximity = this._cbBitmap = this._cbStandalone = this._cbExcluded = this._cbPhonetic = null;

        }



        public void Refresh()

        {

            // All flags are cleared first, so an option missing from the index does not keep an
            // old value.
            _bitmap = _excluded = _keywording = _phonetic = _proximity = _recordComplex = _standalone = false;

            if (_lanridorIndex != null)

            {

                foreach (var option in _lanridorIndex.Options)

                {

                    // Prejoin has no case here, so a plain prejoin leaves every flag false and is
                    // carried by OwnerTable instead; only PrejoinRecordComplex sets a flag.
                    switch (option)

                    {

                        case LanridorIndexOptionType.Bitmap:

                            _bitmap = true;

                            break;

                        case LanridorIndexOptionType.Exclude:

                            _excluded = true;

                            break;

                        case LanridorIndexOptionType.Keywording:

                            _keywording = true;

                            break;

                        case LanridorIndexOptionType.Phonetic:

                            _phonetic = true;

                            break;

                        case LanridorIndexOptionType.Proximity:

                            _proximity = true;

                            break;

                        case LanridorIndexOptionType.PrejoinRecordComplex:

                            _recordComplex = true;

                            break;

                        case LanridorIndexOptionType.Standalone:

                            _standalone = true;

                            break;

                    }

                }

            }



            // The _inProgress window keeps the case handlers from writing the reloaded state back
            // into the index.
            if (_cbCase != null)

            {

                try

                {

                    _inProgress = true;

                    UpdateUI();

                }

                finally

                {

                    _inProgress = false;

                }

            }

        }



        private void UpdateUI()

        {

            if (_lanridorIndex == null)

            {

                return;

            }



            // Sets which checkboxes are enabled and what they show for the index type; types
            // outside the three cases leave the checkboxes as they are.
            switch (_lanridorIndex.Type)

            {

                case LanridorIndexType.Alpha:

                case LanridorIndexType.Standalone:

                    _cbCase.Enabled = true;

                    // Three states let Indeterminate display DEFAULT.
                    _cbCase.ThreeState = true;

                    switch (_lanridorIndex.CaseInsensitive)

                    {

                        case LanridorIndexCaseType.CaseInsensitive:

                            _cbCase.CheckState = CheckState.Checked;

                            break;

                        case LanridorIndexCaseType.CaseSensitive:

                            _cbCase.CheckState = CheckState.Unchecked;

                            break;

                        default:

                            _cbCase.CheckState = CheckState.Indeterminate;

                            break;

                    }



                    // For these types, keyword and excluded show checked and proximity shows
                    // checked only for Standalone, all of them disabled, with bitmap and
                    // standalone cleared; phonetic is the only editable flag.
                    _cbKeyword.Checked = _cbExcluded.Checked = true;

                    _cbProximity.Checked = _lanridorIndex.Type == LanridorIndexType.Standalone;

                    _cbKeyword.Enabled = _cbProximity.Enabled = _cbBitmap.Enabled = _cbBitmap.Checked = _cbStandalone.Enabled = _cbStandalone.Checked = _cbExcluded.Enabled = false;

                    _cbPhonetic.Enabled = true;

                    Bind(_cbPhonetic, "Phonetic", false);

                    break;

                case LanridorIndexType.Compound:

                    _cbCase.Enabled = true;

                    _cbCase.ThreeState = false;

                    // Anything except CaseSensitive, DEFAULT included, shows as checked, so
                    // unchecking and then checking again stores CaseInsensitive, not DEFAULT.
                    _cbCase.Checked = (_lanridorIndex.CaseInsensitive != LanridorIndexCaseType.CaseSensitive);

                    _cbKeyword.Enabled = _cbProximity.Enabled = _cbBitmap.Enabled = _cbStandalone.Enabled = _cbExcluded.Enabled = _cbPhonetic.Enabled = true;

                    Bind(_cbKeyword, "Keywording", false);

                    Bind(_cbProximity, "Proximity", false);

                    Bind(_cbBitmap, "Bitmap", false);

                    Bind(_cbStandalone, "Standalone", false);

                    Bind(_cbExcluded, "Excluded", false);

                    Bind(_cbPhonetic, "Phonetic", false);

                    break;

                case LanridorIndexType.Keyword:

                    // Keyword indexes take no case setting; only bitmap and standalone stay
                    // editable, and the other flag checkboxes are cleared and disabled.
                    _cbCase.Checked = false;

                    _cbCase.Enabled = false;

                    _cbBitmap.Enabled = _cbStandalone.Enabled = true;

                    Bind(_cbBitmap, "Bitmap", false);

                    Bind(_cbStandalone, "Standalone", false);

                    _cbKeyword.Checked = _cbKeyword.Enabled

                        = _cbProximity.Checked = _cbProximity.Enabled

                            = _cbPhonetic.Checked = _cbPhonetic.Enabled

                                = _cbExcluded.Checked = _cbExcluded.Enabled = false;

                    break;

            }

        }



        /// <summary>
        /// Grid editor shown in a cell: a label with the options summary and a "..." button that
        /// opens WelnetixPageIndexOptions on the cell's instance.
        /// </summary>
        [ToolboxItem(false)]

        internal class EditingControl : UserControl, IDataGridViewEditingControl

        {

            /// <summary>
            /// Raised after each change made on the options page, carrying the button click's
            /// sender and arguments.
            /// </summary>
            public event System.EventHandler DataChanged;



            private WelnetixIndexOptions _value;

            private DataGridView _dataGridView;

            /// <summary>
            /// Set after a change on the page and exposed to the grid as
            /// EditingControlValueChanged.
            /// </summary>
            private bool _valueChanged;

            private int _rowIndex;

            private Label _label;

            private Button _button;



            public WelnetixIndexOptions Value

            {

                get

                {

                    return _value;

                }



                set

                {

                    _value = value;

                    // Requires a non-null value, since ToString is called on it directly.
                    _label.Text = value.ToString();



                    // The button is hidden when there is nothing to edit, meaning no index or type
                    // None, the same case in which ToString returns empty.
                    _button.Visible = _value.LanridorIndex != null && _value.LanridorIndex.Type != LanridorIndexType.None;

                }

            }

            public object EditingControlFormattedValue

            {

                get

                {

                    // The formatted value is the WelnetixIndexOptions instance itself, not text;
                    // GridCell.ParseFormattedValue hands it back unchanged.
                    return Value;

                }



                set

                {

                    // A value of any other type throws InvalidCastException here.
                    Value = (WelnetixIndexOptions)value;

                }

            }



            public int EditingControlRowIndex

            {

                get

                {

                    return _rowIndex;

                }



                set

                {

                    _rowIndex = value;

                }

            }



            public bool RepositionEditingControlOnValueChange

            {

                // The editor's size and position do not depend on the value, so the grid need not
                // move it.
                get { return false; }

            }



            public DataGridView EditingControlDataGridView

            {

                get

                {

                    return _dataGridView;

                }



                set

                {

                    _dataGridView = value;

                }

            }



            public bool EditingControlValueChanged

            {

                get

                {

                    return _valueChanged;

                }



                set

                {

                    _valueChanged = value;

                }

            }



            public Cursor EditingPanelCursor

            {

                get

                {

                    return base.Cursor;

                }

            }



            public EditingControl()

            {

                DoubleBuffered = true;



                _label = new Label();

                _label.Dock = DockStyle.Fill;

                _label.TextAlign = ContentAlignment.MiddleLeft;

                _label.AutoEllipsis = true;

                _label.AutoSize = false;

                _label.Margin = new Padding(0, 4, 0, 4);



                _button = new Button();

                _button.Margin = Padding.Empty;

                _button.Dock = DockStyle.Left;

                _button.Text = "...";

                _button.Width = 24;

                _button.Click += this.OnButtonClick;



                // One row, two columns: the label fills the percent column, which takes the
                // remaining width, and the button sits in the auto-sized second column at 24
                // pixels wide.
                var panel = new TableLayoutPanel();

                panel.Margin = Padding.Empty;

                panel.Dock = DockStyle.Fill;

                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

                panel.ColumnStyles.Add(new ColumnStyle());

                panel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));

                panel.Controls.Add(_label, 0, 0);

                panel.Controls.Add(_button, 1, 0);



                Controls.Add(panel);

            }



            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)

            {

                return EditingControlFormattedValue;

            }



            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)

            {

                Font = dataGridViewCellStyle.Font;

                ForeColor = dataGridViewCellStyle.ForeColor;

                BackColor = dataGridViewCellStyle.BackColor;

            }



            public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)

            {

                // Keys the grid wants stay with the grid; every other key goes to this control.
                return !dataGridViewWantsInputKey;

            }



            /// <summary>
            /// A label-and-button editor has no text to select, so preparation does nothing.
            /// </summary>
            public void PrepareEditingControlForEdit(bool selectAll)

            {

            }



            private void OnButtonClick(object sender, System.EventArgs e)

            {

                // Each click creates a new page that edits the same instance the cell holds, so
                // its changes land in the cell value directly.
                var page = new WelnetixPageIndexOptions(_value);

                page.DataChanged += (s, a) =>

                    {

                        _valueChanged = true;

                        _label.Text = _value.ToString();

                        // Marks the cell dirty so the grid treats it as edited and commits it.
                        EditingControlDataGridView.NotifyCurrentCellDirty(true);

                        if (DataChanged != null)

                        {

                            // Forwards the original button click's sender and arguments rather
                            // than the page's.
                            DataChanged.Invoke(sender, e);

                        }

                    };



                // The page is placed relative to the grid's current cell.
                page.Show(_dataGridView.CurrentCell);

            }

        }



        /// <summary>
        /// Cell type for the column: it edits with EditingControl and holds a WelnetixIndexOptions
        /// as its value.
        /// </summary>
        [ToolboxItem(false)]

        internal class GridCell : DataGridViewTextBoxCell

        {

            public override Type EditType

            {

                get

                {

                    return typeof(WelnetixIndexOptions.EditingControl);

                }

            }



            public override Type ValueType

            {

                get

                {

                    return typeof(WelnetixIndexOptions);

                }

            }



            public override object DefaultNewRowValue

            {

                get

                {

                    // New rows start with no options object.
                    return null;

                }

            }



            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)

            {

                // Mono's text box cell puts its own text box in place of this editor, so the base is left out there.
                if (Type.GetType("Mono.Runtime") == null) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

                var control = DataGridView.EditingControl as WelnetixIndexOptions.EditingControl;

                // Both the editor and the cell hold the same WelnetixIndexOptions instance, so
                // changes made on the page apply to the cell's value directly.
                control.Value = (WelnetixIndexOptions)this.Value;

            }



            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)

            {

                // The formatted value is already the WelnetixIndexOptions instance, so no parsing
                // is done.
                return formattedValue;

            }

        }



        [ToolboxItem(false)]

        internal class GridColumn : DataGridViewColumn

        {

            public override DataGridViewCell CellTemplate

            {

                get

                {

                    return base.CellTemplate;

                }

                set

                {

                    // Null is accepted; any template that is not a GridCell or a subclass of it
                    // throws.
                    if (value != null && !typeof(WelnetixIndexOptions.GridCell).IsAssignableFrom(value.GetType()))

                    {

                        throw new InvalidCastException("Must be an WelnetixIndexOptions.GridCell");

                    }



                    base.CellTemplate = value;

                }

            }



            /// <summary>
            /// Uses GridCell as the template and applies the shared header colour through
            /// WelnetixDataGridView.
            /// </summary>
            public GridColumn()

                : base(new WelnetixIndexOptions.GridCell())

            {

                WelnetixDataGridView.SetColumnHeaderColor(this);

            }

        }

    }

}
