/*
 * Editor panel for one table of an environment file. InitializePanel takes the table and its file
 * from a tree node and sets up the five grids. UpdatePanel then fills the property fields and
 * grids from that table, or shows the new-table wizard while the table still has the placeholder
 * name. Most edits in bound fields, grids, popup pages and add or delete actions change the table
 * object directly and then call OnDataChanged, which marks the file modified, adds an asterisk to
 * the tree node text and enables Save. AdjustScrollBar decides, for each grid, whether its tlpData
 * row takes a percentage share or shrinks to fit. Suggest Indexing runs RecommendIndexes on a
 * separate task, which may replace the table object, and then rebuilds the panel on the UI thread.
 */
using Welnetix.Administrator.Properties;
using Welnetix.Library;
using Welnetix.Metadata;
using Welnetix.OmniSearch.Windows;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Welnetix.Administrator {
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class WelnetixPanelTable : WelnetixUserControl {
        #region Methods
        /// <summary>
        /// Must run before InitializePanel. It fills the three enum combo boxes, attaches each
        /// collapsible header to its grid and its header links, and adds the three view buttons.
        /// The table and environment file are not known yet, so nothing here reads them. That is
        /// why the Resize handler checks _lanridorEnvironmentFile before it does any work.
        /// </summary>
        public WelnetixPanelTable(WelnetixController controller) {
            InitializeComponent();

            // In the designer no controller exists, so everything after InitializeComponent is
            // skipped and the design surface can still load the control.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime) {
                // Avoid silly designer errors
                return;
            }

            Controller = controller;

            toolStrip1.Renderer = new OmniSearchToolStripRenderer();
            cbRole.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorTableType)));
            // The index maintenance and caching lists are filled once here, but they are bound per
            // node in UpdatePanel through _nodeData, so their selection follows whichever table is
            // shown.
            cbIndexMaintenance.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorIndexMaintenanceType)));
            cbCaching.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorTableCachingType)));
            // Resize can fire before InitializePanel has run. RefreshScroll reaches
            // AdjustScrollBar, which reads AdvancedMode from the environment file, so nothing
            // happens until a file is set.
            tlpContent.Resize += (s, a) => {
                if (_lanridorEnvironmentFile != null) {
                    RefreshScroll();
                }
            };
            // labelTable collapses tlpTable to begin with. ShowTableWizard later points it at the
            // wizard page while a new table is being designed, and back again afterwards.
            labelTable.Content = tlpTable;

            // Wire up the Hide/Show events
            labelTable.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            // Collapsing or expanding any section changes how much height is free for the other
            // grids, so every header toggle reruns AdjustScrollBar.
            labelNodes.Content = dgvNodes; labelNodes.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            // Links kept in fields are the ones whose Visible or Enabled state changes later,
            // through UpdateAddNodeUI, UpdateLinkUI and the Update*Order methods. The Add Column
            // and Add Constraint links are never touched again, so they are not stored.
            _linkAddNode = labelNodes.AddLink("Add Node"); _linkAddNode.LinkClicked += linkAddNode_LinkClicked;
            labelColumns.Content = dgvColumns; labelColumns.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            labelColumns.AddLink("Add Column").LinkClicked += linkAddColumn_LinkClicked;
            _linkAddIndex = labelColumns.AddLink("Add Indexing"); _linkAddIndex.LinkClicked += linkAddIndexing_LinkClicked;
            // Suggest Indexing runs the engine's recommend helper on a separate task and may
            // replace the whole table object. See linkRecommend_LinkClicked.
            _linkRecommend = labelColumns.AddLink("Suggest Indexing"); _linkRecommend.LinkClicked += linkRecommend_LinkClicked;
            _linkDelIndex = labelColumns.AddLink("Remove Indexing"); _linkDelIndex.LinkClicked += linkRemoveIndexing_LinkClicked;
            labelConstraints.Content = dgvConstraints; labelConstraints.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            labelConstraints.AddLink("Add Constraint").LinkClicked += linkAddConstraint_LinkClicked;
            // For the Reset Order links, Tag records whether the link was last shown.
            // UpdateConstraintOrder, UpdateIndexOrder and UpdateIndexGroupOrder always set Tag and
            // Visible to the same value, and Tag starts as false here.
            _linkResConstraint = labelConstraints.AddLink("Reset Order"); _linkResConstraint.LinkClicked += linkRestoreConstraint_LinkClicked; _linkResConstraint.Tag = false;
            labelIndexes.Content = dgvIndexes; labelIndexes.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            labelIndexes.AddLink("Add Index").LinkClicked += linkAddIndex_LinkClicked;
            _linkResIndex = labelIndexes.AddLink("Reset Order"); _linkResIndex.LinkClicked += linkRestoreIndex_LinkClicked; _linkResIndex.Tag = false;
            labelIndexGroups.Content = dgvIndexGroups; labelIndexGroups.ToggleClicked += (s, a) => { AdjustScrollBar(); };
            _linkAddIndexGroup = labelIndexGroups.AddLink("Add Index Group"); _linkAddIndexGroup.LinkClicked += linkAddIndexGroup_LinkClicked;
            _linkResIndexGroup = labelIndexGroups.AddLink("Reset Order"); _linkResIndexGroup.LinkClicked += linkRestoreIndexGroup_LinkClicked; _linkResIndexGroup.Tag = false;

            // Button indexes 0, 1 and 2 are Design, Maintenance and Activity. PerformToolUpdate
            // switches to index 1, and toggleButtonGroup_ButtonClick treats any index other than 0
            // as leaving the design view.
            toggleButtonGroup.AddButtons(new string[] { "Design", "Maintenance", "Activity" });

        }

        #region Controller Related
        /// <summary>
        /// Called before UpdatePanel, which reads the node, file and table fields set here. It
        /// applies the simple-mode layout, writes the plain table name to the tree node and adds
        /// columns and event handlers to the five grids.
        /// </summary>
        public void InitializePanel(WelnetixTreeNodeTable treeNode) {
            _tableNode = treeNode;
            _lanridorEnvironmentFile = treeNode.LanridorEnvironmentFile;
            _lanridorTable = treeNode.LanridorTable;

            // Layout is held until all the visibility and row-style changes below are made, so
            // tlpData lays out once instead of after each change.
            this.SuspendLayout();

            // No extra UI initialization required at this time
            toggleButtonGroup.SelectedIndex = 0;

            // Toggle UI
            basadToggle.Initialize(Controller, _lanridorEnvironmentFile);

            // Outside advanced mode the Nodes and Index Groups sections are hidden. Their tlpData
            // rows, 2 and 10, switch from Percent to AutoSize so the empty rows take no share of
            // the height.
            if (!_lanridorEnvironmentFile.AdvancedMode) {
                labelNodes.Visible = dgvNodes.Visible = labelNodeSeparator.Visible =
                    labelIndexGroups.Visible = dgvIndexGroups.Visible = labelIndexSeparator.Visible =
                    tsbAddNode.Visible = tsbAddIndexGroup.Visible = false;
                tlpData.RowStyles[2].SizeType = tlpData.RowStyles[10].SizeType = SizeType.AutoSize;
            }

            // Passing false writes the plain table name to the tree node and disables Save, since
            // nothing has been edited yet.
            UpdateText(false);

            // The order in which columns are added fixes the cell indexes used later:
            // DisplayNodeRow writes dgvNodes cells 0 to 4, and DisplayIndexRow writes dgvIndexes
            // cells 0 to 3, by position.
            InitializeNodeGrid();
            InitializeColumnGrid();
            InitializeConstraintGrid();
            InitializeIndexGrid();
            InitializeIndexGroupGrid();
            this.ResumeLayout();
        }
        /// <summary>
        /// Refreshes every control from _lanridorTable. A table still named NEW_TABLE gets the
        /// wizard and nothing else is bound. The rest runs with _inProgress set, so the DataChanged
        /// handlers ignore the writes that binding makes. The finally block clears the flag and
        /// resumes layout even if a step throws.
        /// </summary>
        public void UpdatePanel() {
            // NEW_TABLE marks a table that has been created but not finished through the wizard.
            // OnNewTableCompleted calls UpdatePanel again after it closes both wizards.
            if (_lanridorTable.Name == LanridorTable.NEW_TABLE) {
                ShowTableWizard(true);
                return;
            }

            try {
                this.SuspendLayout();
                // Set before any binding, so the _data and _nodeData change handlers do not mark
                // the file modified just because the panel was redisplayed.
                _inProgress = true;
                // The basic/advanced toggle is synced to the file on every refresh, because the
                // mode can change while the panel stays alive.
                basadToggle.AdvancedMode = this._lanridorEnvironmentFile.AdvancedMode;

                // Update the interface link flags
                UpdateLinkUI();

                // True only when the Data object is created here, on the first call. Later calls
                // point the same object at the current table and rebind it.
                bool realEvents = false;

                // Update the table properties
                if (_data == null) {
                    // The DataChanged handler is attached only here, when _data is first created.
                    // Later tables reuse the same object through SetSource, so handlers never
                    // stack. realEvents is passed to Bind and is true only on this first pass.
                    _data = new Data(_lanridorTable);
                    realEvents = true;
                    _data.DataChanged += (s, a) => {
                        if (!_inProgress) { OnDataChanged(); }
                    };
                } else {
                    _data.SetSource(_lanridorTable);
                }

                // Override the UI for New (not committed) tables
                if (_lanridorTable.Name == LanridorTable.NEW_TABLE) {
                    UpdateText(true);
                }

                // Name, Role and As are properties of the nested Data class. It maps them onto the
                // table, upper-casing the name and reformatting the SQL.
                _data.Bind(tbName, "Name", realEvents);
                _data.Bind(cbRole, "Role", realEvents);
                _data.Bind(rtbAs, "As", realEvents);
                // The domain type and the row count go into read-only text boxes and are written
                // directly rather than bound. The "N0" format adds group separators, so 1234567
                // shows as 1,234,567 under an en-US culture.
                tbLanridorType.Text = _lanridorTable.WelnetixTableType.ToString();
                tbRows.Text = _lanridorTable.Cardinality.ToString("N0");

                // Nodes[0] is read without a check, so any table that reaches this point must have
                // at least one node. A first node with Node set means named nodes, which are
                // listed in the grid. A null Node means one unnamed node, whose properties are
                // edited in the fields of the table section.
                LanridorTableNode node = _lanridorTable.Nodes[0];

                if (node.Node != null) {
                    // Show the node grid when there is more than one named node
                    ShowSingleNode(false);
                    DisplayNodeGrid();
                } else {
                    // Update the node properties
                    realEvents = _nodeData == null;
                    // realEvents is reused for _nodeData's own first-creation test. Its handler is
                    // attached once, when _nodeData is first built, whether or not _data was new
                    // on this call.
                    if (realEvents) {
                        _nodeData = new WelnetixPageTableNode.Data(node);
                        _nodeData.DataChanged += (s, a) => {
                            if (!_inProgress) { OnDataChanged(); }
                        };
                    } else {
                        _nodeData.SetSource(node);
                    }

                    // These five node properties are bound only in the single-node case. With
                    // named nodes they are edited per row through the node grid and its popup page
                    // instead.
                    _nodeData.Bind(tbPhysical, "Physical", realEvents);
                    _nodeData.Bind(cbIndexMaintenance, "IndexMaintenance", realEvents);
                    _nodeData.Bind(cbCaching, "Caching", realEvents);
                    _nodeData.Bind(tbAutoFilter, "AutoFilter", realEvents);
                    _nodeData.Bind(tbOptions, "Options", realEvents);

                    // Turn on the relative path checkbox if needed
                    if (!String.IsNullOrWhiteSpace(tbPhysical.Text)) {
                        // Physical may hold several comma-separated paths, and only the first one
                        // decides the checkbox. If Checked actually changes,
                        // cbRelative_CheckedChanged runs and rewrites every path in tbPhysical
                        // with FormatFilename.
                        string[] paths = tbPhysical.Text.Split(',');

                        cbRelative.Checked = WelnetixStaticClass.IsRelativePath(paths[0]);
                    }

                    // Statistics
                    if (node.DateBuilt != DateTime.MinValue) {
                        // A DateBuilt of DateTime.MinValue means no build date is known.
                        // labelIndexTime then keeps whatever text it already has, which the
                        // designer sets to "Unknown".
                        labelIndexTime.Text = WelnetixStaticClass.FormatDate(node.DateBuilt, false, true);
                    }
                    var sb = new StringBuilder();
                    sb.Append("Storage:     ");
                    // A size of zero is shown as Unknown rather than as zero bytes. For example,
                    // data size 0 and index size 2048 give "Storage:" followed by "Unknown (data)"
                    // and then the formatted 2048 followed by "(index)".
                    if (node.Filesize == 0UL) {
                        sb.Append("Unknown (data)     ");
                    } else {
                        sb.Append(String.Format("{0} (data)     ", WelnetixStaticClass.FormatBytes(node.Filesize, false)));
                    }
                    if (node.IndexFilesize == 0UL) {
                        sb.Append("Unknown (index)");
                    } else {
                        sb.Append(String.Format("{0} (index)", WelnetixStaticClass.FormatBytes(node.IndexFilesize, false)));
                    }
                    labelStorage.Text = sb.ToString();

                    // This is a single node, ready for editing
                    ShowSingleNode(true);

                    // Reset the node table
                    this.dgvNodes.SuspendLayout();
                    // Node rows left over from a previous table with named nodes are cleared, so
                    // the hidden grid holds no stale node objects.
                    this.dgvNodes.Rows.Clear();
                    this.dgvNodes.ResumeLayout();
                }
                // Called directly so that the SQL statement and index maintenance visibility match
                // this table's role even when binding did not raise the event. cbRole must have a
                // selection by now, because the handler unboxes SelectedItem.
                cbRole_SelectedIndexChanged(this, EventArgs.Empty);

                // Display the other grids
                DisplayColumnGrid();
                // Constraints, indexes and index groups are rebuilt from the current table on
                // every refresh, because _lanridorTable may have been replaced, for example by
                // RecommendIndexes.
                DisplayConstraintGrid();
                DisplayIndexGrid();
                DisplayIndexGroupGrid();

                // The panel always opens in the Design view and writes that back to the file's
                // ViewMode. toggleButtonGroup_ButtonClick then sees no change until the user picks
                // another button.
                toggleButtonGroup.SelectedIndex = 0;
                _lanridorEnvironmentFile.ViewMode = toggleButtonGroup.SelectedIndex;
            } finally {
                this.ResumeLayout();
                _inProgress = false;
            }
        }
        /// <summary>
        /// Each grid's height is fitted first, because AdjustScrollBar compares displayed rows with
        /// total rows. Focus then goes to the name box, or to the wizard's name field when the
        /// wizard has taken the table section's place.
        /// </summary>
        public void RefreshScroll() {
            dgvNodes.AdjustHeight(0);
            dgvColumns.AdjustHeight(0);
            dgvConstraints.AdjustHeight(0);
            dgvIndexes.AdjustHeight(0);
            dgvIndexGroups.AdjustHeight(0);

            AdjustScrollBar();

            // Set focus to the table name first
            if (tbName.Visible) {
                tbName.Focus();
                tbName.Select(0, tbName.Text.Length);
            } else {
                if (_wizTable != null) { _wizTable.SetNameFocus(); }
            }
        }
        /// <summary>
        /// Commits any cell still being edited in each grid, so their validating and change
        /// handlers run before the caller saves or moves to another node.
        /// </summary>
        public void EndEdit() {
            // Commit any cell changes in the grid views
            dgvNodes.EndEdit();
            dgvColumns.EndEdit();
            dgvConstraints.EndEdit();
            dgvIndexes.EndEdit();
            dgvIndexGroups.EndEdit();
        }
        /// <summary>
        /// Switches to the Maintenance view (index 1) if it is not already shown, calling the click
        /// handler directly so ViewMode and the explorer selection follow. It then runs the task
        /// only if the explorer's selected node is an environment node.
        /// </summary>
        public void PerformToolUpdate(string task) {
            if (toggleButtonGroup.SelectedIndex != 1) {
                toggleButtonGroup.SelectedIndex = 1;
                toggleButtonGroup_ButtonClick(toggleButtonGroup, EventArgs.Empty);
            }
            var environmentNode = Controller.Explorer.SelectedNode as WelnetixTreeNodeEnvironment;
            if (environmentNode != null) {
                environmentNode.ExecuteUpdate(task);
            }
        }
        #endregion

        #region User Interface
        /// <summary>
        /// Shows the table name on the tree node, with a trailing asterisk while modified; for
        /// example ORDERS becomes ORDERS*. The cached _tableName skips rewriting the node text when
        /// it is unchanged, which matters because this runs after every edit. Save is enabled only
        /// while modified.
        /// </summary>
        private void UpdateText(bool modified) {
            string text = modified ? (_lanridorTable.Name + "*") : _lanridorTable.Name;
            if (_tableName != text) {
                _tableName = _tableNode.Text = text;
            }

            tsbSave.Enabled = modified;
        }
        /// <summary>
        /// Swaps the table property section and the new-table wizard in the same tlpData cell. With
        /// visible true, everything except the wizard area is hidden. With false, the sections come
        /// back according to the file's grid content and advanced mode.
        /// </summary>
        private void ShowTableWizard(bool visible) {

            labelColumns.Visible = labelConstraints.Visible = labelConstraintSeparator.Visible =
                labelIndexes.Visible = labelColumnSeparator.Visible = labelTableSeparator.Visible = tlpTable.Visible = !visible;

            if (visible) {
                // Row 0 of tlpTool holds the tool strip. A height of 0 hides it while the wizard
                // runs, and 32 restores the height set in the designer.
                tlpTool.RowStyles[0].Height = 0;
                labelToolSeparator.Visible = false;
                labelNodes.Visible = labelNodeSeparator.Visible = dgvNodes.Visible = labelIndexSeparator.Visible =
                    labelIndexGroups.Visible = dgvIndexGroups.Visible = false;
            } else {
                tlpTool.RowStyles[0].Height = 32;
                labelToolSeparator.Visible = true;
                // A grid environment shows the Nodes header even in simple mode. Advanced mode
                // also brings back the index separator and the Index Groups section.
                if (_lanridorEnvironmentFile.Content.IsGrid) {
                    labelNodes.Visible = labelNodeSeparator.Visible = true;
                }
                if (_lanridorEnvironmentFile.AdvancedMode) {
                    labelNodes.Visible = labelNodeSeparator.Visible = labelIndexSeparator.Visible =
                        labelIndexGroups.Visible = dgvIndexGroups.Visible = true;
                }
            }
            tlpData.SuspendLayout();
            // Both wizard pages are built on the first call and kept for every later swap. At that
            // point every tlpData row becomes AutoSize except row 4, the Columns row, which stays
            // Percent so the column wizard can take the spare height.
            if (_wizTable == null) {
                _wizColumns = new WelnetixPageWizardColumns();
                _wizColumns.ActiveChanged += (s, a) => {
                    ShowColumnWizard(_wizColumns.Active, false);
                };
                // The column wizard delegates index suggestion to this panel, so it shares
                // RecommendIndexes and CancelRecommend with the Suggest Indexing link.
                _wizColumns.RecommendIndexes += (s, a) => { RecommendIndexes(); };
                _wizColumns.CancelRecommend += (s, a) => { CancelRecommend(); };

                // Cancelling from either wizard page deletes the uncommitted table. Only the
                // column wizard reports completion.
                _wizColumns.NewTableCancelled += OnNewTableCancelled;
                _wizColumns.NewTableCompleted += OnNewTableCompleted;

                _wizTable = new WelnetixPageWizardTable();
                _wizTable.Margin = new Padding(0);
                _wizTable.WizardColumns = _wizColumns;
                _wizTable.NewTableCancelled += OnNewTableCancelled;
                // InitializePage must come before EditTable, because the page needs the
                // environment file before it loads the table, which is opened as a new table.
                _wizTable.InitializePage(_lanridorEnvironmentFile);
                _wizTable.EditTable(_lanridorTable, true);
                foreach (RowStyle rs in tlpData.RowStyles) {
                    rs.SizeType = SizeType.AutoSize;
                }
                tlpData.RowStyles[4].SizeType = SizeType.Percent;
            }

            // primary is the control that should leave the cell and secondary the one that should
            // take it. For example, visible true moves the wizard into tlpTable's cell, column 1
            // of row 0.
            Control primary = null;
            Control secondary = null;
            if (visible) {
                primary = tlpTable; secondary = _wizTable;
            } else {
                primary = _wizTable; secondary = tlpTable;
            }
            // The Contains check makes a repeated call with the same argument do nothing. The cell
            // position is read before Remove so the replacement lands in the same cell.
            if (!tlpData.Controls.Contains(secondary)) {
                var pos = tlpData.GetCellPosition(primary);
                tlpData.Controls.Remove(primary);
                tlpData.Controls.Add(secondary, pos.Column, pos.Row);
            }

            // The header's collapse toggle now acts on whichever control is in the cell.
            labelTable.Content = secondary;

            tlpData.ResumeLayout();
        }
        /// <summary>
        /// Does the same swap for the Columns row: wizVisible puts the column wizard in the grid's
        /// cell, otherwise the grid goes back. The header and the table separator show if either
        /// one is wanted. Header links show only with colVisible, and the table wizard's buttons
        /// hide while the column wizard is active.
        /// </summary>
        private void ShowColumnWizard(bool wizVisible, bool colVisible) {

            Control primary = null;
            Control secondary = null;

            tlpData.SuspendLayout();

            labelColumns.Visible = labelTableSeparator.Visible = (wizVisible || colVisible);
            labelColumns.ShowLinks(colVisible);
            _wizTable.DisplayButtons(!wizVisible);

            if (wizVisible) {
                primary = dgvColumns; secondary = _wizColumns;
            } else {
                primary = _wizColumns; secondary = dgvColumns;
            }

            if (!tlpData.Controls.Contains(secondary)) {
                var pos = tlpData.GetCellPosition(primary);
                tlpData.Controls.Remove(primary);
                tlpData.Controls.Add(secondary, pos.Column, pos.Row);
            }

            labelColumns.Content = secondary;
            secondary.Visible = (wizVisible || colVisible);

            tlpData.ResumeLayout();
        }
        /// <summary>
        /// Order matters here. Both wizards are swapped out first so UpdatePanel fills tlpTable and
        /// dgvColumns. RefreshScroll then sizes the rows, and OnDataChanged marks the new table as
        /// unsaved.
        /// </summary>
        private void OnNewTableCompleted(object sender, EventArgs e) {
            ShowTableWizard(false);
            ShowColumnWizard(false, true);
            UpdatePanel();
            RefreshScroll();

            OnDataChanged();
        }
        /// <summary>
        /// Removes the table through the controller, passing this table's own tree node, whereas
        /// tsbDelete_Click passes the environment node.
        /// </summary>
        private void OnNewTableCancelled(object sender, EventArgs e) {
            Controller.DeleteTable(_tableNode, _lanridorTable);
        }
        /// <summary>
        /// In simple mode a single node hides role, domain type, caching, index maintenance and
        /// auto filter. Otherwise the node grid shows exactly when singleNode is false, and the
        /// per-node fields follow singleNode. Physical and Options always follow singleNode. The
        /// browse controls also need a local host, because they open a local file dialog.
        /// </summary>
        private void ShowSingleNode(bool singleNode) {
            if (singleNode && !_lanridorEnvironmentFile.AdvancedMode) {
                labelRole.Visible = cbRole.Visible = labelLanridorType.Visible = tbLanridorType.Visible =
                    labelCaching.Visible = cbCaching.Visible = labelIndexMaintenance.Visible =
                        cbIndexMaintenance.Visible = labelAutoFilter.Visible = tbAutoFilter.Visible = false;
            } else {
                // Row 2 of tlpData is the Nodes row. It shrinks to fit when the single node is
                // edited in the table section and shares the height when the grid lists several
                // nodes.
                labelNodes.Visible = dgvNodes.Visible = labelNodeSeparator.Visible = tsbAddNode.Visible = !singleNode;

                // Since the UI changes heights a lot, I set the size mode to AutoSize
                tlpData.RowStyles[2].SizeType = singleNode ? SizeType.AutoSize : SizeType.Percent;

                // Single node properties
                labelIndexMaintenance.Visible = cbIndexMaintenance.Visible =
                    labelCaching.Visible = cbCaching.Visible =
                    labelAutoFilter.Visible = tbAutoFilter.Visible = tlpStatistics.Visible = singleNode;
            }

            labelOptions.Visible = tbOptions.Visible = labelPhysical.Visible = tbPhysical.Visible = singleNode;
            cbRelative.Visible = buttonBrowse.Visible = singleNode && _lanridorEnvironmentFile.Host.IsLocal;
        }
        #endregion

        #region Grid Initialize
        /// <summary>
        /// Cells are 0 name, 1 physical, 2 partition, 3 rows and 4 date modified, followed by the
        /// edit and delete image columns. The two editable text columns are kept in fields so
        /// dgvNodes_CellValidating can match them by Index.
        /// </summary>
        private void InitializeNodeGrid() {
            this.dgvNodes.SuspendLayout();
            dgvNodes.AddColumn("Name", "Node Name", 200, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            _nodePhysical = dgvNodes.AddColumn("ColumnPhysical", "Physical", 0, DataGridViewContentAlignment.NotSet);
            _nodePhysical.FillWeight = 30;
            _nodePartition = dgvNodes.AddColumn("ColumnPartitionBy", "Partition By", 0, DataGridViewContentAlignment.NotSet);
            _nodePartition.FillWeight = 70;
            dgvNodes.AddNumericColumn("Rows", "Rows", 100, DataGridViewContentAlignment.MiddleRight, false).ReadOnly = true;
            dgvNodes.AddColumn("ColumnDateModified", "Date Modified", 140, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            _nodeEdit = dgvNodes.AddImageColumn("Edit", "", Resources.edit);
            _nodeDelete = dgvNodes.AddImageColumn("Delete", "", Resources.delete);

            this.dgvNodes.ResumeLayout();
        }
        /// <summary>
        /// Subscribes to the column grid's events before Initialize, so each kind of column edit
        /// marks the table modified. A rename also refreshes the grids that show the name, and a
        /// deleted column changes row counts, so it reruns AdjustScrollBar.
        /// </summary>
        private void InitializeColumnGrid() {
            dgvColumns.NameChanged += (s, a) => {
                // Get the row and column objects
                LanridorColumn column = dgvColumns.GetLanridorColumn(a.RowIndex);
                if (column == null) { return; }

                // This should be the new name
                string name = dgvColumns[1, a.RowIndex].Value as string;

                // If the name changed, refresh the dependent grids
                if (name != column.Name) {
                    // Cell 1 holds the edited name. It is copied into the column object before the
                    // dependent grids are redrawn, so they read the new name from the model.
                    column.Name = name;
                    DisplayConstraintGrid();
                    if (column.Indexes != null) {
                        // The index grid lists only indexes that are not plain column indexes, so
                        // it is redrawn only when the column takes part in others. That is the
                        // case when it has no own Index, more than one entry, or a first entry
                        // that differs from Index. Indexes holding only the column's own Index
                        // skips the redraw.
                        if (column.Index == null || column.Indexes.Length > 1 || column.Index != column.Indexes[0]) {
                            DisplayIndexGrid();
                        }
                    }
                }

                // The dependencies are updated, now show the whole UI as affected
                OnDataChanged();
            };
            dgvColumns.DatatypeChanged += (s, a) => { OnDataChanged(); };
            dgvColumns.IndexTypeChanged += (s, a) => { OnDataChanged(); };
            dgvColumns.IndexOptionsChanged += (s, a) => { OnDataChanged(); };
            dgvColumns.UsageChanged += (s, a) => { OnDataChanged(); };
            dgvColumns.ColumnDeleted += (s, a) => {
                OnDataChanged();
                AdjustScrollBar();
            };
            // The grid needs the environment file before DisplayColumnGrid fills it in
            // UpdatePanel.
            dgvColumns.Initialize(_lanridorEnvironmentFile, null);
        }
        private void InitializeConstraintGrid() {
            // Constraint edits and deletions are reported back to this panel. A deletion also
            // frees height, so it reruns AdjustScrollBar.
            dgvConstraints.DataChanged += (s, a) => { OnDataChanged(); };
            dgvConstraints.ConstraintDeleted += (s, a) => {
                OnDataChanged();
                AdjustScrollBar();
            };
            dgvConstraints.Initialize(_lanridorEnvironmentFile);
        }
        /// <summary>
        /// Cells are 0 name, 1 type combo, 2 column names and 3 index options, then the edit,
        /// delete and order columns. DisplayIndexRow and dgvIndexes_CurrentCellDirtyStateChanged
        /// rely on this order.
        /// </summary>
        private void InitializeIndexGrid() {
            this.dgvIndexes.SuspendLayout();
            dgvIndexes.AddColumn("Name", "Index Name", 200, DataGridViewContentAlignment.NotSet);
            DataGridViewComboBoxColumn typeColumn = dgvIndexes.AddComboBoxColumn("Type", "Type", 100, WelnetixEnum.LanridorIndexTypes);
            // DataGridView reuses one editing ComboBox across cells, so the handler is removed
            // before it is added. Otherwise each edit would attach it once more.
            dgvIndexes.EditingControlShowing += (s, a) => {
                var control = a.Control as ComboBox;
                if (control != null) {
                    control.SelectedIndexChanged -= dgvIndexes_SelectedIndexChanged;
                    control.SelectedIndexChanged += dgvIndexes_SelectedIndexChanged;
                }
            };
            // Without an enterprise license the two phonetic types are not offered, and Unchecked
            // and SwitchColumn are never offered. Removal matches the wrapper that
            // WelnetixEnum.Get returns against the items in the list.
            if (!_lanridorEnvironmentFile.Host.IsEnterpriseLicense) {
                typeColumn.Items.Remove(WelnetixEnum.Get(LanridorIndexType.Phonetic3));
                typeColumn.Items.Remove(WelnetixEnum.Get(LanridorIndexType.Phonetic4));
            }
            typeColumn.Items.Remove(WelnetixEnum.Get(LanridorIndexType.Unchecked));
            typeColumn.Items.Remove(WelnetixEnum.Get(LanridorIndexType.SwitchColumn));

            dgvIndexes.AddColumn("Column", "Column Names", 300, DataGridViewContentAlignment.NotSet).ReadOnly = true;
            // A custom column whose cells hold WelnetixIndexOptions objects. It fills the
            // remaining width of the grid.
            var fillColumn = new WelnetixIndexOptions.GridColumn();
            fillColumn.Name = "IndexOptions";
            fillColumn.HeaderText = "Index Options";
            fillColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvIndexes.Columns.Add(fillColumn);
            _indexEdit = dgvIndexes.AddImageColumn("Edit", "", Resources.edit);
            _indexDelete = dgvIndexes.AddImageColumn("Delete", "", Resources.delete);

            dgvIndexes.AddOrderColumn();

            // Start editing on the first click
            dgvIndexes.EditMode = DataGridViewEditMode.EditOnEnter;

            this.dgvIndexes.ResumeLayout();
        }
        /// <summary>
        /// Cells are 0 group name and 1 index names, followed by the edit, delete and order
        /// columns.
        /// </summary>
        private void InitializeIndexGroupGrid() {
            this.dgvIndexGroups.SuspendLayout();
            dgvIndexGroups.AddColumn("Name", "Group Name", 200, DataGridViewContentAlignment.NotSet);
            dgvIndexGroups.AddColumn("IndexNames", "Index Names", 0, DataGridViewContentAlignment.NotSet);
            _groupEdit = dgvIndexGroups.AddImageColumn("Edit", "", Resources.edit);
            _groupDelete = dgvIndexGroups.AddImageColumn("Delete", "", Resources.delete);

            dgvIndexGroups.AddOrderColumn();

            this.dgvIndexGroups.ResumeLayout();
        }
        #endregion

        #region Grid Display
        /// <summary>
        /// Rebuilds the rows from _lanridorTable.Nodes, with each row tagged with its node. It then
        /// refreshes the header and the Add Node controls, which depend on how many nodes the table
        /// has.
        /// </summary>
        private void DisplayNodeGrid() {
            this.dgvNodes.SuspendLayout();

            // Add all nodes to the grid
            dgvNodes.Rows.Clear();
            foreach (LanridorTableNode tblNode in _lanridorTable.Nodes) {
                AddNodeRow(tblNode);
            }
            dgvNodes.AdjustDeleteColumn();

            this.dgvNodes.ResumeLayout();

            // Update the grid
            labelNodes.RefreshContent();

            UpdateAddNodeUI();
        }
        private DataGridViewRow AddNodeRow(LanridorTableNode tblNode) {
            // Rows.Add() returns the new row's index, which is used to fetch the row. The Tag set
            // next is how the click and validating handlers find the node object again.
            DataGridViewRow row = dgvNodes.Rows[dgvNodes.Rows.Add()];

            // Set the node property
            row.Tag = tblNode;

            DisplayNodeRow(row, tblNode);

            return row;
        }
        /// <summary>
        /// An unnamed node shows an empty name, and a modified date of DateTime.MinValue shows as
        /// blank.
        /// </summary>
        private void DisplayNodeRow(DataGridViewRow row, LanridorTableNode tblNode) {
            // Display all visible columns
            row.Cells[0].Value = tblNode.Node == null ? null : tblNode.Node.Name;
            row.Cells[1].Value = tblNode.Physical;
            row.Cells[2].Value = tblNode.PartitionBy;
            row.Cells[3].Value = tblNode.Cardinality;
            row.Cells[4].Value = (tblNode.DateModified == DateTime.MinValue) ? "" : tblNode.DateModified.ToString();
        }
        private void DisplayColumnGrid() {
            dgvColumns.DisplayRows(_lanridorTable, 0);

            // Update the column labels
            labelColumns.RefreshContent();
        }
        private void DisplayConstraintGrid() {
            dgvConstraints.DisplayRows(_lanridorTable);

            // Update the column labels
            labelConstraints.RefreshContent();
        }
        /// <summary>
        /// Only indexes with IsColumnIndex false are listed, in their order in Indexes. Row i is
        /// therefore the i-th such index, and UpdateIndexOrder depends on that.
        /// </summary>
        private void DisplayIndexGrid() {
            dgvIndexes.SuspendLayout();

            // Add all column indexes to the grid
            dgvIndexes.Rows.Clear();
            foreach (LanridorIndex lanridorIndex in _lanridorTable.Indexes) {
                if (!lanridorIndex.IsColumnIndex) {
                    AddIndexRow(lanridorIndex);
                }
            }

            dgvIndexes.ResumeLayout();

            // Update the grid
            labelIndexes.RefreshContent();
        }
        /// <summary>
        /// Tags the row with its index object, so GetLanridorIndex and UpdateIndexRow can find it.
        /// </summary>
        private DataGridViewRow AddIndexRow(LanridorIndex lanridorIndex) {
            DataGridViewRow row = dgvIndexes.Rows[dgvIndexes.Rows.Add()];

            // Set the index property
            row.Tag = lanridorIndex;

            DisplayIndexRow(row, lanridorIndex, false);

            return row;
        }
        /// <summary>
        /// Cell 3 holds a WelnetixIndexOptions object. The first display creates one using the
        /// current advanced mode, and later displays point the existing object at the index so the
        /// cell keeps the same object. refresh repaints the grid at once for changes made while an
        /// editor or popup is open.
        /// </summary>
        private void DisplayIndexRow(DataGridViewRow row, LanridorIndex lanridorIndex, bool refresh) {
            // Display all visible columns 
            row.Cells[0].Value = lanridorIndex.Name;
            row.Cells[1].Value = lanridorIndex.Type.ToString();
            row.Cells[2].Value = lanridorIndex.ColumnNames;

            // Reset that large UI object so that the labels change
            var options = row.Cells[3].Value as WelnetixIndexOptions;
            if (options == null) { row.Cells[3].Value = new WelnetixIndexOptions(lanridorIndex, _lanridorEnvironmentFile.AdvancedMode); }
            else { options.LanridorIndex = lanridorIndex; }

            // When the editor is showing, some times it is necessary to refresh
            // the cell content right away
            if (refresh) {
                dgvIndexes.Refresh();
            }
        }
        /// <summary>
        /// Index groups are cleared and re-added from the table on every call, so any row order
        /// from a user drag is replaced by the table's order.
        /// </summary>
        private void DisplayIndexGroupGrid() {
            dgvIndexGroups.SuspendLayout();

            // Add all index groups to the grid
            dgvIndexGroups.Rows.Clear();
            foreach (LanridorIndexGroup idxGroup in _lanridorTable.IndexGroups) {
                AddIndexGroupRow(idxGroup);
            }

            dgvIndexGroups.ResumeLayout();

            // Update the grid
            labelIndexGroups.RefreshContent();

            // The Add Index Group controls follow the index count after every rebuild.
            UpdateAddIndexGroupUI();
        }
        private DataGridViewRow AddIndexGroupRow(LanridorIndexGroup idxGroup) {
            DataGridViewRow row = dgvIndexGroups.Rows[dgvIndexGroups.Rows.Add()];

            // Set the index group property
            row.Tag = idxGroup;

            DisplayIndexGroupRow(row, idxGroup);

            return row;
        }
        private void DisplayIndexGroupRow(DataGridViewRow row, LanridorIndexGroup idxGroup) {
            // Display all visible columns 
            row.Cells[0].Value = idxGroup.Name;
            row.Cells[1].Value = idxGroup.IndexNames;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Throws when the row's Tag is not an LanridorTableNode, so it never returns null.
        /// </summary>
        private LanridorTableNode GetLanridorTableNode(DataGridViewRow row) {
            var tblNode = row.Tag as LanridorTableNode;
            if (tblNode == null) { throw new Exception("Internal error (null tblnode)"); }

            return tblNode;
        }
        /// <summary>
        /// Works the same way as GetLanridorTableNode, for index rows: a Tag that is not an index
        /// throws rather than returning null.
        /// </summary>
        private LanridorIndex GetLanridorIndex(DataGridViewRow row) {
            var lanridorIndex = row.Tag as LanridorIndex;
            if (lanridorIndex == null) { throw new Exception("Internal error (null index)"); }

            return lanridorIndex;
        }
        /// <summary>
        /// The same contract for index group rows.
        /// </summary>
        private LanridorIndexGroup GetLanridorIndexGroup(DataGridViewRow row) {
            var idxGroup = row.Tag as LanridorIndexGroup;
            if (idxGroup == null) { throw new Exception("Internal error (null index group)"); }

            return idxGroup;
        }
        /// <summary>
        /// adjust reruns AdjustDeleteColumn after the removal. The callers in this panel pass
        /// false.
        /// </summary>
        private void DeleteGridRow(WelnetixDataGridView dgv, DataGridViewRow row, bool adjust) {
            dgv.SuspendLayout();
            dgv.Rows.RemoveAt(row.Index);
            if (adjust) { dgv.AdjustDeleteColumn(); }
            dgv.ResumeLayout();
        }
        /// <summary>
        /// After an index group changes, each member index is redrawn wherever it appears: its
        /// column's row in the column grid when it has a column, and its own row in the index grid
        /// when it has one.
        /// </summary>
        private void UpdateIndexOptions(LanridorIndexGroup idxGroup) {
            foreach (LanridorIndexGroupIndex grpIdx in idxGroup.Indexes) {
                if (grpIdx.Index.Column != null) {
                    // Display the Index Options column
                    dgvColumns.UpdateColumnRow(grpIdx.Index.Column);
                }

                // Display the Index Options column
                UpdateIndexRow(grpIdx.Index);
            }
        }
        /// <summary>
        /// If ChangeIndexType throws, the message is shown and the row is not redrawn, so it keeps
        /// its previous display.
        /// </summary>
        private void UpdateIndexType(DataGridViewRow row, LanridorIndex lanridorIndex, LanridorIndexType indexType) {
            try {
                // Update the object index type
                lanridorIndex.ChangeIndexType(indexType);

                // Update the UI
                DisplayIndexRow(row, lanridorIndex, true);

            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        /// <summary>
        /// Finds the row by index Name and stops at the first match. Column indexes have no row in
        /// this grid, so nothing is redrawn for them.
        /// </summary>
        private void UpdateIndexRow(LanridorIndex lanridorIndex) {
            // Locate the grid row
            foreach (DataGridViewRow row in dgvIndexes.Rows) {
                if (GetLanridorIndex(row).Name == lanridorIndex.Name) {
                    DisplayIndexRow(row, lanridorIndex, true);
                    break;
                }
            }
        }
        /// <summary>
        /// Add Node is hidden and disabled once the table has as many nodes as its database, for
        /// example 3 of 3.
        /// </summary>
        private void UpdateAddNodeUI() {
            // Update the add node controls
            _linkAddNode.Visible = tsbAddNode.Enabled = !(_lanridorTable.Nodes.Length == _lanridorTable.Database.Nodes.Length);
        }
        /// <summary>
        /// Both controls are off when the table has no indexes.
        /// </summary>
        private void UpdateAddIndexGroupUI() {
            // Update the add index group controls
            _linkAddIndexGroup.Visible = tsbAddIndexGroup.Enabled = _lanridorTable.Indexes.Length != 0;
        }
        /// <summary>
        /// Enables Remove Indexing if any column has a simple index, and Add Indexing if any column
        /// lacks one. The loop stops once both are on, and with no columns both stay disabled.
        /// </summary>
        private void UpdateLinkUI() {
            _linkAddIndex.Enabled = _linkDelIndex.Enabled = false;

            // Update the link UI
            foreach (LanridorColumn c in _lanridorTable.Columns) {
                if (c.hasSimpleIndex) {
                    _linkDelIndex.Enabled = true;
                } else {
                    _linkAddIndex.Enabled = true;
                }

                // On to the next link check
                if (_linkAddIndex.Enabled && _linkDelIndex.Enabled) {
                    break;
                }
            }
        }
        /// <summary>
        /// The common end point for edits: it marks the environment file modified, then adds the
        /// asterisk and enables Save. Callers change the model before calling it.
        /// </summary>
        private void OnDataChanged() {
            _lanridorEnvironmentFile.SetModifiedFlag(true);
            UpdateText(true);
        }
        private void AdjustScrollBar() {
            AdjustScrollBar(null);
        }
        /// <summary>
        /// Sets each visible grid's tlpData row to Percent, where it shares the spare height and
        /// scrolls, or to AutoSize, where it fits all its rows. All visible grids start at Percent.
        /// Then, in the order columns, constraints, indexes, nodes and index groups, a grid that
        /// already shows all its rows becomes AutoSize, and earlier Percent grids are checked
        /// again. While the table wizard is present, sizing is left to the wizard.
        /// </summary>
        private void AdjustScrollBar(DataGridView currentGrid) {
            // The scrollbar appears when the grids are set to Percent, and not AutoSize
            int[] rowMap = { 4, 6, 8, 2, 10 };
            var grids = new DataGridView[] { dgvColumns, dgvConstraints, dgvIndexes, dgvNodes, dgvIndexGroups };
            int visibleGrids = _lanridorEnvironmentFile.AdvancedMode ? 5 : 3;

            // The gird collapse rules only apply to the data grid headers
            // since it is the added burden, to maintain a scrollbar and a 
            // large grid contaning 300+ columns in the table design
            if (tlpData.Controls.Contains(_wizTable)) {
                _wizTable.RefreshScroll();
                return;
            }

            // Each table element before required space
            for (int i = 0; i < visibleGrids; i++) {
                tlpData.RowStyles[rowMap[i]].SizeType = SizeType.Percent;
            }

            // Shrink a grid when there is room for the other grids
            for (int i = 0; i < visibleGrids; i++) {
               // For example, a column grid showing 12 of 40 rows stays Percent. A constraint grid
               // showing 2 of 2 becomes AutoSize, and then the column grid is checked again.
               if (grids[i].DisplayedRowCount(false) == grids[i].Rows.Count) {
                    // Shrink the current grid since we have room
                    tlpData.RowStyles[rowMap[i]].SizeType = SizeType.AutoSize;

                    // Reexpand the grids that were collapsed preceeding this grid
                    for (int j = 0; j < i; j++) {
                        if (tlpData.RowStyles[rowMap[j]].SizeType == SizeType.Percent &&
                            grids[j].DisplayedRowCount(false) == grids[j].Rows.Count) {
                            // Reexpand that grid since we have some free room now
                            tlpData.RowStyles[rowMap[j]].SizeType = SizeType.AutoSize;
                        }

                    }
                }
            }

            // If there is data hidden on the currently displayed grid, show that data
            if (currentGrid != null && currentGrid.DisplayedRowCount(false) != currentGrid.Rows.Count) {
                // Scrolls so the last rows are in view. For example, 20 rows with 8 displayed puts
                // row 12 at the top. The clamp keeps the index from going below zero.
                int lastIndex = currentGrid.Rows.Count - currentGrid.DisplayedRowCount(false);
                if (lastIndex < 0) { lastIndex = 0; }
                currentGrid.FirstDisplayedScrollingRowIndex = lastIndex;
            }
        }
        /// <summary>
        /// Copies the grid's row order back into Columns, position by position, then recomputes the
        /// column offsets, which depend on that order. It expects one grid row for each column.
        /// </summary>
        private void UpdateColumnOrder(bool visible) {
            // Update all positions
            for (int i = 0; i < _lanridorTable.Columns.Length; i++) {
                _lanridorTable.Columns[i] = dgvColumns.GetLanridorColumn(i);
            }

            // Update the column offsets
            _lanridorTable.UpdateColumnOffsets();
        }
        /// <summary>
        /// Constraint rows map one to one onto Constraints, so the tag of row i becomes entry i.
        /// </summary>
        private void UpdateConstraintOrder(bool visible) {
            for (int i = 0; i < _lanridorTable.Constraints.Length; i++) {
                _lanridorTable.Constraints[i] = (LanridorConstraint)dgvConstraints.Rows[i].Tag;
            }

            _linkResConstraint.Visible = visible;
            _linkResConstraint.Tag = visible;
        }
        /// <summary>
        /// The grid skips column indexes, so its rows fill only the slots that are not column
        /// indexes, in order. For example, Indexes [c1, X, c2, Y] with grid rows Y then X becomes
        /// [c1, Y, c2, X].
        /// </summary>
        private void UpdateIndexOrder(bool visible) {
            int index = 0;
            for (int i = 0; i < _lanridorTable.Indexes.Length; i++) {
                if (!_lanridorTable.Indexes[i].IsColumnIndex) {
                    _lanridorTable.Indexes[i] = (LanridorIndex)dgvIndexes.Rows[index++].Tag;
                }
            }

            _linkResIndex.Visible = visible;
            _linkResIndex.Tag = visible;
        }
        /// <summary>
        /// Index group rows map one to one onto IndexGroups, like constraints.
        /// </summary>
        private void UpdateIndexGroupOrder(bool visible) {
            for (int i = 0; i < _lanridorTable.IndexGroups.Length; i++) {
                _lanridorTable.IndexGroups[i] = (LanridorIndexGroup)dgvIndexGroups.Rows[i].Tag;
            }


            _linkResIndexGroup.Visible = visible;
            _linkResIndexGroup.Tag = visible;
        }
        /// <summary>
        /// Can run while RecommendIndexes is working on its task. It cancels the query if a
        /// connection is open, and it sets _cancelled, which RecommendIndexes checks after the
        /// query returns.
        /// </summary>
        private void CancelRecommend() {
            if (_odbc != null) {
                _odbc.Cancel(0);
            }
            _cancelled = true;
        }
        /// <summary>
        /// Executes the $helper with indexed recommend command, creates a 
        /// new table representation, then replaces the current table object
        /// with the new one.
        /// </summary>
        /// <exception cref="Exception"/>
        /// <exception cref="LanridorCommandException"/>
        private void RecommendIndexes() {
            // Saves the current setup to a temporary file, runs the engine's recommend helper
            // against it, and parses the result into a separate in-memory environment. The table
            // with the same database and table name then replaces _lanridorTable in its database's
            // Tables array. If no match is found, the table is left unchanged. This runs on a
            // worker thread from linkRecommend_LinkClicked, and CancelRecommend may run at the
            // same time.
            string tempFilename = null;
            try {
                _cancelled = false;
                // Single quotes in both names are doubled inside the quoted table list. For
                // example, database SALES with table O'NEIL gives 'SALES.O''NEIL'.
                string command = String.Format("$helper with recommend,recommend_sample=10000,recommend_ignore_existing,recommend_tablelist='{0}.{1}'",
                                    EscapeQuotes(_lanridorTable.Database.Name), EscapeQuotes(_lanridorTable.Name));

                // Execute the recommend command and populate an in memory lanridor environment
                // from that result (better source for new table/indexes)
                tempFilename = _lanridorEnvironmentFile.SaveToTempFile();
                using (WelnetixOdbc odbc = _lanridorEnvironmentFile.GetWelnetixOdbc(tempFilename)) {
                    // _odbc is published so CancelRecommend can reach the running connection. The
                    // finally block clears it.
                    _odbc = odbc;
                    var environment = new LanridorEnvironment();
                    environment.Initialize(odbc.ExecuteQuery(command).ReadToEnd());
                    // Cancellation is noticed only after the query returns. Throwing here skips
                    // the replacement and leaves the table as it was, and the task in
                    // linkRecommend_LinkClicked reports the error.
                    if (_cancelled) { throw new Exception("Cancelled"); }

                    // Locate the updated table object by matching the names
                    LanridorTable newTable = null;
                    // Only the database with the same name is searched. The first table whose name
                    // matches ends both loops.
                    foreach (LanridorDatabase db in environment.Databases) {
                        if (db.Name != _lanridorTable.Database.Name) { continue; }
                        foreach (LanridorTable table in db.Tables) {
                            if (table.Name == _lanridorTable.Name) { newTable = table; break; }
                        }

                        // Success
                        if (newTable != null) { break; }
                    }

                    // Replace the old table object with the new one
                    if (newTable != null) {
                        // The new table is linked to the existing database object, then put into
                        // the exact slot of the old one, found by reference, so other tables keep
                        // their positions. _lanridorTable is updated too, so the UpdatePanel that
                        // follows shows the new table.
                        newTable.Database = _lanridorTable.Database;
                        for (int i = 0; i < _lanridorTable.Database.Tables.Length; i++) {
                            if (_lanridorTable.Database.Tables[i] == _lanridorTable) {
                                // Replace the old table object, save the new one
                                _lanridorTable.Database.Tables[i] = newTable;
                                _lanridorTable = newTable;
                                break;
                            }
                        }
                    }
                }
            } finally {
                // Runs whether the query succeeded, failed or was cancelled. The temporary
                // environment is dropped only if SaveToTempFile returned a name.
                _odbc = null;

                // Cleanup the temp file if possible
                WelnetixStaticClass.Execute(this, () => {
                    if (tempFilename != null) {
                        _lanridorEnvironmentFile.Host.DropEnvironment(tempFilename);
                    }
                });
            }
        }
        /// <summary>
        /// Doubles single quotes, so A'B becomes A''B. A null value stays null, and String.Format
        /// writes it as empty text.
        /// </summary>
        private static string EscapeQuotes(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Events
        /// <summary>
        /// The role items must be boxed LanridorTableType values, and one must be selected, because
        /// unboxing null throws. Only Summary tables show the SQL statement. In advanced mode
        /// outside a grid, Summary tables also hide index maintenance.
        /// </summary>
        private void cbRole_SelectedIndexChanged(object sender, EventArgs e) {
            var type = (LanridorTableType)cbRole.SelectedItem;
            bool isSummary = type == LanridorTableType.Summary;
            labelAs.Visible = rtbAs.Visible = isSummary;
            // In a grid environment, or outside advanced mode, index maintenance visibility is
            // left to ShowSingleNode.
            if (_lanridorEnvironmentFile.AdvancedMode && !_lanridorTable.Database.Environment.IsGrid) {
                labelIndexMaintenance.Visible = cbIndexMaintenance.Visible = !isSummary;
            }
        }

        /// <summary>
        /// Any edit started in the node grid marks the table modified.
        /// </summary>
        private void dgvNodes_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            OnDataChanged();
        }

        /// <summary>
        /// Physical and Partition By edits are written into the node while the cell is validated,
        /// before the grid commits the value. FormattedValue is cast with as, so a value that is
        /// not a string is stored as null.
        /// </summary>
        private void dgvNodes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.ColumnIndex == _nodePhysical.Index) {
                var tblNode = GetLanridorTableNode(dgvNodes.Rows[e.RowIndex]);
                if (tblNode == null) {
                    e.Cancel = true;
                } else {
                    tblNode.Physical = e.FormattedValue as string;
                }
            } else if (e.ColumnIndex == _nodePartition.Index) {
                var tblNode = GetLanridorTableNode(dgvNodes.Rows[e.RowIndex]);
                if (tblNode == null) {
                    e.Cancel = true;
                } else {
                    tblNode.PartitionBy = e.FormattedValue as string;
                }
            }
        }

        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored. The edit image opens a popup page
        /// anchored at the row's first cell, and each change it reports redraws the row and marks
        /// the table modified.
        /// </summary>
        private void dgvNodes_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) { return; }

            try {
                var row = dgvNodes.Rows[e.RowIndex];
                if (e.ColumnIndex == _nodeEdit.Index) {
                    var tblNode = GetLanridorTableNode(row);
                    if (tblNode != null) {
                        // Edit node
                        var page = new WelnetixPageTableNode();
                        page.DataChanged += (s, a) => {
                            DisplayNodeRow(row, tblNode);
                            OnDataChanged();
                        };
                        page.InitializePage(tblNode);
                        page.Show(row.Cells[0]);
                    }
                }
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// Any edit started in the column grid marks the table modified. Renames and other column
        /// changes are also reported through the grid's own events.
        /// </summary>
        private void dgvColumns_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            OnDataChanged();
        }

        /// <summary>
        /// When the dirty state of a name cell (column 0) changes, the name is upper-cased and
        /// copied into the index object at once, with a null cell treated as empty. Any dirty
        /// change, whether to the name or not, marks the table modified.
        /// </summary>
        private void dgvIndexes_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (dgvIndexes.CurrentCell.ColumnIndex == 0) {  // Uppercase the name of the index
                string value = string.Empty;
                if (dgvIndexes.CurrentCell.Value != null) {
                    value = (string)dgvIndexes.CurrentCell.Value;
                }
                value = value.ToUpper();
                dgvIndexes.CurrentCell.Value = value;
                var lanridorIndex = GetLanridorIndex(dgvIndexes.CurrentRow);
                if (lanridorIndex != null) { lanridorIndex.Name = value; }
            }
            OnDataChanged();
        }

        /// <summary>
        /// Runs from the editing combo rather than the grid, so a new type is applied as soon as it
        /// is picked, before the cell commits.
        /// </summary>
        private void dgvIndexes_SelectedIndexChanged(object sender, EventArgs e) {
            var cb = sender as ComboBox;
            if (cb == null) { WelnetixMessageBox.Error("Internal error (null combobox)"); return; }

            // Make sure this is a refrence
            var lanridorIndex = GetLanridorIndex(dgvIndexes.CurrentRow);
            if (lanridorIndex != null) {
                // The editing combo's items are WelnetixEnum wrappers whose Value is the
                // LanridorIndexType.
                UpdateIndexType(dgvIndexes.CurrentRow, lanridorIndex, (LanridorIndexType)((WelnetixEnum)cb.SelectedItem).Value);
            }
        }

        /// <summary>
        /// Edit opens WelnetixPageIndex over the row. Delete asks for confirmation, removes the
        /// index from the table and then removes the row, then refreshes the height, the Add Index
        /// Group controls, the indexing links and the row sizing. If DeleteIndex throws, the row is
        /// not removed.
        /// </summary>
        private void dgvIndexes_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) { return; }

            try {
                var row = dgvIndexes.Rows[e.RowIndex];
                if (e.ColumnIndex == _indexEdit.Index) {
                    var lanridorIndex = GetLanridorIndex(row);
                    // Edit Index
                    var page = new WelnetixPageIndex();
                    page.DataChanged += (s, a) => {
                        DisplayIndexRow(row, lanridorIndex, true);
                        OnDataChanged();
                    };
                    page.InitializePage(_lanridorEnvironmentFile, lanridorIndex);
                    page.Show(row.Cells[0]);
                } else if (e.ColumnIndex == _indexDelete.Index) {
                    var lanridorIndex = GetLanridorIndex(row);
                    if (WelnetixMessageBox.ConfirmDelete(lanridorIndex.Name)) {
                        try {
                            _lanridorTable.DeleteIndex(lanridorIndex);
                            OnDataChanged();
                            DeleteGridRow(dgvIndexes, row, false);
                            dgvIndexes.AdjustHeight(0);
                            UpdateAddIndexGroupUI();
                            UpdateLinkUI();
                            AdjustScrollBar();
                        } catch (Exception ex) {
                            WelnetixMessageBox.Error(ex);
                        }
                    }
                }
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// Editing a group can change its member indexes, so the whole index grid is rebuilt, not
        /// just the group's row. After a delete, the group object is still read so its former
        /// member indexes are redrawn by UpdateIndexOptions.
        /// </summary>
        private void dgvIndexGroups_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) { return; }

            try {
                var row = dgvIndexGroups.Rows[e.RowIndex];
                if (e.ColumnIndex == _groupEdit.Index) {
                    var idxGroup = GetLanridorIndexGroup(row);
                    if (idxGroup != null) {
                        // Edit index group
                        var page = new WelnetixPageIndexGroup();
                        page.DataChanged += (s, a) => {
                            try {
                                UpdateIndexOptions(idxGroup);

                                // Update the Index Group Node Row
                                DisplayIndexGroupRow(row, idxGroup);

                                // Update the Index Node Rows
                                DisplayIndexGrid();

                                OnDataChanged();
                                AdjustScrollBar();
                            } catch (Exception ex) {
                                WelnetixMessageBox.Error(ex);
                            }
                        };
                        page.InitializePage(idxGroup);
                        page.Show(row.Cells[0]);
                    }
                } else if (e.ColumnIndex == _groupDelete.Index) {
                    var idxGroup = GetLanridorIndexGroup(row);
                    if (WelnetixMessageBox.ConfirmDelete(idxGroup.Name)) {
                        try {
                            _lanridorTable.DeleteIndexGroup(idxGroup);
                            OnDataChanged();
                            DeleteGridRow(dgvIndexGroups, row, false);
                            // No need to delete the orphaned indexes display
                            // because the class structure holds the Index object
                            // in the Index group as a strong reference
                            UpdateIndexOptions(idxGroup);
                            AdjustScrollBar();
                        } catch (Exception ex) {
                            WelnetixMessageBox.Error(ex);
                        }
                    }
                }
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// Deletes through the environment node. Only if the controller reports success is the file
        /// marked modified and the environment node selected in the explorer.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e) {
            var parent = _tableNode.EnvironmentNode;
            if (parent == null) { return; }

            if (Controller.DeleteTable(parent, _lanridorTable)) {
                _lanridorEnvironmentFile.SetModifiedFlag(true);
                Controller.Explorer.SelectedNode = parent;
            }
        }
        /// <summary>
        /// The new table goes into the same database, under this node's parent. A null result from
        /// AddTable leaves the file unmodified.
        /// </summary>
        private void tsbAddTable_Click(object sender, EventArgs e) {
            var parent = _tableNode.Parent as WelnetixTreeNode;
            if (parent == null) { return; }

            if (Controller.AddTable(parent, _lanridorTable.Database) != null) {
                _lanridorEnvironmentFile.SetModifiedFlag(true);
            }
        }
        /// <summary>
        /// The node is added to the model before its grid row, so a failure in AddNode skips every
        /// change to the UI. AdjustScrollBar(dgvNodes) then scrolls the new last row into view if
        /// the grid cannot show all its rows.
        /// </summary>
        private void tsbAddNode_Click(object sender, EventArgs e) {
            try {
                LanridorTableNode lanridorNode = _lanridorTable.AddNode();

                OnDataChanged();

                dgvNodes.SuspendLayout();
                AddNodeRow(lanridorNode);
                dgvNodes.AdjustHeight(0);
                dgvNodes.ResumeLayout();

                UpdateAddNodeUI();

                AdjustScrollBar(dgvNodes);
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        /// <summary>
        /// OnDataChanged runs before AddColumn here, so the file is marked modified even if adding
        /// the column throws.
        /// </summary>
        private void tsbAddColumn_Click(object sender, EventArgs e) {
            try {
                OnDataChanged();
                dgvColumns.AddColumn(_lanridorTable.AddColumn());
                dgvColumns.AdjustHeight(0);

                AdjustScrollBar(dgvColumns);
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        private void tsbAddConstraint_Click(object sender, EventArgs e) {
            try {
                OnDataChanged();
                dgvConstraints.AddConstraint(_lanridorTable.AddConstraint());
                dgvConstraints.AdjustHeight(0);

                AdjustScrollBar(dgvConstraints);
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        /// <summary>
        /// The new index gets a row of its own rather than a rebuild of the grid. The Add Index
        /// Group controls turn on because the table now has at least one index.
        /// </summary>
        private void tsbAddIndex_Click(object sender, EventArgs e) {
            try {
                // The new index starts with the zero value of LanridorIndexType.
                LanridorIndex lanridorIndex = _lanridorTable.AddIndex(default(LanridorIndexType));

                OnDataChanged();

                dgvIndexes.SuspendLayout();
                AddIndexRow(lanridorIndex);
                dgvIndexes.AdjustHeight(0);
                dgvIndexes.ResumeLayout();

                UpdateAddIndexGroupUI();
                UpdateLinkUI();

                AdjustScrollBar(dgvIndexes);
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        private void tsbAddIndexGroup_Click(object sender, EventArgs e) {
            try {
                WelnetixMessageBox.Info("Under construction");
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }

        /// <summary>
        /// The header links reuse the tool strip handlers, which ignore their sender and event
        /// arguments.
        /// </summary>
        private void linkAddNode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            tsbAddNode_Click(sender, e);
        }
        private void linkAddColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            tsbAddColumn_Click(sender, e);
        }
        private void linkAddConstraint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            tsbAddConstraint_Click(sender, e);
        }
        private void linkAddIndex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            tsbAddIndex_Click(sender, e);
        }
        private void linkAddIndexGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            tsbAddIndexGroup_Click(sender, e);
        }
        /// <summary>
        /// Adds column indexes to the table and redraws the column grid, where they appear. The
        /// index grid is not rebuilt because it does not list column indexes. The links are set
        /// directly: Add Indexing off and Remove Indexing on.
        /// </summary>
        private void linkAddIndexing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                _lanridorTable.AddColumnIndexes();
                DisplayColumnGrid();

                _linkAddIndex.Enabled = false;
                _linkDelIndex.Enabled = true;
                OnDataChanged();
            } catch (Exception ex) {
                WelnetixMessageBox.Error(ex);
            }
        }
        /// <summary>
        /// After confirmation, removes every index and rebuilds the three grids that can show
        /// indexes. tlpData is made visible after the attempt whether it succeeded or not.
        /// </summary>
        private void linkRemoveIndexing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (WelnetixMessageBox.Confirm("Confirm Remove", "Do you want to remove all indexes?")) {
                try {
                    _lanridorTable.DeleteAllIndexes();
                    DisplayColumnGrid();
                    DisplayIndexGrid();
                    DisplayIndexGroupGrid();

                    _linkAddIndex.Enabled = true;
                    _linkDelIndex.Enabled = false;
                    OnDataChanged();
                    AdjustScrollBar();
                } catch (Exception ex) {
                    WelnetixMessageBox.Error(ex);
                }
                this.tlpData.Visible = true;
            }
        }

        /// <summary>
        /// Puts the column grid back in its reset order and copies that order, with the offsets,
        /// into the table.
        /// </summary>
        private void linkRestoreColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            dgvColumns.ResetOrder();

            // Update the column offsets
            UpdateColumnOrder(false);
        }
        /// <summary>
        /// ResetOrder restores the grid's order, the table copies it, and the Reset Order link is
        /// hidden.
        /// </summary>
        private void linkRestoreConstraint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            dgvConstraints.ResetOrder();

            // Update the constraint order
            UpdateConstraintOrder(false);
        }
        private void linkRestoreIndex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            dgvIndexes.ResetOrder();

            UpdateIndexOrder(false);
        }
        private void linkRestoreIndexGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            dgvIndexGroups.ResetOrder();

            UpdateIndexGroupOrder(false);
        }

        /// <summary>
        /// The warning is confirmed on the UI thread, and RecommendIndexes then runs on a separate
        /// task. Errors are shown through ExecInUIThread. UpdatePanel and OnDataChanged are queued
        /// to the UI thread in every case, so the panel is rebuilt and marked modified even after a
        /// failure or cancellation.
        /// </summary>
        private void linkRecommend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (!WelnetixMessageBox.Confirm("Suggest Indexing", "Warning: This procedure will remove any existing indexes.\nDo you want to continue?")) {
                return;
            }

            Task.Factory.StartNew(() => {
                try { RecommendIndexes(); } catch (Exception ex) {
                    WelnetixStaticClass.ExecInUIThread(this, () => WelnetixMessageBox.Error(ex));
                }
                WelnetixStaticClass.ExecInUIThread(this, () => {
                    UpdatePanel();
                    OnDataChanged();
                });
            });
        }
        /// <summary>
        /// Row drags are written back to the table's arrays and mark the table modified. Passing
        /// true shows the matching Reset Order link.
        /// </summary>
        private void dgvColumns_RowMoved(object sender, EventArgs e) {
            UpdateColumnOrder(true);
            OnDataChanged();
        }
        private void dgvConstraints_RowMoved(object sender, EventArgs e) {
            UpdateConstraintOrder(true);
            OnDataChanged();
        }
        private void dgvIndexes_RowMoved(object sender, EventArgs e) {
            UpdateIndexOrder(true);
            OnDataChanged();
        }
        private void dgvIndexGroups_RowMoved(object sender, EventArgs e) {
            UpdateIndexGroupOrder(true);
            OnDataChanged();
        }

        /// <summary>
        /// Generates the table's create statement from the model, using the environment name, and
        /// shows it in a modal dialog that is disposed when it closes.
        /// </summary>
        private void tsbSQL_Click(object sender, EventArgs e) {
            using (var dialog = new WelnetixDialogSql()) {
                dialog.Initialize(_lanridorTable.CreateDDL(_lanridorEnvironmentFile.Name), _lanridorEnvironmentFile.FileName);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens in the directory of the first existing path, resolved through FormatFilename with
        /// false, and fills in the file name only when there is a single path. The chosen files are
        /// written back comma-separated, each formatted as cbRelative asks.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e) {
            using (var dlg = new System.Windows.Forms.OpenFileDialog()) {
                dlg.Title = "Browse Data File";
                dlg.CheckFileExists = true;
                dlg.Multiselect = true;
                dlg.Filter = "All Files (*.*)|*.*";
                dlg.AddExtension = false;
                dlg.DefaultExt = null;
                dlg.ShowHelp = true;

                if (!String.IsNullOrWhiteSpace(tbPhysical.Text)) {
                    string[] paths = tbPhysical.Text.Split(',');
                    var fi = new System.IO.FileInfo(_lanridorEnvironmentFile.FormatFilename(paths[0], false));

                    dlg.InitialDirectory = fi.DirectoryName;
                    if (paths.Length == 1) {  // Only pre-populate filename if single node
                        dlg.FileName = fi.Name;
                        dlg.ValidateNames = true;
                    }
                }

                if (dlg.ShowDialog() == DialogResult.OK) {
                    var sb = new StringBuilder();
                    foreach (var fileName in dlg.FileNames) {
                        sb.Append(_lanridorEnvironmentFile.FormatFilename(fileName, cbRelative.Checked));
                        sb.Append(',');
                    }
                    // Drops the trailing comma. OK needs at least one selected file, so the
                    // builder is never empty at this point.
                    --sb.Length;
                    tbPhysical.Text = sb.ToString();
                }
            }
        }

        /// <summary>
        /// Reformats every path in tbPhysical to the newly checked form. This also runs when
        /// UpdatePanel sets Checked. For example, "a,b" becomes the two formatted paths rejoined
        /// with a comma.
        /// </summary>
        private void cbRelative_CheckedChanged(object sender, EventArgs e) {
            if (!String.IsNullOrWhiteSpace(tbPhysical.Text)) {
                string[] paths = tbPhysical.Text.Split(',');
                var sb = new StringBuilder();
                foreach (var path in paths) {
                    sb.Append(_lanridorEnvironmentFile.FormatFilename(path, cbRelative.Checked));
                    sb.Append(',');
                }
                // Split always returns at least one element, so there is always a trailing comma
                // to drop.
                --sb.Length;
                tbPhysical.Text = sb.ToString();
            }
        }

        private void tsbSave_Click(object sender, EventArgs e) {
            Controller.SaveFile(false);
        }
        private void tsbClose_Click(object sender, EventArgs e) {
            Controller.CloseFile();
        }

        /// <summary>
        /// Acts only when the view actually changes. It records the mode and this table on the
        /// file, and for Maintenance or Activity it selects the environment node in the explorer.
        /// Design leaves the selection on this table.
        /// </summary>
        private void toggleButtonGroup_ButtonClick(object sender, EventArgs e) {
            if (_lanridorEnvironmentFile.ViewMode != toggleButtonGroup.SelectedIndex) {
                _lanridorEnvironmentFile.ViewMode = toggleButtonGroup.SelectedIndex;
                _lanridorEnvironmentFile.UpdateTable = _lanridorTable;
                if (toggleButtonGroup.SelectedIndex != 0) {
                    var parent = _tableNode.EnvironmentNode;
                    if (parent != null) {
                        Controller.Explorer.SelectedNode = parent;
                    }
                }
            }
        }

        /// <summary>
        /// Upper-cases the name when focus leaves the box. The text is reassigned only when it
        /// differs, so an unchanged name causes no further change.
        /// </summary>
        private void tbName_Validated(object sender, EventArgs e) {
            string name = tbName.Text.ToUpper();
            if (name != tbName.Text) { tbName.Text = name; }
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Set once in the constructor and used for file, table and explorer actions.
        /// </summary>
        private WelnetixController Controller { get; set; }
        #endregion

        private WelnetixTreeNodeTable _tableNode;
        private WelnetixEnvFile _lanridorEnvironmentFile;
        /// <summary>
        /// The column objects whose Index identifies the Physical and Partition By cells in
        /// dgvNodes_CellValidating.
        /// </summary>
        private DataGridViewTextBoxColumn _nodePhysical;
        private DataGridViewTextBoxColumn _nodePartition;
        /// <summary>
        /// True while UpdatePanel binds controls. The DataChanged handlers check it to ignore
        /// writes made by the panel itself.
        /// </summary>
        private bool _inProgress;
        /// <summary>
        /// The last text written to the tree node, which UpdateText uses to skip writes that would
        /// not change it.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// Set only while RecommendIndexes has its connection open. CancelRecommend reads it from
        /// the UI thread.
        /// </summary>
        private WelnetixOdbc _odbc;
        /// <summary>
        /// Cleared at the start of RecommendIndexes and set by CancelRecommend. It is checked once,
        /// after the query returns.
        /// </summary>
        private bool _cancelled;
        #region Nested Types
        /// <summary>
        /// Binding adapter for the table-level fields. It presents the table through the properties
        /// Name, Role and As, and SetSource points it at another table without attaching new
        /// handlers.
        /// </summary>
        private class Data : WelnetixUserData {
            private LanridorTable _lanridorTable;

            #region Properties
            public string Name {
                // The NEW_TABLE placeholder shows as an empty name. Writing null stores an empty
                // string, and any other value is upper-cased, so orders becomes ORDERS.
                get { return (_lanridorTable.Name == LanridorTable.NEW_TABLE) ? string.Empty : _lanridorTable.Name; }
                set { _lanridorTable.Name = (value == null) ? string.Empty : value.ToUpper(); }
            }
            public LanridorTableType Role {
                get { return _lanridorTable.Type; }
                set { _lanridorTable.Type = value; }
            }
            public string As {
                // The SQL is shown formatted and stored with the "UNFORMATTED" option passed to
                // FormatSql.
                get { return LanridorDL.FormatSql(_lanridorTable.As); }
                set { _lanridorTable.As = LanridorDL.FormatSql(value, "UNFORMATTED"); }
            }
            #endregion

            #region Methods
            public Data(LanridorTable tbl) {
                _lanridorTable = tbl;
            }
            /// <summary>
            /// Only the target table changes. UpdatePanel calls Bind again afterwards so the
            /// controls show the new values.
            /// </summary>
            public void SetSource(LanridorTable tbl) {
                _lanridorTable = tbl;
            }
            #endregion
        }
        #endregion
    }
}
