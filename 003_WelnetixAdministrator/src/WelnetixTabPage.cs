namespace Welnetix.Administrator
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Welnetix.OmniSearch.Windows;

    /// <summary>
    /// WelnetixTabPage. All welnetix tab pages that are used in WelnetixTabControl control should be derived from this.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTabPage : TabPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WelnetixTabPage()
            : base()
        {
            // InitialIndex stays -1 until a tab reordering sets it.
            DoubleBuffered = true;
            InitialIndex = -1;
        }

        /// <summary>
        /// Gets or sets inital index which is used when doing tab reordering in a tab control.
        /// </summary>
        public int InitialIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets tree node is this tab page is associated with a tree node.
        /// </summary>
        public WelnetixTreeNode TreeNode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets OmniSearch things.
        /// </summary>
        public Welnetix.OmniSearch.Windows.OmniSearch OmniSearch
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets WelnetixEnvFile things.
        /// </summary>
        public WelnetixEnvFile WelnetixEnvFile
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets content
        /// </summary>
        public object Content
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tab image.
        /// </summary>
        public new Bitmap Image
        {
            get;
            set;
        }

        /// <summary>
        /// Sets tab page in progress or stops progress. Used to animate image IOn tab page that shows whether command is in progress.
        /// </summary>
        public bool InProgress
        {
            set
            {
                // Progress can only be shown once the page is inside a WelnetixTabControl; set
                // before that, the value is ignored.
                WelnetixTabControl tabControl = Parent as WelnetixTabControl;
                if (tabControl == null)
                {
                    return;
                }

                if (value)
                {
                    // The current image is kept so it can be restored when progress ends; a page
                    // already in progress keeps the image it saved.
                    if (Image != tabControl.ProgressImage)
                    {
                        OldImage = Image;
                        Image = tabControl.ProgressImage;
                        tabControl.AnimateImage(true);
                    }
                }
                else
                {
                    // Only a page in progress restores its image, none if it had none, and
                    // releases the animation count.
                    if (Image == tabControl.ProgressImage)
                    {
                        Image = OldImage;
                        OldImage = null;
                        tabControl.AnimateImage(false);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets old drawn image.
        /// </summary>
        private Bitmap OldImage { get; set; }

        /// <summary>
        /// Sets control icon
        /// </summary>
        /// <param name="iconKey">Icon key</param>
        /// <param name="icon">Instance of output icon</param>
        public void SetIcon(string iconKey, Icon icon)
        {
            // White becomes transparent so the icon blends into the tab fill.
            Image = icon.ToBitmap();
            Image.MakeTransparent(Color.White);
            ImageKey = iconKey;

            // Without a parent the icon is added later, from OnParentChanged.
            if (Parent != null)
            {
                AddIcon();
            }
        }

        /// <summary>
        /// Refresh content.
        /// </summary>
        public void RefreshContent()
        {
            if (Content != null && Content is WelnetixUserControl)
            {
                ((WelnetixUserControl)Content).RefreshContent();
            }
        }

        /// <summary>
        /// Closes content.
        /// </summary>
        /// <param name="e">Cancel event args.</param>
        public void CloseContent(CancelEventArgs e)
        {
            if (Content != null && Content is WelnetixUserControl)
            {
                ((WelnetixUserControl)Content).Close(e);
            }
        }

        /// <summary>
        /// Closes/Removes control.
        /// </summary>
        public void Close()
        {
            if (Parent != null)
            {
                WelnetixTabControl tabContol = Parent as WelnetixTabControl;
                // The parent is assumed to be a WelnetixTabControl; any other parent causes a
                // NullReferenceException here.
                bool isSelected = this == tabContol.SelectedTab;
                // Tracking is off during removal so the selection change caused by Remove does not
                // record whatever tab the base control picks.
                tabContol.KeepTrack = false;
                tabContol.TabPages.Remove(this);
                tabContol.KeepTrack = true;
                if (isSelected)
                {
                    // Only when the closed tab was selected does selection move to the most
                    // recently visited tab.
                    tabContol.SelectPreviousPage(this);
                }
            }
        }

        /// <summary>
        /// Handler for checking wether tab control is conected or not.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (this.Parent != null && this.Image != null)
            {
                AddIcon();
            }
        }

        /// <summary>
        /// Adding icons to itbpage.
        /// </summary>
        private void AddIcon()
        {
            TabControl tabControl = this.Parent as TabControl;
            // Creates the image list on demand so pages can register their icons with any tab
            // control.
            if (tabControl.ImageList == null)
            {
                tabControl.ImageList = new ImageList();
            }

            if (this.ImageIndex == -1)
            {
                // Images are shared by key, so pages with the same icon key reuse a single image
                // list entry.
                int imageIndex = tabControl.ImageList.Images.IndexOfKey(this.ImageKey);
                if (imageIndex == -1)
                {
                    imageIndex = tabControl.ImageList.Images.Count;
                    tabControl.ImageList.Images.Add(ImageKey, Image);
                }

                this.ImageIndex = imageIndex;
            }
        }

        /// <summary>
        /// Disposing handler.
        /// </summary>
        /// <param name="disposing">Disposing state</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose the tree node associated with this tab page.
                if (null != TreeNode)
                {
                    // A page owns its tree node, search and content; disposing the page disposes
                    // them.
                    TreeNode.Dispose();
                }

                if (OmniSearch != null)
                {
                    OmniSearch.Dispose();
                }
                else
                {
                    // Content is disposed only when there is no search, and only if it is a
                    // UserControl.
                    UserControl userControl = Content as UserControl;
                    if (userControl != null)
                    {
                        userControl.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }
    }
}
