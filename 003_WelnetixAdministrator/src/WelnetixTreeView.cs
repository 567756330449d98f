/*
 * Explorer tree view that owner-draws node text by handing each draw to its WelnetixTreeNode. It
 * shows per-node tooltips while the mouse hovers and forwards selection, double-click and expand
 * events to the controller or the node. It also registers node icons in its image list on the UI
 * thread, and widens the enclosing splitter so the widest node fits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixTreeView : TreeView
    {
        /// <summary>
        /// Returns null when the selected node is not a WelnetixTreeNode.
        /// </summary>
        public new WelnetixTreeNode SelectedNode { 
            get { return base.SelectedNode as WelnetixTreeNode; }
            set { base.SelectedNode = value; }
        }
        /// <summary>
        /// Must be set before any selection or double-click event reaches this view, since those
        /// handlers call it.
        /// </summary>
        public WelnetixController Controller { private get; set; }
        /// <summary>
        /// Walks up the parents, starting above this control, and returns the first SplitContainer,
        /// or null if none encloses it.
        /// </summary>
        public SplitContainer SplitContainer
        {
            get
            {
                SplitContainer splitter = null;
                Control c = this;
                while (c != null && splitter == null)
                {
                    c = c.Parent;
                    splitter = c as SplitContainer;
                }
                return splitter;
            }
        }
        private WelnetixToolTip ToolTip { get; set; }
        /// <summary>
        /// The node last hovered, so the tooltip is rebuilt only when the pointer moves to a
        /// different node.
        /// </summary>
        private TreeNode CurrentNode { get; set; }

        #region Overrides and Constructor

        public WelnetixTreeView()
        {
            // Double buffering and painting all in WM_PAINT reduce flicker while nodes are drawn.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            // Every node must be a WelnetixTreeNode, or this cast fails while the tree is drawn.
            DrawNode += delegate(object s, DrawTreeNodeEventArgs e) { ((WelnetixTreeNode)e.Node).DrawNode(e); };
            ToolTip = new WelnetixToolTip();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Check if new node is being hovered over
            TreeNode newNode = GetNodeAt(e.X, e.Y);
            // Moving within the same node, or staying over empty space, keeps the current tooltip.
            if (newNode == CurrentNode) { return; }
            CurrentNode = newNode;

            // Hide current tooltip
            ToolTip.Hide();
            if (newNode == null) { return; }

            // Get tooltip content
            WelnetixPageEventArgs eventArgs = new WelnetixPageEventArgs();
            WelnetixTreeNode lanridorNode = newNode as WelnetixTreeNode;
            if (lanridorNode != null) { lanridorNode.OnToolTipPopup(eventArgs); }
            // A node that supplies no content leaves the tooltip hidden.
            if (eventArgs.ToolTipContent == null) { return; }

            // Display new tooltip
            ToolTip.Show(this, eventArgs.ToolTipContent);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ToolTip.Hide();
            // Cleared so that re-entering the same node shows its tooltip again.
            CurrentNode = null;
        }
        #endregion

        public void RefreshIcon(WelnetixTreeNode treeNode)
        {
            // Marshals to the UI thread synchronously, then runs the whole method there.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { RefreshIcon(treeNode); }));
                return;
            }

            // A null node also covers children that are not WelnetixTreeNode, since the recursive
            // call casts with as.
            if (treeNode == null || String.IsNullOrWhiteSpace(treeNode.ImageKey)) { return; }

            // Make sure the image list exists
            if (ImageList == null)
            {
                ImageList = new ImageList();
            }

            // Make sure the node's image is in the list. Force the node to use it by selecting it.
            if (!ImageList.Images.ContainsKey(treeNode.ImageKey)) 
            { 
                // The image is stored once per key, so a later node with the same key but a
                // different image reuses the first one.
                ImageList.Images.Add(treeNode.ImageKey, treeNode.Image); 
            }
            // Matching the selected image key to the normal key keeps the icon unchanged when the
            // node is selected.
            treeNode.SelectedImageKey = treeNode.ImageKey;

            // Loop all child nodes
            foreach (TreeNode tn in treeNode.Nodes)
            {
                RefreshIcon(tn as WelnetixTreeNode);
            }
        }

        /// <summary>
        /// Widen splitter when adding lsitviews or panels
        /// </summary>
        public void AdjustSplitterDistance()
        {
            // Widest right edge over all nodes, found by the recursive CalculateMaxWidth.
            int maxWidth = CalculateMaxWidth(Nodes, 0);
            // A 6 pixel margin: a widest right edge of 200 gives 206. The splitter only ever
            // grows, and the view must sit inside a SplitContainer.
            maxWidth += 6;
            if (maxWidth > SplitContainer.SplitterDistance) { SplitContainer.SplitterDistance = maxWidth; }
        }

        private int CalculateMaxWidth(TreeNodeCollection nodes, int maxWidth)
        {
            foreach (TreeNode node in nodes)
            {
                // Nodes that are not visible add the scrollbar width, so a hidden node with Right
                // 180 and a 17 pixel scrollbar counts as 197. Children are searched even when
                // collapsed.
                maxWidth = Math.Max(Math.Max(maxWidth, node.Bounds.Right + (node.IsVisible ? 0 : SystemInformation.VerticalScrollBarWidth)), CalculateMaxWidth(node.Nodes, maxWidth));
            }
            return maxWidth;
        }

        #region OnEvents
        protected override void OnAfterSelect(TreeViewEventArgs e) 
        {
            base.OnAfterSelect(e);
            // A single selection passes false; a double-click below passes true for the same node.
            Controller.OnNodeSelected(e.Node as WelnetixTreeNode, false);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            Controller.OnNodeSelected(e.Node as WelnetixTreeNode, true);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            WelnetixTreeNode lanridorNode = e.Node as WelnetixTreeNode;
            if (lanridorNode != null)
            {
                lanridorNode.OnBeforeExpand(e);
            }
        }
        #endregion

    }
}
