using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    partial class WelnetixPanelLink : WelnetixUserControl
    {
        /// <summary>
        /// The click handler uses the first non-null node, in the order environment, file, query,
        /// host, so each InitializePanel clears the nodes checked before its own.
        /// </summary>
        WelnetixTreeNodeHost _hostNode;
        WelnetixTreeNode _treeNode;
        WelnetixTreeNodeEnvironment _envNode;
        WelnetixTreeNodeFile _fileNode;
        WelnetixTreeNodeQuery _queryNode;
        /// <summary>
        /// Only the environment, file and query overloads set this flag. The host branch ignores
        /// it.
        /// </summary>
        bool _connected;

        private WelnetixController Controller { get; set; }

        /// <summary> 
        /// Initialize the panel
        /// </summary>
        public WelnetixPanelLink(WelnetixController controller)
        {
            InitializeComponent();
            // At design time there is no controller and no custom renderer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            Controller = controller;

            toolStrip1.Renderer = new Welnetix.OmniSearch.Windows.OmniSearchToolStripRenderer();
        }

        #region Public Methods
        /// <summary>
        /// Initialize the panel with the host tree node
        /// </summary>
        /// <param name="hostNode"></param>
        /// <param name="treeNode"></param>
        public void InitializePanel(WelnetixTreeNodeHost hostNode, WelnetixTreeNode treeNode)
        {
            _hostNode = hostNode;
            _envNode = null; _fileNode = null; _queryNode = null;
            // This is the node selected after a successful connect, and it can differ from the
            // host node.
            _treeNode = treeNode;
            header.Text = string.Empty;
            link.Text = string.Format("Click here to connect to {0}", hostNode.LanridorHost.Name);
        }

        /// <summary>
        /// Initialize the panel with the tree node
        /// </summary>
        /// <param name="envNode"></param>
        public void InitializePanel(WelnetixTreeNodeEnvironment envNode, bool connected)
        {
            _envNode = envNode;
            _connected = connected;
            header.Text = string.Empty;
            if (connected)
            {
                link.Text = string.Format("Click here to open {0}", envNode.LanridorEnvironmentFile.FileName);
            }
            else
            {
                link.Text = string.Format("Click here to connect and open {0}", envNode.LanridorEnvironmentFile.FileName);
            }
        }

        /// <summary>
        /// Initialize the panel with the tree node
        /// </summary>
        /// <param name="fileNode"></param>
        public void InitializePanel(WelnetixTreeNodeFile fileNode, bool connected)
        {
            _fileNode = fileNode;
            _envNode = null;
            _connected = connected;
            header.Text = string.Empty;
            if (connected)
            {
                link.Text = string.Format("Click here to open {0}", fileNode.WelnetixEnvFile.FileName);
            }
            else
            {
                link.Text = string.Format("Click here to connect and open {0}", fileNode.WelnetixEnvFile.FileName);
            }
        }

        /// <summary>
        /// Initialize the panel with the tree node
        /// </summary>
        /// <param name="queryNode"></param>
        public void InitializePanel(WelnetixTreeNodeQuery queryNode, bool connected)
        {
            _queryNode = queryNode;
            _envNode = null; _fileNode = null;
            _connected = connected;
            header.Text = string.Empty;
            if (connected)
            {
                link.Text = string.Format("Click here to open {0}", queryNode.FileName);
            }
            else
            {
                link.Text = string.Format("Click here to connect and open {0}", queryNode.FileName);
            }
        }
        #endregion

        #region -- Private Methods --
        /// <summary>
        /// Connect if needed and open the selected node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_envNode != null)
            {
                // ConnectHost is called only when not already connected. The environment is opened
                // only if a connection exists or was just made.
                if (_connected || Controller.ConnectHost(_envNode))
                {
                    // Open the environment
                    if (_envNode.OpenEnvironment())
                    {
                        Controller.OnNodeSelected(_envNode, false);
                    }
                }
            }
            else if (_fileNode != null)
            {
                if (_connected || Controller.ConnectHost(_fileNode))
                {
                    // Open the environment
                    if (_fileNode.OpenEnvironment())
                    {
                        Controller.OnNodeSelected(_fileNode, false);
                    }
                }
            }
            else if (_queryNode != null)
            {
                // Same rule as the environment branch: connect only if needed, and select the node
                // only after the query opens.
                if (_connected || Controller.ConnectHost(_queryNode))
                {
                    // Open the query
                    if (_queryNode.OpenQuery())
                    {
                        Controller.OnNodeSelected(_queryNode, false);
                    }
                }
            }
            else if (_hostNode != null)
            {
                // This branch always tries to connect, then selects the stored tree node rather
                // than the host node.
                if (Controller.ConnectHost(_hostNode))
                {
                    Controller.OnNodeSelected(_treeNode, false);
                }
            }
        }
        #endregion
    }
}
