/*
 * A WinForms control for editing one database node of an environment file: its name, index
 * directory, database type, credentials, version, ODBC data source or Oracle service, ODBC subtype
 * and index maintenance. InitializePage must run first. It points the nested Data wrapper at the
 * node, fills and binds the controls, and sets _initialized only when it is done, so change
 * handlers ignore the fill. Later edits go back to the node through UpdateDatabaseType,
 * UpdateDataSourceType and UpdateDatabaseSubType, then UpdateUI shows only the fields the type
 * needs and resizes the control. Each accepted edit passes through OnDataChanged, and CheckInput
 * validates per type before the test button or Enter key acts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixPageDatabaseNode : WelnetixPopUpContent
    {
        /// <summary>
        /// Created only by a popup-mode InitializePage, each time it runs. Show calls it, so Show
        /// needs that call first. buttonClose_Click closes it and sets it back to null.
        /// </summary>
        private WelnetixPopUpPage _panel = null;
        /// <summary>
        /// Set only by the overload that takes a status label. control_KeyDown hands it to
        /// CheckInput when Enter is pressed.
        /// </summary>
        private Label _statusLabel = null;

        private WelnetixEnvFile _lanridorEnvironmentFile;
        /// <summary>
        /// The node's Database object; the name is read and written here, while every other setting
        /// goes through _data on the node itself.
        /// </summary>
        private LanridorDatabase _lanridorDatabase;
        /// <summary>
        /// Null until the first InitializePage; that null is how InitializePage tells a first call,
        /// which creates the wrapper and subscribes handlers, from later calls, which only retarget
        /// it.
        /// </summary>
        private Data _data = null;
        /// <summary>
        /// Folder of the environment file, set only on the first call and only for a local host;
        /// buttonBrowse_Click starts its prompt there.
        /// </summary>
        private string _directory;
        /// <summary>
        /// False while InitializePage fills the controls and true from its finally block on. The
        /// change handlers check it so that filling controls from the node neither marks the file
        /// modified nor clears fields.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Double buffering is turned on before the controls are built, which reduces flicker while
        /// rows are shown, hidden and relaid.
        /// </summary>
        public WelnetixPageDatabaseNode()
        {
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        /// <summary>
        /// Non-popup entry point: it keeps the status label for Enter-key validation and always
        /// fills the page in editable-name mode.
        /// </summary>
        public void InitializePage(WelnetixEnvFile envFile, LanridorDatabaseNode dbNode, Label status = null)
        {
            _statusLabel = status;
            InitializePage(envFile, dbNode, false);
        }

        public void InitializePage(WelnetixEnvFile envFile, LanridorDatabaseNode dbNode, bool popup)
        {
            _lanridorEnvironmentFile = envFile;
            _lanridorDatabase = dbNode.Database;
            // Cleared before any control is touched, because setting Checked, Text or
            // SelectedIndex below raises the change handlers; the finally block sets it again even
            // if filling throws.
            _initialized = false;

            try
            {
                this.SuspendLayout();
                tlpData.SuspendLayout();

                // The control can be initialized several times, so both lists are filled once
                // only; a second fill would duplicate entries. cbDSType index 0 means user/system
                // DSN and index 1 means file DSN, and other methods test for index 1.
                if (cbIndexMaintenance.Items.Count == 0)
                {
                    cbIndexMaintenance.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorIndexMaintenanceType)));
                    cbDSType.Items.Add("User/System DSN");
                    cbDSType.Items.Add("File DSN");
                }
                // Index maintenance is shown only in the environment file's advanced mode.
                labelIndexMaintenance.Visible = cbIndexMaintenance.Visible = envFile.AdvancedMode;

                // Popup mode shows the node name read-only with a Close button. Otherwise the
                // database name can be edited and is written straight into the Database object.
                if (popup)
                {
                    labelName.Text = "Node Name";
                    tbName.ReadOnly = true;

                    tbName.Text = dbNode.Node.Name;
                    buttonClose.Visible = true;
                    _panel = new WelnetixPopUpPage();
                }
                else
                {
                    labelName.Text = "Name";
                    tbName.ReadOnly = false;

                    tbName.Text = _lanridorDatabase.Name;
                    // Subscribed on the first call only, like the Data wrapper below.
                    if (_data == null)
                    {
                        tbName.TextChanged += (s, a) =>
                        {
                            if (_initialized)
                            {
                                _lanridorDatabase.Name = tbName.Text;
                                OnDataChanged(EventArgs.Empty);
                            }
                        };
                    }
                    buttonClose.Visible = false;
                }

                // Also passed to every Bind call below, so Bind knows whether this is the first
                // binding of each control.
                bool firstTime = _data == null;
                if (firstTime)
                {
                    _data = new Data(dbNode);
                    _data.DataChanged += (s, a) =>
                        {
                            if (_initialized)
                            {
                                OnDataChanged(EventArgs.Empty);
                            }
                        };

                    // Browsing needs the local file system; for a remote host the relative-path
                    // box and browse button are hidden and _directory stays null.
                    if (_lanridorEnvironmentFile.Host.IsLocal)
                    {
                        FileInfo fi = new FileInfo(_lanridorEnvironmentFile.FileName);
                        _directory = fi.DirectoryName;
                    }
                    else
                    {
                        cbRelative.Visible = buttonBrowse.Visible = false;
                    }
                }
                else
                {
                    _data.SetSource(dbNode);
                }

                // The relative-path box is set only when a directory exists; with an empty
                // directory it keeps whatever state it had before.
                _data.Bind(tbIndexDirectory, "IndexDirectory", firstTime);

                if (!String.IsNullOrWhiteSpace(_data.IndexDirectory) )
                {
                    cbRelative.Checked = WelnetixStaticClass.IsRelativePath(_data.IndexDirectory);
                }

                // Order matters: radios and the version list are set for the node's type first,
                // then Physical is split into the data-source controls before UpdateUI reads
                // cbDSType.SelectedIndex, and cbVersion is bound only after its items exist.
                UpdateDatabaseType(false);
                UpdateDataSourceType(false);
                UpdateUI();

                _data.Bind(tbUser, "User", firstTime);
                _data.Bind(tbPassword, "Password", firstTime);
                _data.Bind(cbVersion, "Version", firstTime);
                _data.Bind(cbIndexMaintenance, "IndexMaintenance", firstTime);

                // The subtype radios are set last; during the fill their change handler is
                // ignored.
                UpdateDatabaseSubType(false);

                // A new file has no build data, so the 25-pixel index row shrinks to AutoSize and
                // its three labels are hidden.
                if (_lanridorEnvironmentFile.IsNewFile)
                {
                    int i = tlpData.GetCellPosition(labelIndex).Row;
                    tlpData.RowStyles[i].SizeType = SizeType.AutoSize;

                    labelIndex.Visible = labelIndexTime.Visible = labelStorage.Visible = false;
                }
                else 
                {
                    // DateTime.MinValue means no build time is known, and the label keeps its
                    // designer text "Unknown".
                    if (dbNode.DateBuilt != DateTime.MinValue)
                    {
                        labelIndexTime.Text = WelnetixStaticClass.FormatDate(dbNode.DateBuilt, false, true);
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append("Storage:     ");
                    // A size of zero is shown as Unknown rather than as a formatted zero.
                    if (dbNode.TableFilesize == 0)
                    {
                        sb.Append("Unknown (data)     ");
                    }
                    else
                    {
                        sb.Append(String.Format("{0} (data)     ", WelnetixStaticClass.FormatBytes(dbNode.TableFilesize, false)));
                    }
                    if (dbNode.IndexFilesize == 0)
                    {
                        sb.Append("Unknown (index)");
                    }
                    else
                    {
                        sb.Append(String.Format("{0} (index)", WelnetixStaticClass.FormatBytes(dbNode.IndexFilesize, false)));
                    }
                    labelStorage.Text = sb.ToString();
                }
            }
            finally
            {
                tlpData.ResumeLayout();
                this.ResumeLayout();
                _initialized = true;
            }

            ActiveControl = tbName;
        }

        /// <summary>
        /// Refreshes visibility and size first, so the popup opens at the height that fits the
        /// current type.
        /// </summary>
        public void Show(DataGridViewCell cell)
        {
            UpdateUI();
            _panel.Show(cell, this);
        }

        /// <summary>
        /// Raised after each accepted edit, after the file's modified flag has been set.
        /// </summary>
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised after this page has cleared its own status label and result icon.
        /// </summary>
        public event EventHandler ClearError;
        /// <summary>
        /// Raised only for Enter, and only when CheckInput passes.
        /// </summary>
        public event KeyEventHandler EnterKeyPressed;

        /// <summary>
        /// Converts between the node's Physical string and the data-source controls. With saved
        /// true it builds Physical from the controls; with false it parses Physical into them. The
        /// file type has no case and leaves everything unchanged. For example, with Physical
        /// "FILEDSN=orders.dsn" the read path selects index 1 and puts "orders.dsn" into tbDSName.
        /// </summary>
        public void UpdateDataSourceType(bool saved)
        {
            switch (_data.Type)
            {
                case LanridorDatabaseType.odbc:
                case LanridorDatabaseType.odbc_mysql:
                case LanridorDatabaseType.odbc_sqlsrv:
                    if (saved)
                    {
                        // An empty ODBC name stores null, whereas the Oracle branch below stores
                        // an empty string.
                        if (String.IsNullOrEmpty(tbDSName.Text))
                        {
                            _data.Physical = null;
                        }
                        else
                        {
                            // With no source type chosen, the name is a user/system DSN.
                            if (cbDSType.SelectedIndex != 1)
                            {
                                _data.Physical = "DSN=" + tbDSName.Text;
                            }
                            else
                            {
                                _data.Physical = "FILEDSN=" + tbDSName.Text;
                            }
                        }
                    }
                    else
                    {
                        // A Physical string with neither prefix leaves both DSN controls as they
                        // were.
                        if (String.IsNullOrWhiteSpace(_data.Physical))
                        {
                            tbDSName.Text = String.Empty;
                        }
                        else if (_data.Physical.StartsWith("FILEDSN="))
                        {
                            cbDSType.SelectedIndex = 1;
                            tbDSName.Text = _data.Physical.Substring(8);
                        }
                        else if (_data.Physical.StartsWith("DSN="))
                        {
                            cbDSType.SelectedIndex = 0;
                            tbDSName.Text = _data.Physical.Substring(4);
                        }
                    }
                    break;
                case LanridorDatabaseType.oracle:
                    if (saved)
                    {
                        if (String.IsNullOrWhiteSpace(tbService.Text))
                        {
                            _data.Physical = String.Empty;
                        }
                        else
                        {
                            _data.Physical = "SERVICE=" + tbService.Text;
                        }
                    }
                    else
                    {
                        // Anything without the SERVICE= prefix clears the service box, so an
                        // ODBC-style value does not show up as a service.
                        if (!String.IsNullOrWhiteSpace(_data.Physical) && _data.Physical.StartsWith("SERVICE="))
                        {
                            tbService.Text = _data.Physical.Substring(8);
                        }
                        else
                        {
                            tbService.Text = String.Empty;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Colors the label red first, so any failure message shows in red. It checks that a name
        /// exists, then the fields each type requires. File type needs only the name. On failure it
        /// focuses the offending control and returns false; on success it writes the data source
        /// into Physical.
        /// </summary>
        public bool CheckInput(Label status)
        {
            status.ForeColor = Color.Red;

            if (String.IsNullOrWhiteSpace(_lanridorDatabase.Name))
            {
                status.Text = "Database name is required";
                tbName.Focus();
                return false;
            }

            switch(_data.Type)
            {
                case LanridorDatabaseType.oracle:
                    if (String.IsNullOrWhiteSpace(cbVersion.Text))
                    {
                        status.Text = "Version is required";
                        cbVersion.Focus();
                        return false;
                    }
                    break;
                case LanridorDatabaseType.odbc_sqlsrv:
                    if (String.IsNullOrWhiteSpace(cbVersion.Text))
                    {
                        status.Text = "Version is required";
                        cbVersion.Focus();
                        return false;
                    }

                    if (String.IsNullOrWhiteSpace(tbDSName.Text))
                    {
                        status.Text = "Data Source is required";
                        tbDSName.Focus();
                        return false;
                    }
                    break;
                case LanridorDatabaseType.odbc:
                case LanridorDatabaseType.odbc_mysql:
                    if (String.IsNullOrWhiteSpace(tbDSName.Text))
                    {
                        status.Text = "Data Source is required";
                        tbDSName.Focus();
                        return false;
                    }
                    break;
            }

            UpdateDataSourceType(true);
            return true;
        }

        /// <summary>
        /// Clears only this page's status label and result icon; a label passed to CheckInput by
        /// the caller is left as it is.
        /// </summary>
        public void ResetStatus()
        {
            labelStatus.Text = null;
            pbResult.Visible = false;
        }

        /// <summary>
        /// The first switch sets which rows each type needs: subtype only for generic ODBC, the
        /// Oracle service only for Oracle, and user/password for every server type. The second
        /// switch shapes the DSN row for the chosen source kind. The height is then taken from the
        /// bottom anchor label.
        /// </summary>
        private void UpdateUI()
        {
            tlpData.SuspendLayout();

            switch (_data.Type)
            {
                case LanridorDatabaseType.file:
                    labelSubType.Visible = flowSubType.Visible = false;
                    labelUser.Visible = tbUser.Visible = labelPassword.Visible = tbPassword.Visible = labelVersion.Visible = cbVersion.Visible = false;
                    labelDSType.Visible = cbDSType.Visible = labelDSName.Visible = tbDSName.Visible = buttonBrowseDSN.Visible = false;
                    labelService.Visible = tbService.Visible = false;

                    ShowStatus(false);
                    break;

                case LanridorDatabaseType.odbc:
                case LanridorDatabaseType.odbc_mysql:
                    // odbc_mysql shares this case, but only plain odbc shows the Access/Other
                    // subtype row.
                    labelSubType.Visible = flowSubType.Visible = _data.Type == LanridorDatabaseType.odbc;
                    labelUser.Visible = tbUser.Visible = labelPassword.Visible = tbPassword.Visible = true;
                    labelVersion.Visible = cbVersion.Visible = false;
                    labelDSType.Visible = cbDSType.Visible = labelDSName.Visible = tbDSName.Visible = buttonBrowseDSN.Visible = true;
                    labelService.Visible = tbService.Visible = false;

                    ShowStatus(true);
                    break;

                case LanridorDatabaseType.oracle:
                    labelSubType.Visible = flowSubType.Visible = false;
                    labelUser.Visible = tbUser.Visible = labelPassword.Visible = tbPassword.Visible = labelVersion.Visible = cbVersion.Visible = true;
                    labelDSType.Visible = cbDSType.Visible = labelDSName.Visible = tbDSName.Visible = buttonBrowseDSN.Visible = false;
                    labelService.Visible = tbService.Visible = true;

                    ShowStatus(true);
                    break;

                case LanridorDatabaseType.odbc_sqlsrv:
                    labelSubType.Visible = flowSubType.Visible = false;
                    labelUser.Visible = tbUser.Visible = labelPassword.Visible = tbPassword.Visible = labelVersion.Visible = cbVersion.Visible = true;
                    labelDSType.Visible = cbDSType.Visible = labelDSName.Visible = tbDSName.Visible = buttonBrowseDSN.Visible = true;
                    labelService.Visible = tbService.Visible = false;

                    ShowStatus(true);
                    break;
            }

            switch (_data.Type)
            {
                case LanridorDatabaseType.odbc_mysql:
                case LanridorDatabaseType.odbc_sqlsrv:
                case LanridorDatabaseType.odbc:
                    // A user/system DSN is a short name in a fixed-width box. A file DSN gets the
                    // full width, plus a browse button when the host is local.
                    if (cbDSType.SelectedIndex != 1)
                    {
                        labelDSName.Text = "Data Source Name";
                        tbDSName.Width = 130;
                        tbDSName.Dock = DockStyle.Left;
                        buttonBrowseDSN.Visible = false;
                    }
                    else
                    {
                        labelDSName.Text = "Data Source File";
                        tbDSName.Dock = DockStyle.Fill;
                        buttonBrowseDSN.Visible = _lanridorEnvironmentFile.Host.IsLocal;
                    }
                    break;
            }

            tlpData.ResumeLayout();
            tlpData.PerformLayout();

            // labelAnchor sits in the last grid row, so its top after layout marks the end of the
            // content; at the designer position of 275 this gives a height of 283.
            this.Height = labelAnchor.Location.Y + 8;

            // The popup is resized only in popup mode and only for an existing file.
            if (_panel != null && !_lanridorEnvironmentFile.IsNewFile)
            {
                _panel.AdjustSize(this.Size);
            }
        }

        /// <summary>
        /// Resets this page's status before telling listeners, so both clear together.
        /// </summary>
        private void OnClearError(EventArgs e)
        {
            ResetStatus();

            EventHandler handler = ClearError;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Marks the environment file modified before notifying listeners, then clears errors, so
        /// any edit also removes a previous connection-test result.
        /// </summary>
        private void OnDataChanged(EventArgs e)
        {
            _lanridorEnvironmentFile.SetModifiedFlag(true);

            EventHandler handler = DataChanged;
            if (handler != null)
            {
                handler(this, e);
            }

            OnClearError(EventArgs.Empty);
        }

        private void ShowStatus(bool visible)
        {
            labelStatus.Visible = pbResult.Visible = buttonTest.Visible = visible;
        }

        /// <summary>
        /// Always clears the list; called with no arguments it leaves the version list empty.
        /// </summary>
        private void FillVersion(params string[] versions)
        {
            cbVersion.Items.Clear();
            if (versions.Length > 0)
            {
                cbVersion.Items.AddRange(versions);
            }
        }

        /// <summary>
        /// With saved true the radios are checked in the order MySQL, ODBC, Oracle, SQL Server, and
        /// if none is checked the type falls back to file. With false the radios mirror the node.
        /// The version list is always rebuilt for the resulting type: Oracle 10 to 12, SQL Server 8
        /// to 12, others empty.
        /// </summary>
        private void UpdateDatabaseType(bool saved)
        {
            if(saved)
            {
                if(rbTypeMySql.Checked)
                {
                    _data.Type = LanridorDatabaseType.odbc_mysql;
                }
                else if(rbTypeODBC.Checked)
                {
                    _data.Type = LanridorDatabaseType.odbc;
                }
                else if(rbTypeOracle.Checked)
                {
                    _data.Type = LanridorDatabaseType.oracle;
                }
                else if(rbTypeSqlServer.Checked)
                {
                    _data.Type = LanridorDatabaseType.odbc_sqlsrv;
                }
                else
                {
                    _data.Type = LanridorDatabaseType.file;
                }
            }
            else
            {
                // Each assignment can raise rbDatabaseType_CheckedChanged, which does nothing
                // while _initialized is false.
                rbTypeFile.Checked = (_data.Type == LanridorDatabaseType.file);
                rbTypeMySql.Checked = (_data.Type == LanridorDatabaseType.odbc_mysql);
                rbTypeODBC.Checked = (_data.Type == LanridorDatabaseType.odbc);
                rbTypeOracle.Checked = (_data.Type == LanridorDatabaseType.oracle);
                rbTypeSqlServer.Checked = (_data.Type == LanridorDatabaseType.odbc_sqlsrv);
            }

            switch (_data.Type)
            {
                case LanridorDatabaseType.file:
                case LanridorDatabaseType.odbc:
                case LanridorDatabaseType.odbc_mysql:
                    FillVersion();
                    break;
                case LanridorDatabaseType.oracle:
                    FillVersion("10", "11", "12");
                    break;
                case LanridorDatabaseType.odbc_sqlsrv:
                    FillVersion("8", "9", "10", "11", "12");
                    break;
            }
        }

        /// <summary>
        /// Any subtype other than access shows as Other, and saving Other stores UNKNOWN.
        /// </summary>
        private void UpdateDatabaseSubType(bool saved)
        {
            if (saved)
            {
                if(rbSubTypeAccess.Checked)
                {
                    _data.SubType = LanridorDatabaseSubType.access;
                }
                else
                {
                    _data.SubType = LanridorDatabaseSubType.UNKNOWN;
                }
            }
            else
            {
                rbSubTypeAccess.Checked = _data.SubType == LanridorDatabaseSubType.access;
                rbSubTypeOther.Checked = _data.SubType != LanridorDatabaseSubType.access;
            }
        }

        /// <summary>
        /// The chosen folder is converted to relative or absolute form to match the checkbox before
        /// it replaces the text.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            string path = WelnetixStaticClass.PromptForIndexDirectory(_directory, tbIndexDirectory.Text);
            tbIndexDirectory.Text = _lanridorEnvironmentFile.FormatDirectoryName(path, cbRelative.Checked);
            OnClearError(EventArgs.Empty);
        }

        /// <summary>
        /// Closes the popup once; a second click finds _panel null and does nothing.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (_panel != null)
            {
                _panel.Close();
                _panel = null;
            }
        }

        /// <summary>
        /// CheckInput runs first, which also writes the data source into Physical. The query then
        /// runs on a background task. Execute returns the caught exception or null, and the result
        /// is posted back to the UI thread. That thread sets the icon and message and enables the
        /// button again in both outcomes.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (!CheckInput(labelStatus))
            {
                return;
            }

            OnClearError(e);

            labelStatus.Text = "Connecting...";
            buttonTest.Enabled = false;
            pbResult.Visible = false;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Action action = () =>
                {
                    _lanridorEnvironmentFile.Host.Odbc.ExecuteQuery(_lanridorEnvironmentFile.Content.CreateHelperCommand(true));
                };
                Exception ex = WelnetixStaticClass.Execute(this, action);

                WelnetixStaticClass.ExecInUIThread(this,
                    () =>
                    {
                        if (ex == null)
                        {
                            labelStatus.Text = null;
                            pbResult.Image = WelnetixResources.checkmark;
                        }
                        else
                        {
                            labelStatus.Text = WelnetixStaticClass.GetLanridorOdbcMessage(ex);
                            pbResult.Image = WelnetixResources.error;
                        }

                        pbResult.Visible = true;
                        buttonTest.Enabled = true;
                    });
            });
        }

        /// <summary>
        /// Setting tbDSName.Text raises tbDataSource_TextChanged, which stores the chosen file as
        /// FILEDSN= in Physical.
        /// </summary>
        private void buttonBrowseDSN_Click(object sender, EventArgs e)
        {
            OnClearError(e);

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Browse File DSN";
                ofd.AddExtension = true;
                ofd.Filter = "DSN File (*.dsn)|*.dsn|All Files (*.*)|*.*";
                ofd.DefaultExt = "dsn";
                ofd.CheckFileExists = true;
                ofd.Multiselect = false;


                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    tbDSName.Text = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Clearing both boxes raises tbDataSource_TextChanged. Physical is then rebuilt for the
        /// new source kind, for example null when switching to File DSN with no name, and the row
        /// is relaid for the new label and width.
        /// </summary>
        private void cbDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initialized)
            {
                tbService.Text = null;
                tbDSName.Text = null;

                UpdateDataSourceType(true);
                UpdateUI();

                OnDataChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A typed data source name or service goes into Physical at once, as the bound fields
        /// do, and marks the file modified.
        /// </summary>
        private void tbDataSource_TextChanged(object sender, EventArgs e)
        {
            if (_initialized)
            {
                UpdateDataSourceType(true);
                OnDataChanged(e);
            }
        }

        /// <summary>
        /// Rewrites the current directory text in the newly chosen form; it is skipped during
        /// InitializePage so that loading the checkbox does not rewrite the stored path.
        /// </summary>
        private void cbRelative_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }
            OnClearError(e);
            tbIndexDirectory.Text = _lanridorEnvironmentFile.FormatDirectoryName(tbIndexDirectory.Text, cbRelative.Checked);
        }

        /// <summary>
        /// A switch between radios in one panel raises this twice, once for the radio that is
        /// unchecked and once for the one that is checked; the second pass sees the final radios.
        /// Credentials, version and data source are cleared so values from the old type are not
        /// kept, and the subtype is reset to Other before all three parts are saved.
        /// </summary>
        private void rbDatabaseType_CheckedChanged(object sender, EventArgs e)
        {
            if (_initialized)
            {
                tbUser.Text = tbPassword.Text = cbVersion.Text = tbService.Text = cbDSType.Text = tbDSName.Text = null;
                rbSubTypeAccess.Checked = false;
                rbSubTypeOther.Checked = true;

                UpdateDatabaseType(true);
                UpdateDataSourceType(true);
                UpdateDatabaseSubType(true);
                UpdateUI();

                OnDataChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Also fires for both radios of a switch; each pass saves whichever radio is checked at
        /// that moment.
        /// </summary>
        private void rbDatabaseSubType_CheckedChanged(object sender, EventArgs e)
        {
            if (_initialized)
            {
                UpdateDatabaseSubType(true);
                OnDataChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing unless someone listens to EnterKeyPressed. When someone does, Enter is
        /// marked handled whether or not validation passes, so the key does not reach the control.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (EnterKeyPressed != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (CheckInput(_statusLabel))
                    {
                        EnterKeyPressed(sender, e);
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Nothing in this class assigns it, so Dispose skips it and only base disposal runs.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-column grid with 110-pixel label columns and eleven rows. Row 8 has a
        /// fixed 25-pixel height for index info, row 9 is the status bar and row 10 holds
        /// labelAnchor. All five type radios share one CheckedChanged handler, and most inputs
        /// share control_KeyDown for Enter handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpData = new TableLayoutPanel();
            this.tlpStatus = new TableLayoutPanel();
            this.pbResult = new PictureBox();
            this.labelStatus = new Label();
            this.buttonTest = new Button();
            this.labelIndex = new Label();
            this.labelIndexTime = new Label();
            this.labelStorage = new Label();
            this.cbIndexMaintenance = new ComboBox();
            this.labelIndexMaintenance = new Label();
            this.flowSubType = new FlowLayoutPanel();
            this.rbSubTypeAccess = new RadioButton();
            this.rbSubTypeOther = new RadioButton();
            this.labelSubType = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.buttonBrowseDSN = new Button();
            this.tbDSName = new TextBox();
            this.labelDSName = new Label();
            this.cbDSType = new ComboBox();
            this.labelDSType = new Label();
            this.tbService = new TextBox();
            this.labelService = new Label();
            this.cbVersion = new ComboBox();
            this.labelVersion = new Label();
            this.tbPassword = new TextBox();
            this.labelPassword = new Label();
            this.tbUser = new TextBox();
            this.labelUser = new Label();
            this.flowType = new FlowLayoutPanel();
            this.rbTypeOracle = new RadioButton();
            this.rbTypeSqlServer = new RadioButton();
            this.rbTypeMySql = new RadioButton();
            this.rbTypeODBC = new RadioButton();
            this.rbTypeFile = new RadioButton();
            this.labelType = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cbRelative = new CheckBox();
            this.tbIndexDirectory = new TextBox();
            this.buttonBrowse = new Button();
            this.labelIndexDirectory = new Label();
            this.tbName = new TextBox();
            this.labelName = new Label();
            this.labelAnchor = new Label();
            this.buttonClose = new WelnetixAnchorButton();
            this.tlpData.SuspendLayout();
            this.tlpStatus.SuspendLayout();
            ((ISupportInitialize)(this.pbResult)).BeginInit();
            this.flowSubType.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowType.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpData
            // 
            this.tlpData.AutoSize = true;
            this.tlpData.ColumnCount = 4;
            this.tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tlpData.ColumnStyles.Add(new ColumnStyle());
            this.tlpData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tlpData.ColumnStyles.Add(new ColumnStyle());
            this.tlpData.Controls.Add(this.tlpStatus, 0, 9);
            this.tlpData.Controls.Add(this.labelIndex, 0, 8);
            this.tlpData.Controls.Add(this.labelIndexTime, 1, 8);
            this.tlpData.Controls.Add(this.labelStorage, 2, 8);
            this.tlpData.Controls.Add(this.cbIndexMaintenance, 1, 7);
            this.tlpData.Controls.Add(this.labelIndexMaintenance, 0, 7);
            this.tlpData.Controls.Add(this.flowSubType, 1, 6);
            this.tlpData.Controls.Add(this.labelSubType, 0, 6);
            this.tlpData.Controls.Add(this.tableLayoutPanel2, 3, 5);
            this.tlpData.Controls.Add(this.labelDSName, 2, 5);
            this.tlpData.Controls.Add(this.cbDSType, 1, 5);
            this.tlpData.Controls.Add(this.labelDSType, 0, 5);
            this.tlpData.Controls.Add(this.tbService, 3, 4);
            this.tlpData.Controls.Add(this.labelService, 2, 4);
            this.tlpData.Controls.Add(this.cbVersion, 1, 4);
            this.tlpData.Controls.Add(this.labelVersion, 0, 4);
            this.tlpData.Controls.Add(this.tbPassword, 3, 3);
            this.tlpData.Controls.Add(this.labelPassword, 2, 3);
            this.tlpData.Controls.Add(this.tbUser, 1, 3);
            this.tlpData.Controls.Add(this.labelUser, 0, 3);
            this.tlpData.Controls.Add(this.flowType, 1, 2);
            this.tlpData.Controls.Add(this.labelType, 0, 2);
            this.tlpData.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.tlpData.Controls.Add(this.labelIndexDirectory, 0, 1);
            this.tlpData.Controls.Add(this.tbName, 1, 0);
            this.tlpData.Controls.Add(this.labelName, 0, 0);
            this.tlpData.Controls.Add(this.labelAnchor, 0, 10);
            this.tlpData.Dock = DockStyle.Fill;
            this.tlpData.Location = new Point(0, 0);
            this.tlpData.MaximumSize = new Size(680, 0);
            this.tlpData.Name = "tlpData";
            this.tlpData.RowCount = 11;
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.RowStyles.Add(new RowStyle());
            this.tlpData.Size = new Size(680, 300);
            this.tlpData.TabIndex = 0;
            // 
            // tlpStatus
            // 
            this.tlpStatus.ColumnCount = 4;
            this.tlpData.SetColumnSpan(this.tlpStatus, 4);
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.Controls.Add(this.pbResult, 1, 0);
            this.tlpStatus.Controls.Add(this.labelStatus, 0, 0);
            this.tlpStatus.Controls.Add(this.buttonTest, 2, 0);
            this.tlpStatus.Controls.Add(this.buttonClose, 3, 0);
            this.tlpStatus.Dock = DockStyle.Fill;
            this.tlpStatus.Location = new Point(0, 241);
            this.tlpStatus.Margin = new Padding(0, 0, 3, 0);
            this.tlpStatus.Name = "tlpStatus";
            this.tlpStatus.RowCount = 1;
            this.tlpStatus.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpStatus.Size = new Size(677, 34);
            this.tlpStatus.TabIndex = 25;
            // 
            // pbResult
            // 
            this.pbResult.Location = new Point(449, 3);
            this.pbResult.Name = "pbResult";
            this.pbResult.Size = new Size(28, 28);
            this.pbResult.TabIndex = 0;
            this.pbResult.TabStop = false;
            this.pbResult.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = DockStyle.Fill;
            this.labelStatus.Location = new Point(6, 0);
            this.labelStatus.Margin = new Padding(6, 0, 3, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(437, 34);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // buttonTest
            // 
            this.buttonTest.Anchor = AnchorStyles.None;
            this.buttonTest.Location = new Point(483, 5);
            this.buttonTest.Margin = new Padding(3, 5, 3, 6);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new Size(110, 23);
            this.buttonTest.TabIndex = 1;
            this.buttonTest.Text = "Test Connection";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new EventHandler(this.buttonTest_Click);
            // 
            // labelIndex
            // 
            this.labelIndex.AutoSize = true;
            this.labelIndex.Dock = DockStyle.Fill;
            this.labelIndex.Location = new Point(3, 216);
            this.labelIndex.Name = "labelIndex";
            this.labelIndex.Size = new Size(104, 25);
            this.labelIndex.TabIndex = 22;
            this.labelIndex.Text = "Last Fully Indexed";
            this.labelIndex.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelIndexTime
            // 
            this.labelIndexTime.AutoSize = true;
            this.labelIndexTime.Dock = DockStyle.Fill;
            this.labelIndexTime.Location = new Point(110, 221);
            this.labelIndexTime.Margin = new Padding(0, 5, 3, 5);
            this.labelIndexTime.Name = "labelIndexTime";
            this.labelIndexTime.Size = new Size(123, 15);
            this.labelIndexTime.TabIndex = 23;
            this.labelIndexTime.Text = "Unknown";
            this.labelIndexTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelStorage
            // 
            this.labelStorage.AutoSize = true;
            this.tlpData.SetColumnSpan(this.labelStorage, 2);
            this.labelStorage.Dock = DockStyle.Fill;
            this.labelStorage.Location = new Point(239, 216);
            this.labelStorage.Name = "labelStorage";
            this.labelStorage.Size = new Size(438, 25);
            this.labelStorage.TabIndex = 24;
            this.labelStorage.Text = "Storage";
            this.labelStorage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbIndexMaintenance
            // 
            this.cbIndexMaintenance.Dock = DockStyle.Left;
            this.cbIndexMaintenance.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbIndexMaintenance.FormattingEnabled = true;
            this.cbIndexMaintenance.Location = new Point(113, 192);
            this.cbIndexMaintenance.Name = "cbIndexMaintenance";
            this.cbIndexMaintenance.Size = new Size(120, 21);
            this.cbIndexMaintenance.TabIndex = 21;
            this.cbIndexMaintenance.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelIndexMaintenance
            // 
            this.labelIndexMaintenance.Dock = DockStyle.Left;
            this.labelIndexMaintenance.Location = new Point(3, 189);
            this.labelIndexMaintenance.Name = "labelIndexMaintenance";
            this.labelIndexMaintenance.Size = new Size(100, 27);
            this.labelIndexMaintenance.TabIndex = 20;
            this.labelIndexMaintenance.Text = "Index Maintenance";
            this.labelIndexMaintenance.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowSubType
            // 
            this.flowSubType.AutoSize = true;
            this.flowSubType.BackColor = SystemColors.Control;
            this.tlpData.SetColumnSpan(this.flowSubType, 3);
            this.flowSubType.Controls.Add(this.rbSubTypeAccess);
            this.flowSubType.Controls.Add(this.rbSubTypeOther);
            this.flowSubType.Dock = DockStyle.Left;
            this.flowSubType.Location = new Point(113, 163);
            this.flowSubType.Name = "flowSubType";
            this.flowSubType.Size = new Size(169, 23);
            this.flowSubType.TabIndex = 19;
            // 
            // rbSubTypeAccess
            // 
            this.rbSubTypeAccess.AutoSize = true;
            this.rbSubTypeAccess.Location = new Point(3, 3);
            this.rbSubTypeAccess.Name = "rbSubTypeAccess";
            this.rbSubTypeAccess.Size = new Size(106, 17);
            this.rbSubTypeAccess.TabIndex = 0;
            this.rbSubTypeAccess.TabStop = true;
            this.rbSubTypeAccess.Text = "Microsoft Access";
            this.rbSubTypeAccess.UseVisualStyleBackColor = true;
            this.rbSubTypeAccess.CheckedChanged += new EventHandler(this.rbDatabaseSubType_CheckedChanged);
            this.rbSubTypeAccess.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // rbSubTypeOther
            // 
            this.rbSubTypeOther.AutoSize = true;
            this.rbSubTypeOther.Location = new Point(115, 3);
            this.rbSubTypeOther.Name = "rbSubTypeOther";
            this.rbSubTypeOther.Size = new Size(51, 17);
            this.rbSubTypeOther.TabIndex = 1;
            this.rbSubTypeOther.TabStop = true;
            this.rbSubTypeOther.Text = "Other";
            this.rbSubTypeOther.UseVisualStyleBackColor = true;
            this.rbSubTypeOther.CheckedChanged += new EventHandler(this.rbDatabaseSubType_CheckedChanged);
            this.rbSubTypeOther.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelSubType
            // 
            this.labelSubType.AutoSize = true;
            this.labelSubType.Dock = DockStyle.Fill;
            this.labelSubType.Location = new Point(3, 160);
            this.labelSubType.Name = "labelSubType";
            this.labelSubType.Size = new Size(104, 29);
            this.labelSubType.TabIndex = 18;
            this.labelSubType.Text = "ODBC Type";
            this.labelSubType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.buttonBrowseDSN, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbDSName, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(346, 133);
            this.tableLayoutPanel2.Margin = new Padding(0, 0, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(331, 27);
            this.tableLayoutPanel2.TabIndex = 17;
            // 
            // buttonBrowseDSN
            // 
            this.buttonBrowseDSN.Location = new Point(298, 2);
            this.buttonBrowseDSN.Margin = new Padding(3, 2, 3, 3);
            this.buttonBrowseDSN.Name = "buttonBrowseDSN";
            this.buttonBrowseDSN.Size = new Size(30, 21);
            this.buttonBrowseDSN.TabIndex = 1;
            this.buttonBrowseDSN.Text = "...";
            this.buttonBrowseDSN.UseVisualStyleBackColor = true;
            this.buttonBrowseDSN.Click += new EventHandler(this.buttonBrowseDSN_Click);
            // 
            // tbDSName
            // 
            this.tbDSName.Dock = DockStyle.Fill;
            this.tbDSName.Location = new Point(3, 3);
            this.tbDSName.Name = "tbDSName";
            this.tbDSName.Size = new Size(289, 20);
            this.tbDSName.TabIndex = 0;
            this.tbDSName.KeyDown += new KeyEventHandler(this.control_KeyDown);
            this.tbDSName.TextChanged += new EventHandler(this.tbDataSource_TextChanged);
            // 
            // labelDSName
            // 
            this.labelDSName.AutoSize = true;
            this.labelDSName.Dock = DockStyle.Fill;
            this.labelDSName.Location = new Point(239, 133);
            this.labelDSName.Name = "labelDSName";
            this.labelDSName.Size = new Size(104, 27);
            this.labelDSName.TabIndex = 16;
            this.labelDSName.Text = "Data Source Name";
            this.labelDSName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbDSType
            // 
            this.cbDSType.Dock = DockStyle.Left;
            this.cbDSType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDSType.FormattingEnabled = true;
            this.cbDSType.Location = new Point(113, 136);
            this.cbDSType.Name = "cbDSType";
            this.cbDSType.Size = new Size(120, 21);
            this.cbDSType.TabIndex = 15;
            this.cbDSType.SelectedIndexChanged += new EventHandler(this.cbDSType_SelectedIndexChanged);
            this.cbDSType.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelDSType
            // 
            this.labelDSType.AutoSize = true;
            this.labelDSType.Dock = DockStyle.Fill;
            this.labelDSType.Location = new Point(3, 133);
            this.labelDSType.Name = "labelDSType";
            this.labelDSType.Size = new Size(104, 27);
            this.labelDSType.TabIndex = 14;
            this.labelDSType.Text = "Data Source Type";
            this.labelDSType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbService
            // 
            this.tbService.Dock = DockStyle.Left;
            this.tbService.Location = new Point(349, 109);
            this.tbService.Name = "tbService";
            this.tbService.Size = new Size(130, 20);
            this.tbService.TabIndex = 13;
            this.tbService.KeyDown += new KeyEventHandler(this.control_KeyDown);
            this.tbService.TextChanged += new EventHandler(this.tbDataSource_TextChanged);
            // 
            // labelService
            // 
            this.labelService.AutoSize = true;
            this.labelService.Dock = DockStyle.Fill;
            this.labelService.Location = new Point(239, 106);
            this.labelService.Name = "labelService";
            this.labelService.Size = new Size(104, 27);
            this.labelService.TabIndex = 12;
            this.labelService.Text = "Service";
            this.labelService.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbVersion
            // 
            this.cbVersion.Dock = DockStyle.Fill;
            this.cbVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbVersion.FormattingEnabled = true;
            this.cbVersion.Location = new Point(113, 109);
            this.cbVersion.Name = "cbVersion";
            this.cbVersion.Size = new Size(120, 21);
            this.cbVersion.TabIndex = 11;
            this.cbVersion.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Dock = DockStyle.Fill;
            this.labelVersion.Location = new Point(3, 106);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(104, 27);
            this.labelVersion.TabIndex = 10;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbPassword
            // 
            this.tbPassword.Dock = DockStyle.Left;
            this.tbPassword.Location = new Point(349, 83);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(130, 20);
            this.tbPassword.TabIndex = 9;
            this.tbPassword.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Dock = DockStyle.Fill;
            this.labelPassword.Location = new Point(239, 80);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(104, 26);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbUser
            // 
            this.tbUser.Dock = DockStyle.Left;
            this.tbUser.Location = new Point(113, 83);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new Size(120, 20);
            this.tbUser.TabIndex = 7;
            this.tbUser.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Dock = DockStyle.Fill;
            this.labelUser.Location = new Point(3, 80);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new Size(104, 26);
            this.labelUser.TabIndex = 6;
            this.labelUser.Text = "User";
            this.labelUser.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowType
            // 
            this.flowType.AutoSize = true;
            this.flowType.BackColor = SystemColors.Control;
            this.tlpData.SetColumnSpan(this.flowType, 3);
            this.flowType.Controls.Add(this.rbTypeOracle);
            this.flowType.Controls.Add(this.rbTypeSqlServer);
            this.flowType.Controls.Add(this.rbTypeMySql);
            this.flowType.Controls.Add(this.rbTypeODBC);
            this.flowType.Controls.Add(this.rbTypeFile);
            this.flowType.Dock = DockStyle.Left;
            this.flowType.Location = new Point(113, 54);
            this.flowType.Name = "flowType";
            this.flowType.Size = new Size(378, 23);
            this.flowType.TabIndex = 5;
            // 
            // rbTypeOracle
            // 
            this.rbTypeOracle.AutoSize = true;
            this.rbTypeOracle.Location = new Point(3, 3);
            this.rbTypeOracle.Name = "rbTypeOracle";
            this.rbTypeOracle.Size = new Size(56, 17);
            this.rbTypeOracle.TabIndex = 0;
            this.rbTypeOracle.TabStop = true;
            this.rbTypeOracle.Text = "Oracle";
            this.rbTypeOracle.UseVisualStyleBackColor = true;
            this.rbTypeOracle.CheckedChanged += new EventHandler(this.rbDatabaseType_CheckedChanged);
            this.rbTypeOracle.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // rbTypeSqlServer
            // 
            this.rbTypeSqlServer.AutoSize = true;
            this.rbTypeSqlServer.Location = new Point(65, 3);
            this.rbTypeSqlServer.Name = "rbTypeSqlServer";
            this.rbTypeSqlServer.Size = new Size(80, 17);
            this.rbTypeSqlServer.TabIndex = 1;
            this.rbTypeSqlServer.TabStop = true;
            this.rbTypeSqlServer.Text = "SQL Server";
            this.rbTypeSqlServer.UseVisualStyleBackColor = true;
            this.rbTypeSqlServer.CheckedChanged += new EventHandler(this.rbDatabaseType_CheckedChanged);
            this.rbTypeSqlServer.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // rbTypeMySql
            // 
            this.rbTypeMySql.AutoSize = true;
            this.rbTypeMySql.Location = new Point(151, 3);
            this.rbTypeMySql.Name = "rbTypeMySql";
            this.rbTypeMySql.Size = new Size(60, 17);
            this.rbTypeMySql.TabIndex = 2;
            this.rbTypeMySql.TabStop = true;
            this.rbTypeMySql.Text = "MySQL";
            this.rbTypeMySql.UseVisualStyleBackColor = true;
            this.rbTypeMySql.CheckedChanged += new EventHandler(this.rbDatabaseType_CheckedChanged);
            this.rbTypeMySql.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // rbTypeODBC
            // 
            this.rbTypeODBC.AutoSize = true;
            this.rbTypeODBC.Location = new Point(217, 3);
            this.rbTypeODBC.Name = "rbTypeODBC";
            this.rbTypeODBC.Size = new Size(55, 17);
            this.rbTypeODBC.TabIndex = 3;
            this.rbTypeODBC.TabStop = true;
            this.rbTypeODBC.Text = "ODBC";
            this.rbTypeODBC.UseVisualStyleBackColor = true;
            this.rbTypeODBC.CheckedChanged += new EventHandler(this.rbDatabaseType_CheckedChanged);
            this.rbTypeODBC.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // rbTypeFile
            // 
            this.rbTypeFile.AutoSize = true;
            this.rbTypeFile.Location = new Point(278, 3);
            this.rbTypeFile.Name = "rbTypeFile";
            this.rbTypeFile.Size = new Size(97, 17);
            this.rbTypeFile.TabIndex = 4;
            this.rbTypeFile.TabStop = true;
            this.rbTypeFile.Text = "Raw Data Files";
            this.rbTypeFile.UseVisualStyleBackColor = true;
            this.rbTypeFile.CheckedChanged += new EventHandler(this.rbDatabaseType_CheckedChanged);
            this.rbTypeFile.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = DockStyle.Fill;
            this.labelType.Location = new Point(3, 51);
            this.labelType.Name = "labelType";
            this.labelType.Size = new Size(104, 29);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            this.labelType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tlpData.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cbRelative, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbIndexDirectory, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonBrowse, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Left;
            this.tableLayoutPanel1.Location = new Point(110, 26);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(373, 25);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // cbRelative
            // 
            this.cbRelative.AutoSize = true;
            this.cbRelative.Dock = DockStyle.Fill;
            this.cbRelative.Location = new Point(251, 5);
            this.cbRelative.Margin = new Padding(3, 5, 0, 3);
            this.cbRelative.Name = "cbRelative";
            this.cbRelative.Size = new Size(89, 17);
            this.cbRelative.TabIndex = 1;
            this.cbRelative.Text = "Relative path";
            this.cbRelative.UseVisualStyleBackColor = true;
            this.cbRelative.CheckedChanged += new EventHandler(this.cbRelative_CheckedChanged);
            // 
            // tbIndexDirectory
            // 
            this.tbIndexDirectory.Dock = DockStyle.Left;
            this.tbIndexDirectory.Location = new Point(3, 3);
            this.tbIndexDirectory.Margin = new Padding(3, 3, 3, 0);
            this.tbIndexDirectory.Name = "tbIndexDirectory";
            this.tbIndexDirectory.Size = new Size(242, 20);
            this.tbIndexDirectory.TabIndex = 0;
            this.tbIndexDirectory.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new Point(340, 3);
            this.buttonBrowse.Margin = new Padding(0, 3, 3, 0);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(30, 20);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            // 
            // labelIndexDirectory
            // 
            this.labelIndexDirectory.AutoSize = true;
            this.labelIndexDirectory.Dock = DockStyle.Fill;
            this.labelIndexDirectory.Location = new Point(3, 26);
            this.labelIndexDirectory.Name = "labelIndexDirectory";
            this.labelIndexDirectory.Size = new Size(104, 25);
            this.labelIndexDirectory.TabIndex = 2;
            this.labelIndexDirectory.Text = "Index Directory";
            this.labelIndexDirectory.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbName
            // 
            this.tbName.Dock = DockStyle.Left;
            this.tbName.Location = new Point(113, 3);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new Size(120, 20);
            this.tbName.TabIndex = 1;
            this.tbName.KeyDown += new KeyEventHandler(this.control_KeyDown);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(104, 26);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Node Name";
            this.labelName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAnchor
            // 
            this.labelAnchor.Location = new Point(3, 275);
            this.labelAnchor.Name = "labelAnchor";
            this.labelAnchor.Size = new Size(100, 1);
            this.labelAnchor.TabIndex = 48;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.None;
            this.buttonClose.Location = new Point(599, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // WelnetixPageDatabaseNode
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpData);
            this.Name = "WelnetixPageDatabaseNode";
            this.Size = new Size(685, 300);
            this.tlpData.ResumeLayout(false);
            this.tlpData.PerformLayout();
            this.tlpStatus.ResumeLayout(false);
            this.tlpStatus.PerformLayout();
            ((ISupportInitialize)(this.pbResult)).EndInit();
            this.flowSubType.ResumeLayout(false);
            this.flowSubType.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowType.ResumeLayout(false);
            this.flowType.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TableLayoutPanel tlpData;
        private Label labelName;
        private TextBox tbName;
        private Label labelIndexDirectory;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox cbRelative;
        private TextBox tbIndexDirectory;
        private Button buttonBrowse;
        private Label labelType;
        private FlowLayoutPanel flowType;
        private RadioButton rbTypeOracle;
        private RadioButton rbTypeSqlServer;
        private RadioButton rbTypeMySql;
        private RadioButton rbTypeODBC;
        private RadioButton rbTypeFile;
        private Label labelUser;
        private TextBox tbUser;
        private Label labelPassword;
        private TextBox tbPassword;
        private Label labelVersion;
        private ComboBox cbVersion;
        private Label labelService;
        private TextBox tbService;
        private Label labelDSType;
        /// <summary>
        /// Holds the two entries whose index UpdateDataSourceType and UpdateUI test; index 1 is the
        /// file DSN.
        /// </summary>
        private ComboBox cbDSType;
        private Label labelDSName;
        /// <summary>
        /// Holds tbDSName and the DSN browse button in one cell, so the name box can fill the cell
        /// or dock left.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel2;
        private Button buttonBrowseDSN;
        private TextBox tbDSName;
        private Label labelSubType;
        private FlowLayoutPanel flowSubType;
        private RadioButton rbSubTypeOther;
        private RadioButton rbSubTypeAccess;
        private Label labelIndexMaintenance;
        private ComboBox cbIndexMaintenance;
        private Label labelStorage;
        private Label labelIndexTime;
        private Label labelIndex;
        private TableLayoutPanel tlpStatus;
        private PictureBox pbResult;
        private Label labelStatus;
        private Button buttonTest;
        private WelnetixAnchorButton buttonClose;
        /// <summary>
        /// A one-pixel label in the last row that UpdateUI uses to measure the control's height.
        /// </summary>
        private Label labelAnchor;


        /// <summary>
        /// Exposes the node's settings as named properties for the Bind calls on the base class.
        /// Every getter and setter goes straight to the current node, so writes change the node at
        /// once. SetSource lets one wrapper, with its handlers and bindings, follow a different
        /// node on each later InitializePage.
        /// </summary>
        class Data : WelnetixUserData
        {
            /// <summary>
            /// Replaced by SetSource; all properties read and write whichever node is stored here
            /// at the time of the call.
            /// </summary>
            private LanridorDatabaseNode _lanridorDatabaseNode; 

            public LanridorDatabaseType Type
            {
                get
                {
                    return _lanridorDatabaseNode.DatabaseType;
                }
                set
                {
                    _lanridorDatabaseNode.DatabaseType = value;
                }
            }

            public LanridorDatabaseSubType SubType
            {
                get 
                {
                    return _lanridorDatabaseNode.DatabaseSubType;
                }
                set
                {
                    _lanridorDatabaseNode.DatabaseSubType = value;
                }
            }

            public string IndexDirectory
            {
                get
                {
                    return _lanridorDatabaseNode.IndexDirectory;
                }
                set
                {
                    _lanridorDatabaseNode.IndexDirectory = value;
                }
            }

            public LanridorIndexMaintenanceType IndexMaintenance
            {
                get
                {
                    return _lanridorDatabaseNode.IndexMaintenance;
                }
                set
                {
                    _lanridorDatabaseNode.IndexMaintenance = value;
                }
            }


            public string Version 
            { 
                get
                {
                    return _lanridorDatabaseNode.Version;
                }
                set
                {
                    _lanridorDatabaseNode.Version = value;
                }
            }

            public string User 
            {
                get
                {
                    return _lanridorDatabaseNode.User;
                }
                set
                {
                    _lanridorDatabaseNode.User = value;
                }
            }

            public string Password 
            {
                get
                {
                    return _lanridorDatabaseNode.Password;
                }
                set
                {
                    _lanridorDatabaseNode.Password = value;
                }
            }

            /// <summary>
            /// Holds the prefixed connection text, "DSN=", "FILEDSN=" or "SERVICE=", that
            /// UpdateDataSourceType builds and parses.
            /// </summary>
            public string Physical
            {
                get
                {
                    return _lanridorDatabaseNode.Physical;
                }
                set
                {
                    _lanridorDatabaseNode.Physical = value;
                }
            }


            public Data(LanridorDatabaseNode dbNode)
            {
                SetSource(dbNode);
            }

            /// <summary>
            /// Only swaps the target node and raises no event; the caller is responsible for
            /// refreshing the controls afterwards.
            /// </summary>
            public void SetSource(LanridorDatabaseNode dbNode)
            {
                _lanridorDatabaseNode = dbNode;
            }
        }
    }
}
