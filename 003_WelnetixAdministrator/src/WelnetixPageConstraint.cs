/*
 * Edits one constraint in a pop-up page. InitializePage stores the constraint and environment file
 * and fills the name, type, column grid and reference-table list while _inProgress is set, so the
 * change handlers it triggers do not write back. Show then attaches the page to a grid cell. After
 * that, each user edit is written straight into the constraint and DataChanged is raised.
 * Switching the type away from Foreign removes the reference and keeps it in _referenceConstraint,
 * and switching back restores it. InitializePage must run before Show or any handler, because
 * _panel and _lanridorConstraint are only set there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    internal partial class WelnetixPageConstraint : WelnetixPopUpContent
    {
        /// <summary>
        /// Created in InitializePage. AdjustSize checks it for null, but Show and buttonClose_Click
        /// use it directly.
        /// </summary>
        private WelnetixPopUpPage _panel;
        private WelnetixEnvFile _lanridorEnvironmentFile;

        private LanridorConstraint _lanridorConstraint;

        /// <summary>
        /// True while the page fills its controls in code. The name, type, reference-table and
        /// reference-constraint handlers then skip updating the constraint and raising DataChanged.
        /// </summary>
        private bool _inProgress = false;
        /// <summary>
        /// Null until the type is first switched away from Foreign while a reference exists.
        /// </summary>
        private LanridorConstraint _referenceConstraint;

        public WelnetixPageConstraint()
        {
            DoubleBuffered = true;
            InitializeComponent();

            // In the designer, setup stops after InitializeComponent and none of the runtime
            // wiring below runs.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            dgvColumns.RowTemplate.Height = 23;
            dgvRefColumns.HilitSelection = false;

            // The items are boxed enum values, so cbType.SelectedItem is cast back to
            // LanridorConstraintType and compared against it.
            cbType.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorConstraintType)));

            labelColumns.Content = dgvColumns;
            // Expanding or collapsing the column panel changes the page height, so the pop-up is
            // resized to match.
            labelColumns.ToggleClicked += delegate
            {
                AdjustSize();
            };

            labelColumns.AddLink("Add Column").LinkClicked += linkAddColumn_LinkClicked;
        }

        public void InitializePage(LanridorConstraint constr, WelnetixEnvFile envFile)
        {
            _lanridorEnvironmentFile = envFile;
            _lanridorConstraint = constr;

            _panel = new WelnetixPopUpPage();

            buttonClose.Initialize(this);

            try
            {
                _inProgress = true;
                SuspendLayout();

                // Unique is removed from the type list unless the host has an enterprise license,
                // before the constraint's type is selected below.
                if(!envFile.Host.IsEnterpriseLicense)
                {
                    cbType.Items.Remove(LanridorConstraintType.Unique);       
                }

                cbPrejoin.Visible = !envFile.Host.IsStaterLicense;
                tbName.Text = _lanridorConstraint.Name;
                // Selecting the type raises cbType_SelectedIndexChanged, which only sets control
                // visibility here because _inProgress is true.
                cbType.SelectedItem = _lanridorConstraint.Type;

                DataGridViewComboBoxColumn columnName = dgvColumns.AddComboBoxColumn(
                    "Name", "Column Name", 0, null);

                columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Each column is listed by its ToString text. DisplayColumnRow writes the same
                // text into the cells, and cbColumn_SelectedIndexChanged looks the column up again
                // by that text with FindColumn.
                foreach (LanridorColumn c in _lanridorConstraint.Table.Columns)
                {
                    columnName.Items.Add(c.ToString());
                }

                columnName.DefaultCellStyle.Padding = new Padding(0);

                dgvColumns.AddDeleteColumn(1);

                // The grid can reuse its editing ComboBox, so the handler is removed before it is
                // added. This keeps a single subscription per control.
                dgvColumns.EditingControlShowing += delegate(object s, DataGridViewEditingControlShowingEventArgs a)
                {
                    ComboBox cb = a.Control as ComboBox;

                    if (cb != null)
                    {
                        cb.SelectedIndexChanged -= new EventHandler(cbColumn_SelectedIndexChanged);
                        cb.SelectedIndexChanged += new EventHandler(cbColumn_SelectedIndexChanged);
                    }
                };

                dgvColumns.SuspendLayout();
                dgvColumns.Rows.Clear();

                foreach (LanridorConstraintColumn cnc in _lanridorConstraint.Columns)
                {
                    DisplayColumnRow(cnc);
                }

                dgvColumns.AdjustHeight(0);
                dgvColumns.ResumeLayout();

                dgvRefColumns.SuspendLayout();

                // Offers each other table (compared by name) that has at least one non-foreign
                // constraint. The break adds such a table only once.
                foreach (LanridorTable t in _lanridorConstraint.Table.Database.Tables)
                {
                    if (t.Constraints.Length > 0 && t.Name != _lanridorConstraint.Table.Name)
                    {
                        foreach (LanridorConstraint c in t.Constraints)
                        {
                            if (c.Type != LanridorConstraintType.Foreign)
                            {
                                cbRefTable.Items.Add(t);
                                break;
                            }
                        }
                    }
                }

                // Runs while _inProgress is still true, so the reference-table handler refills the
                // constraint list without replacing PrimaryReference with its first entry.
                DisplayReferenceConstraint();

                dgvRefColumns.ResumeLayout();
            }
            finally
            {
                _inProgress = false;
                ResumeLayout();
            }

        }

        /// <summary>
        /// The close button is sized before the pop-up is shown, and the pop-up is resized to the
        /// page afterwards.
        /// </summary>
        public void Show(DataGridViewCell cell)
        {
            this.buttonClose.AdjustSize();
            _panel.Show(cell, this);
            AdjustSize();
        }

        private void DisplayColumnRow(LanridorConstraintColumn constrCol)
        {
            int i = dgvColumns.Rows.Add(new object[] {
                constrCol.Column.ToString()
            });

            // The Tag links the grid row to its model object. GetLanridorConstraintColumn reads it
            // back by row index.
            dgvColumns.Rows[i].Tag = constrCol;

        }

        private void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        private void DisplayReferenceConstraint()
        {
            cbRefTable.SelectedItem = _lanridorConstraint.PrimaryReference != null ? _lanridorConstraint.PrimaryReference.Table : null;
            // Called directly because SelectedIndexChanged only fires when the index changes. This
            // keeps cbRefConstraint refilled for the selected table even when the selection stays
            // the same, for example null to null.
            cbRefTable_SelectedIndexChanged(this, EventArgs.Empty);

            cbRefConstraint.SelectedItem = _lanridorConstraint.PrimaryReference;
            DisplayConstraintColumns(_lanridorConstraint.PrimaryReference);
            // Prejoin is shown only for Foreign constraints without a starter license, and is
            // checked when a prejoined table exists.
            cbPrejoin.Visible = !_lanridorEnvironmentFile.Host.IsStaterLicense && _lanridorConstraint.Type == LanridorConstraintType.Foreign;
            cbPrejoin.Checked = _lanridorConstraint.PrejoinedTable != null;
        }

        private void DisplayConstraintColumns(LanridorConstraint constr)
        {
            // Cleared first, so a null reference leaves the grid empty and skips the height and
            // size updates.
            dgvRefColumns.Rows.Clear();

            if (constr == null)
            {
                return;
            }

            foreach (LanridorConstraintColumn cc in constr.Columns)
            {
                dgvRefColumns.Rows.Add(cc.Column.Name);
            }

            dgvRefColumns.AdjustHeight(0);
            AdjustSize();
        }


        private void AdjustSize()
        {
            buttonClose.AdjustSize();

            if (_panel != null)
            {
                // Resizes the pop-up to the page's current size. Before InitializePage there is no
                // pop-up to resize.
                _panel.AdjustSize(this.Size);
            }
        }

        private LanridorConstraintColumn GetLanridorConstraintColumn(int rowIndex)
        {
            LanridorConstraintColumn lanridorCol = dgvColumns.Rows[rowIndex].Tag as LanridorConstraintColumn;

            if (lanridorCol == null)
            {
                // Each grid row gets its Tag from DisplayColumnRow, so a row without one is
                // reported as an internal error.
                throw (new Exception("Internal error (null constraint column)"));
            }

            return lanridorCol;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (!_inProgress)
            {
                _lanridorConstraint.Name = tbName.Text;

                OnDataChanged(EventArgs.Empty);
            }
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // Computed before the _inProgress check, so the visibility update below also runs
            // during loading.
            bool isRefConstraint = (LanridorConstraintType)cbType.SelectedItem == LanridorConstraintType.Foreign;

            if (!_inProgress)
            {
                try
                {
                    // A change is validated only when it goes to or from Foreign. On failure the
                    // error is shown and the old type is reselected with _inProgress set, so the
                    // revert skips validation and leaves the model unchanged.
                    if (isRefConstraint || _lanridorConstraint.Type == LanridorConstraintType.Foreign)
                    {
                        _lanridorConstraint.CheckReferences("Unable to change constraint type");
                    }
                }
                catch (Exception ex)
                {
                    WelnetixMessageBox.Error(ex);

                    try
                    {
                        _inProgress = true;

                        cbType.SelectedItem = _lanridorConstraint.Type;
                    }
                    finally
                    {
                        _inProgress = false;
                    }

                    this.ResumeLayout();
                    return;
                }

                _lanridorConstraint.Type = (LanridorConstraintType)cbType.SelectedItem;

                if (isRefConstraint)
                {
                    // Restores the reference that was saved when the type was last switched away
                    // from Foreign. The flag keeps the redisplay from replacing it with the
                    // table's first constraint.
                    _lanridorConstraint.SetReferenceConstraint(_referenceConstraint);

                    try
                    {
                        _inProgress = true;
                        DisplayReferenceConstraint();
                    }
                    finally
                    {
                        _inProgress = false;
                    }
                }
                else if (_lanridorConstraint.PrimaryReference != null)
                {
                    // Example: switching from Foreign to Primary stores the current reference here
                    // and deletes it from the constraint, and switching back to Foreign restores
                    // it in the branch above.
                    _referenceConstraint = _lanridorConstraint.PrimaryReference;

                    _lanridorConstraint.DeleteReferenceConstraint();
                }

                OnDataChanged(EventArgs.Empty);
            }

            // The reference controls are shown only for Foreign constraints.
            labelReference.Visible =
            labelRefTable.Visible =
            cbRefTable.Visible =
            labelRefConstraint.Visible =
            cbRefConstraint.Visible =
            labelRefColumns.Visible =
            dgvRefColumns.Visible = isRefConstraint;

            cbPrejoin.Visible = isRefConstraint && !_lanridorEnvironmentFile.Host.IsStaterLicense;

            this.ResumeLayout();
            AdjustSize();
        }

        private void cbRefTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lists the chosen table's non-foreign constraints. Tables offered by InitializePage
            // have at least one such constraint, so Items[0] exists for them.
            cbRefConstraint.Items.Clear();

            LanridorTable t = cbRefTable.SelectedItem as LanridorTable;

            if (t != null)
            {
                foreach (LanridorConstraint c in t.Constraints)
                {
                    if (c.Type != LanridorConstraintType.Foreign)
                    {
                        cbRefConstraint.Items.Add(c);
                    }
                }

                if (!_inProgress)
                {
                    // When the user picks a table, its first listed constraint becomes the
                    // reference. Setting SelectedIndex also runs
                    // cbRefConstraint_SelectedIndexChanged, which shows that constraint's columns.
                    cbRefConstraint.SelectedIndex = 0;
                    _lanridorConstraint.PrimaryReference = cbRefConstraint.Items[0] as LanridorConstraint;

                    OnDataChanged(EventArgs.Empty);
                }
            }
        }

        private void cbRefConstraint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while loading. A null selection, for example after the list is cleared,
            // changes nothing.
            if (!_inProgress)
            {
                LanridorConstraint cr = cbRefConstraint.SelectedItem as LanridorConstraint;

                if (cr != null)
                {
                    _lanridorConstraint.PrimaryReference = cr;

                    DisplayConstraintColumns(cr);

                    OnDataChanged(EventArgs.Empty);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            _panel.Close();
        }

        private void linkAddColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The model column is created first, and its row shows the text of its Column. The
            // grid height and pop-up size then follow the new row count.
            LanridorConstraintColumn constrCol = _lanridorConstraint.AddColumn();

            SuspendLayout();

            dgvColumns.SuspendLayout();

            DisplayColumnRow(constrCol);

            dgvColumns.AdjustHeight(0);
            dgvColumns.ResumeLayout();

            ResumeLayout();
            AdjustSize();

            OnDataChanged(EventArgs.Empty);
        }

        private void cbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = sender as ComboBox;

                if (cb == null)
                {
                    WelnetixMessageBox.Error("Internal error (null combobox)");
                    return;
                }

                // The editing combo's text is the column's ToString text, so it is used to find
                // the column.
                string s = cb.Text;
                LanridorColumn c = _lanridorConstraint.Table.FindColumn(s);

                if (c == null)
                {
                    WelnetixMessageBox.Error("Internal error (null column)");
                    return;
                }

                // The editing control sits in the current cell, so the current row identifies
                // which constraint column to update.
                int rowIndex = dgvColumns.CurrentRow.Index;

                GetLanridorConstraintColumn(rowIndex).Column = c;

                OnDataChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
            }
        }

        private void dgvColumns_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex < 0) return;

            if (dgvColumns.IsDeleteColumn(e.ColumnIndex))
            {
                try
                {
                    LanridorConstraintColumn oc = GetLanridorConstraintColumn(e.RowIndex);

                    // The model is updated before the row is removed, so if DeleteColumn throws,
                    // the row stays and the error is shown.
                    _lanridorConstraint.DeleteColumn(oc);

                    dgvColumns.SuspendLayout();
                    dgvColumns.Rows.RemoveAt(e.RowIndex);
                    dgvColumns.AdjustHeight(0);
                    dgvColumns.ResumeLayout();

                    AdjustSize();

                    OnDataChanged(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    WelnetixMessageBox.Error(ex);
                }
            }
        }

        private void cbPrejoin_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised after each edit is written to the constraint outside loading.
        /// </summary>
        public event EventHandler DataChanged;

  
    }
}
