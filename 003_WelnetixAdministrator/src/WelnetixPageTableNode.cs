/*
 * Edits one table node in a pop-up through the nested Data wrapper, which maps each bound control
 * to a property that reads and writes the node directly. The page keeps one Data instance. The
 * first InitializePage creates it and hooks its DataChanged to the page's OnDataChanged, and later
 * calls only repoint it with SetSource and rebind. The node name is shown read-only and never
 * written back.
 */
using System;
using System.ComponentModel;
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
    internal class WelnetixPageTableNode : WelnetixPopUpEditor
    {
        /// <summary>
        /// Created by the first InitializePage and reused after that; null means the page has not
        /// been bound yet.
        /// </summary>
        private Data _data;

        public WelnetixPageTableNode()
        {
            InitializeComponent();

            // In the designer the constructor stops here, leaving both combos empty.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // The combos hold the enum values themselves, the types that the IndexMaintenance and
            // Caching properties of Data take.
            cbIndexMaintenance.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorIndexMaintenanceType)));
            cbCaching.Items.AddRange(WelnetixEnum.GetEnumValues(typeof(LanridorTableCachingType)));
        }

        public void InitializePage(LanridorTableNode tblNode)
        {
            SuspendLayout();
            // A table node whose Node is null shows an empty name.
            tbName.Text = tblNode.Node == null ? null : tblNode.Node.Name;

            // The wrapper is made once; binding the first time also attaches the change handlers.
            bool firstTime = _data == null;
            if (firstTime)
            {
                _data = new Data(tblNode);
                _data.DataChanged += (s, a) => OnDataChanged();
            }
            else
            {
                _data.SetSource(tblNode);
            }

            // Each string names a property of Data, through which the control reads and writes the
            // node.
            _data.Bind(tbPhysical, "Physical", firstTime);
            _data.Bind(cbIndexMaintenance, "IndexMaintenance", firstTime);
            _data.Bind(cbCaching, "Caching", firstTime);
            _data.Bind(tbAutoFilter, "AutoFilter", firstTime);
            _data.Bind(tbOptions, "Options", firstTime);
            ResumeLayout();

            // Focus starts on the first editable field, since Node Name is read-only.
            ActiveControl = tbPhysical;
        }

        private TextBox tbName;
        private TextBox tbPhysical;
        private WelnetixComboBox cbIndexMaintenance;
        private WelnetixComboBox cbCaching;
        private TextBox tbAutoFilter;
        private TextBox tbOptions;

        private void InitializeComponent()
        {
            tbName = new TextBox();
            tbPhysical = new TextBox();
            cbIndexMaintenance = new WelnetixComboBox();
            cbCaching = new WelnetixComboBox();
            tbAutoFilter = new TextBox();
            tbOptions = new TextBox();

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
            foreach (Control control in new Control[] { tbName, tbPhysical, cbIndexMaintenance, cbCaching, tbAutoFilter, tbOptions })
            {
                control.Dock = DockStyle.Left;
            }
            EndRows();
        }

        /// <summary>
        /// Exposes the node's settings as named properties for Bind. SetSource points it at another
        /// node without a new wrapper.
        /// </summary>
        internal class Data : WelnetixUserData
        {
            /// <summary>
            /// Swapped by SetSource; every property reads and writes this node, so the wrapper
            /// keeps no values of its own.
            /// </summary>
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

            /// <summary>
            /// The bound name Caching maps to the node's DataCaching, so the two names differ here.
            /// </summary>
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

            /// <summary>
            /// Goes through SetSource, so both ways of setting the node share one place.
            /// </summary>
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
