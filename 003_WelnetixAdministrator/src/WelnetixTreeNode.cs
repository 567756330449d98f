/*
 * Base node of the explorer tree. Each node owns a context menu that subclasses fill through the
 * Add*MenuItems helpers, and each item is keyed by a name. The Update*MenuUI methods later show or
 * hide those items by key, according to WelnetixMenuItemFlags. When the menu opens, the subclass
 * hook runs first, then the separators are fixed, then an empty menu is cancelled, and then the
 * node is selected. Ancestor lookups walk up the parents by exact type, and table lookups go
 * through a Tables child node. Dispose frees the icon and menus of the whole subtree.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Welnetix.Metadata;
using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
  [ToolboxItem(false)]
  internal class WelnetixTreeNode : TreeNode
  {
    /// <summary>
    /// Set by SetNodeIcon and disposed in Dispose.
    /// </summary>
    public Image Image { get; set; }

    protected WelnetixController Controller { get; set; }

    /// <summary>
    /// Null when the node is not in a tree, or when its tree is not a WelnetixTreeView.
    /// </summary>
    public WelnetixTreeView TreeView
    {
      get { return base.TreeView as WelnetixTreeView; }
    }

    /// <summary>
    /// Each ancestor property starts its search at this node, so a host node's HostNode is the node
    /// itself; it is null when no node up the chain has that exact type.
    /// </summary>
    public WelnetixTreeNodeHost HostNode
    {
      get { return GetParentNode(typeof(WelnetixTreeNodeHost)) as WelnetixTreeNodeHost; }
    }

    public WelnetixTreeNodeEnvironment EnvironmentNode
    {
      get { return GetParentNode(typeof(WelnetixTreeNodeEnvironment)) as WelnetixTreeNodeEnvironment; }
    }

    public WelnetixTreeNodeFile FileNode
    {
      get { return GetParentNode(typeof(WelnetixTreeNodeFile)) as WelnetixTreeNodeFile; }
    }

    public WelnetixTreeNodeQuery QueryNode
    {
      get { return GetParentNode(typeof(WelnetixTreeNodeQuery)) as WelnetixTreeNodeQuery; }
    }

    public WelnetixTreeNodeDatabase DatabaseNode
    {
      get { return GetParentNode(typeof(WelnetixTreeNodeDatabase)) as WelnetixTreeNodeDatabase; }
    }

    public WelnetixTreeNode(WelnetixController controller, string text = null)
      : base(text)
    {
      Controller = controller;
      // The node has no icon until SetNodeIcon or one of the icon helpers runs.
      ImageKey = null;

      ContextMenuStrip = new ContextMenuStrip();
      ContextMenuStrip.Opening += delegate(object s, System.ComponentModel.CancelEventArgs a)
      {
        // The order matters: the hook sets each item's Available first, and separators can only be
        // fixed once those are known.
        OnOpeningContextMenuStrip();
        FixMenuStripSeparators();

        // A menu with no item left available is cancelled so that no blank strip appears.
        a.Cancel = !ContextMenuStrip.Items.Cast<ToolStripItem>().Any(item => item.Available);

        // Opening the menu also moves the tree selection to this node.
        if (TreeView.SelectedNode != this)
          TreeView.SelectedNode = this;
      };
    }

    public virtual void EndEdit()
    {
    }

    public virtual void OnBeforeExpand(TreeViewCancelEventArgs e)
    {
    }

    /// <summary>
    /// Overrides that still want the menu refreshed through the controller must call this base
    /// method.
    /// </summary>
    public virtual void OnSelected(bool doubleClick)
    {
      Controller.UpdateMenuUI(this);
    }

    public virtual void UpdateMenuFlags(WelnetixMenuItemFlags flags)
    {
    }

    public virtual WelnetixTabPage GetTabPage()
    {
      // Asks the parent in turn, so some ancestor type has to override this before the walk
      // reaches a node with no parent.
      return ((WelnetixTreeNode)Parent).GetTabPage();
    }

    /// <summary>
    /// Goes down through child nodes that are WelnetixTreeNodes; it does not remove the node from
    /// its tree.
    /// </summary>
    public virtual void Dispose()
    {
      if (Image != null)
        Image.Dispose();

      if (ContextMenu != null)
        ContextMenu.Dispose();

      if (ContextMenuStrip != null)
        ContextMenuStrip.Dispose();

      foreach (var node in Nodes)
      {
        var welnetixNode = node as WelnetixTreeNode;
        if (welnetixNode != null)
          welnetixNode.Dispose();
      }
    }

    public virtual void DrawNode(DrawTreeNodeEventArgs e)
    {
      // The text rectangle is moved one pixel up and left, and the text is centred vertically in
      // it.
      var bounds = e.Node.Bounds;
      bounds.X--;
      bounds.Y--;

      TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont, bounds, e.Node.ForeColor, e.Node.BackColor, TextFormatFlags.VerticalCenter);
    }

    public virtual void OnToolTipPopup(WelnetixPageEventArgs e)
    {
      // By default the popup shows the node's ToolTipText string.
      e.ToolTipContent = ToolTipText;
    }

    protected virtual void OnOpeningContextMenuStrip()
    {
    }

    protected virtual void PerformToolUpdate(string task)
    {
    }

    public void SelectTableNode(LanridorTable lanridorTable)
    {
      WelnetixTreeNode node = FindTableNode(lanridorTable);
      if (node != null)
        Controller.Explorer.SelectedNode = node;
    }

    public void DeleteTableNode(LanridorTable lanridorTable)
    {
      WelnetixTreeNode node = FindTableNode(lanridorTable);
      // The node is only taken out of its parent's collection and is not disposed.
      if (node != null)
        node.Parent.Nodes.Remove(node);
    }

    public WelnetixTreeNodeTable AddTableNode(LanridorTable lanridorTable)
    {
      // Stays null, and is returned as null, when no Tables node can be found.
      WelnetixTreeNodeTable tableNode = null;
      WelnetixTreeNodeTables tablesNode = FindTablesNode();
      if (tablesNode != null)
        tableNode = tablesNode.AddTreeNodeTable(lanridorTable);
      return tableNode;
    }

    public void ExecuteToolUpdate(string task)
    {
      // The narrowest target wins: this node if it is a table, else the nearest database node at
      // or above it, else the nearest environment node; when none exists nothing is done.
      WelnetixTreeNodeTable tableNode = this as WelnetixTreeNodeTable;
      if (tableNode != null)
      {
        tableNode.PerformToolUpdate(task);
        return;
      }

      WelnetixTreeNodeDatabase dbNode = DatabaseNode;
      if (dbNode != null)
      {
        dbNode.PerformToolUpdate(task);
        return;
      }

      WelnetixTreeNodeEnvironment envNode = EnvironmentNode;
      if (envNode != null)
      {
        envNode.PerformToolUpdate(task);
        return;
      }
    }

    public void UpdateConnectDisconnectMenuUI(WelnetixMenuItemFlags flags)
    {
      ShowContextMenuItem("Connect", !flags.IsConnected);
      ShowContextMenuItem("Disconnect", flags.IsConnected);
    }

    public void UpdateNewOpenMenuUI(WelnetixMenuItemFlags flags)
    {
      ShowContextMenuItem("New", flags.IsConnected);
      ShowContextMenuItem("Open", flags.IsConnected);
    }

    public void UpdateSaveCloseAllMenuUI(WelnetixMenuItemFlags flags)
    {
      ShowContextMenuItem("SaveAll", flags.IsOpened && flags.IsModified);
      ShowContextMenuItem("CloseAll", flags.IsOpened);
    }

    public void UpdateCloseMenuUI(WelnetixMenuItemFlags flags)
    {
      ShowContextMenuItem("Close", flags.IsOpened);
      ShowContextMenuItem("CloseAll", flags.IsOpened);
    }

    public void UpdateSaveMenuUI(WelnetixMenuItemFlags flags)
    {
      ShowContextMenuItem("Save", flags.IsOpened && flags.IsModified);
      ShowContextMenuItem("SaveAs", flags.IsOpened && flags.AllowSaveAs);
      ShowContextMenuItem("SaveAll", flags.IsOpened && flags.IsModified);
    }

    public void UpdateExpandCollapseMenuFlags(WelnetixMenuItemFlags flags)
    {
      // A node with no children reports all three flags false; otherwise IsExpandedAll also
      // checks, recursively, every descendant that has children.
      if (this.Nodes.Count == 0)
      {
        flags.IsExpanded = flags.IsExpandedAll = flags.IsCollapsed = false;
      }
      else
      {
        flags.IsExpanded = this.IsExpanded;
        flags.IsCollapsed = !flags.IsExpanded;
        flags.IsExpandedAll = IsAllNodesExpanded(Nodes);
      }
    }

    public void UpdateExpandCollapseMenuUI(WelnetixMenuItemFlags flags)
    {
      // For an expanded node with one collapsed grandchild, Expand and CollapseAll are hidden,
      // while ExpandAll and Collapse are shown.
      ShowContextMenuItem("Expand", flags.IsCollapsed);
      ShowContextMenuItem("ExpandAll", flags.IsCollapsed || (flags.IsExpanded && !flags.IsExpandedAll));

      ShowContextMenuItem("Collapse", flags.IsExpanded);
      ShowContextMenuItem("CollapseAll", flags.IsExpanded && flags.IsExpandedAll);
    }

    protected void AddConnectDisconnectMenuItems()
    {
      // The last argument of each item is its Name, the key that ShowContextMenuItem looks up, so
      // the two must match.
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Connect", null,
        delegate(object s, EventArgs a)
        {
          // After a successful connect the node is passed through selection handling again.
          if (Controller.ConnectHost(this))
            Controller.OnNodeSelected(this);
        }, "Connect"));

      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Disconnect", null,
        delegate(object s, EventArgs a)
        {
          Controller.DisconnectHost();
        }, "Disconnect"));

      ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    protected void AddNewOpenMenuItems()
    {
    }

    protected void AddSaveCloseAllMenuItems()
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Save All", null,
        delegate(object s, EventArgs a)
        {
          Controller.SaveAllFiles();
        }, "SaveAll"));

      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Close All", null,
        delegate(object s, EventArgs a)
        {
          Controller.CloseAllFiles();
        }, "CloseAll"));

      ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    protected void AddCloseMenuItems(bool all = true)
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Close", null,
        delegate(object s, EventArgs a)
        {
          Controller.CloseFile(this, null);
        }, "Close"));

      // With all false no CloseAll item exists, and later CloseAll lookups find nothing and are
      // skipped.
      if (all)
        ContextMenuStrip.Items.Add(new ToolStripMenuItem("Close All", null,
          delegate(object s, EventArgs a)
          {
            Controller.CloseAllFiles();
          }, "CloseAll"));

      ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    protected void AddSaveMenuItems(bool all = true)
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Save", null,
        delegate(object s, EventArgs a)
        {
          Controller.SaveFile(this, false);
        }, "Save"));

      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Save As...", null,
        delegate(object s, EventArgs a)
        {
          Controller.SaveFile(this, true);
        }, "SaveAs"));

      if (all)
        ContextMenuStrip.Items.Add(new ToolStripMenuItem("Save All", null,
          delegate(object s, EventArgs a)
          {
            Controller.SaveAllFiles();
          }, "SaveAll"));

      ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    /// <summary>
    /// tableName is handed to each new query and is null unless the caller supplies one. The three
    /// submenu items get no key, so ShowContextMenuItem cannot reach them.
    /// </summary>
    protected void AddQueryMenuitems(WelnetixEnvFile envFile, string tableName = null, bool separator = true)
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Open Query...", null,
        delegate(object s, EventArgs a)
        {
          Controller.OpenQueryFile();
        }, "OpenQuery"));

      var newQueryMenu = new ToolStripMenuItem("New Query");
      newQueryMenu.DropDownItems.Add("ActiveCount", null,
        delegate(object s, EventArgs a)
        {
          Controller.CreateNewQueryFile(envFile, QueryType.ActiveCount, tableName);
        });
      newQueryMenu.DropDownItems.Add("PowerSearch", null,
        delegate(object s, EventArgs a)
        {
          Controller.CreateNewQueryFile(envFile, QueryType.PowerSearch, tableName);
        });
      newQueryMenu.DropDownItems.Add("SQL Window", null,
        delegate(object s, EventArgs a)
        {
          Controller.CreateNewQueryFile(envFile, QueryType.SQLWindow, tableName);
        });
      ContextMenuStrip.Items.Add(newQueryMenu);

      if (separator)
        ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    protected void AddRemoveMenuItems()
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove from Explorer", null,
        delegate(object s, EventArgs a)
        {
          Controller.RemoveNode(this, true);
        }, "Remove"));

      ContextMenuStrip.Items.Add(new ToolStripSeparator());
    }

    /// <summary>
    /// Unlike the other helpers, this one adds no trailing separator.
    /// </summary>
    protected void AddExpandCollapseMenuItems(bool all = true)
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Expand", null,
        delegate(object s, EventArgs a)
        {
          Controller.ExpandNode(false);
        }, "Expand"));

      if (all)
        ContextMenuStrip.Items.Add(new ToolStripMenuItem("Expand All", null,
          delegate(object s, EventArgs a)
          {
            Controller.ExpandNode(true);
          }, "ExpandAll"));

      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Collapse", null,
        delegate(object s, EventArgs a)
        {
          Controller.CollapseNode(false);
        }, "Collapse"));

      if (all)
        ContextMenuStrip.Items.Add(new ToolStripMenuItem("Collapse All", null,
          delegate(object s, EventArgs a)
          {
            Controller.CollapseNode(true);
          }, "CollapseAll"));
    }

    protected void ShowContextMenuItem(string key, bool visible)
    {
      // The lookup yields null when no item has that name, so keys that a subclass never added are
      // ignored.
      ToolStripItem item = ContextMenuStrip.Items[key];
      if (item != null)
        item.Available = visible;
    }

    protected void SetDefaultIcon()
    {
      SetNodeIcon("defIcon", Welnetix.Administrator.Properties.Resources.defIcon);
    }

    protected void SetFolderIcon()
    {
      SetNodeIcon("folder", Welnetix.Administrator.Properties.Resources.folder);
    }

    public void SetNodeIcon(string imageKey, Bitmap bm)
    {
      // The bitmap is changed in place and is then held in Image, which Dispose frees.
      bm.MakeTransparent();
      Image = bm;
      ImageKey = imageKey;

      // A node that is not in a tree yet only stores the key and the image.
      if (TreeView != null)
        TreeView.RefreshIcon(this);
    }

    protected WelnetixTreeNode FindChildNode(Type type)
    {
      // Looks only at direct children and returns the first one whose exact type matches.
      foreach (WelnetixTreeNode node in Nodes)
        if (node.GetType() == type)
          return node;
      return null;
    }

    private WelnetixTreeNode GetParentNode(Type type)
    {
      WelnetixTreeNode required = null;
      WelnetixTreeNode node = this;

      // The loop stops at the first match, or at a parent that is not a WelnetixTreeNode.
      do
      {
        if (node.GetType() == type)
          required = node;
        node = node.Parent as WelnetixTreeNode;
      }
      while (required == null && node != null);
      return required;
    }

    private WelnetixTreeNodeTables FindTablesNode()
    {
      WelnetixTreeNodeTables tablesNode = this as WelnetixTreeNodeTables;
      // When this node is not itself the Tables folder, only its direct children are searched;
      // when no folder is found, an error box is shown and null is returned.
      if (tablesNode == null)
      {
        WelnetixTreeNode node = FindChildNode(typeof(WelnetixTreeNodeTables));
        if (node == null)
          WelnetixMessageBox.Error("Internal error (no WelnetixTreeNodeTables)");

        tablesNode = node as WelnetixTreeNodeTables;
      }

      return tablesNode;
    }

    private WelnetixTreeNode FindTableNode(LanridorTable lanridorTable)
    {
      WelnetixTreeNodeTable tableNode = this as WelnetixTreeNodeTable;
      // If this node is a table node but a different table, the search goes on from the Tables
      // folder that holds it.
      if (tableNode != null)
        if (tableNode.LanridorTable == lanridorTable)
          return tableNode;
        else
          return ((WelnetixTreeNode)Parent).FindTableNode(lanridorTable);

      WelnetixTreeNode tablesNode = FindTablesNode();
      if (tablesNode != null)
        foreach (WelnetixTreeNodeTable node in tablesNode.Nodes)
          if (node.LanridorTable.Name == lanridorTable.Name)
          {
            tableNode = node;
            break;
          }

      return tableNode;
    }

    private bool IsAllNodesExpanded(TreeNodeCollection nodes)
    {
      // Child nodes without children are skipped: children A, expanded with one leaf child, and C,
      // a leaf, give true, while collapsing A gives false.
      bool isExpandedAll = true;
      foreach (TreeNode node in nodes)
        if (node.Nodes.Count > 0)
          if (!node.IsExpanded || !IsAllNodesExpanded(node.Nodes))
          {
            isExpandedAll = false;
            break;
          }

      return isExpandedAll;
    }

    private void FixMenuStripSeparators()
    {
      if (ContextMenuStrip.Items.Count == 0) return;

      // prevVisible starts false, so separators at the top or directly after another separator are
      // hidden.
      bool prevVisible = false;
      ToolStripItem lastVisibleItem = null;

      for (int i = 0; i < ContextMenuStrip.Items.Count; i++)
      {
        var item = ContextMenuStrip.Items[i];
        // Example: items Connect (hidden), Disconnect, separator, Save (hidden), separator, Close,
        // separator. The first separator is shown, the second is hidden because nothing visible
        // came before it, and the third is shown here and then hidden by the trailing check below.
        if (item.GetType() == typeof(ToolStripSeparator))
        {
          item.Available = prevVisible;
          if (prevVisible)
            lastVisibleItem = item;
          prevVisible = false;
        }
        else if (item.Available)
        {
          prevVisible = true;
          lastVisibleItem = item;
        }
      }

      // A separator that ends the menu is hidden after the loop, since the loop can only judge
      // what came before it.
      if (lastVisibleItem != null && lastVisibleItem.GetType() == typeof(ToolStripSeparator))
        lastVisibleItem.Available = false;
    }
  }
}
