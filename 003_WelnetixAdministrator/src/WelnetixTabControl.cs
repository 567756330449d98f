namespace Welnetix.Administrator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Welnetix.Administrator.Properties;
    using System.Collections.Generic;

    /// <summary>
    /// Custom .NET tab control that implements most of the VS 2005 look and feel!
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixTabControl : TabControl
    {
        /// <summary>
        /// Font to draw bold fonts in the normal and selected state
        /// </summary>
        private Font _boldFont;

        /// <summary>
        /// This is the queue that keeps track of visited pages. Used to repick them
        /// </summary>
        private List<WelnetixTabPage> _visitedPages;

        /// <summary>
        /// Tab control back color.
        /// </summary>
        private Color _backColor = SystemColors.Control;

        /// <summary>
        /// Progres image.
        /// </summary>
        private Bitmap _progress;

        /// <summary>
        /// Count for animating image.
        /// </summary>
        private volatile int _animateCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="WelnetixTabControl"/> class.
        /// </summary>
        public WelnetixTabControl()
        {
            // Painting is done entirely in OnPaint and OnPaintBackground, so UserPaint must stay
            // on; double buffering keeps the frequent invalidations from the animated progress
            // image from flickering.
            SetStyle(
                 ControlStyles.UserPaint
                 | ControlStyles.ResizeRedraw
                 | ControlStyles.SupportsTransparentBackColor
                 | ControlStyles.OptimizedDoubleBuffer,
                 true);

            // Widens each tab by 12 pixels horizontally so there is room for the close cross drawn
            // near the right edge of the tab.
            Padding = new System.Drawing.Point(Padding.X + 12, Padding.Y);
            _visitedPages = new List<WelnetixTabPage>();
            KeepTrack = true;
            // This bitmap is shared by every busy tab, so one animation drives all of them;
            // AnimateImage counts how many tabs use it.
            _progress = global::Welnetix.Administrator.Properties.Resources.envProgress;
        }

        /// <summary>
        /// Gets or sets tab control back color.
        /// </summary>
        [Browsable(true)]
        public override Color BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
                foreach (TabPage page in TabPages)
                {
                    page.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets selected tab.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new WelnetixTabPage SelectedTab
        {
            get
            {
                return base.SelectedTab as WelnetixTabPage;
            }

            set
            {
                // Recording before the base setter runs means the page is already last in the list
                // when OnSelectedIndexChanged records it again, so no duplicate entry is added.
                RecordVisitedPage(value);
                base.SelectedTab = value;
            }
        }

        /// <summary>
        /// Gets or sets controller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WelnetixController Controller { get; set; }

        /// <summary>
        /// Gets the progress image.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bitmap ProgressImage
        {
            get { return _progress; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether control should store tabs in visited array.
        /// </summary>
        public bool KeepTrack
        {
            get;
            set;
        }

        /// <summary>
        /// Finds output tabpage from TabPages
        /// </summary>
        /// <param name="treeNode">WelnetixTreeNode this tabpage is associated with</param>
        /// <returns>WelnetixTabPage that ia as same TreeNode</returns>
        public WelnetixTabPage FindTabPage(WelnetixTreeNode treeNode)
        {
            // Returns null when no page matches, including when treeNode is null and no page has a
            // tree node.
            WelnetixTabPage GetTabPage = null;
            // Every page is cast to WelnetixTabPage, so a plain TabPage in TabPages throws an
            // InvalidCastException here.
            foreach (WelnetixTabPage page in TabPages)
            {
                if (page.TreeNode == treeNode)
                {
                    GetTabPage = page;
                    break;
                }
            }

            return GetTabPage;
        }

        /// <summary>
        /// Animations checker.
        /// </summary>
        /// <param name="animate">true if starting animation</param>
        public void AnimateImage(bool animate)
        {
            // Calls must be paired: each AnimateImage(true) needs a later AnimateImage(false),
            // otherwise the count never returns to zero and the animation never stops.
            if (animate)
            {
                _animateCount++;
                // Only the transition from zero to one starts the animator, so several busy tabs
                // register the frame handler once.
                if (_animateCount == 1)
                {
                    ImageAnimator.Animate(_progress, OnFrameChangedHandler);
                }
            }
            else
            {
                _animateCount--;
                // Only the transition back to zero stops the animator; an extra false call drives
                // the count negative and the animator is then not stopped when it should be.
                if (_animateCount == 0)
                {
                    ImageAnimator.StopAnimate(_progress, OnFrameChangedHandler);
                }
            }

            Invalidate();
        }

        /// <summary>
        /// Selects previous visited page
        /// </summary>
        /// <param name="page">Closing page.</param>
        public void SelectPreviousPage(WelnetixTabPage page)
        {
            // Every occurrence of the closing page is dropped first, so it can never be picked as
            // the previous page.
            RemoveVisitedPage(page);
            if (_visitedPages.Count > 0)
            {
                // The last entry is the most recently visited remaining page; if the list is empty
                // nothing is selected.
                SelectedTab = _visitedPages[_visitedPages.Count - 1];
            }
        }

        /// <summary>
        /// Revalidator of image.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnFrameChangedHandler(object sender, EventArgs e)
        {
            // Runs on the animator's thread, so it only asks for a repaint; OnPaint advances the
            // frame on the UI thread.
            this.Invalidate();
        }

        /// <summary>
        /// Selected index changed handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.Invalidate();

            // SelectedIndex is -1 when the last page is removed, and there is nothing to record
            // then.
            if (SelectedIndex != -1)
            {
                RecordVisitedPage(TabPages[SelectedIndex] as WelnetixTabPage);
            }

            // Controller must be set before the selection first changes, or this throws a
            // NullReferenceException.
            Controller.OnTabSelected();
        }

        /// <summary>
        /// Records visiting to output tabpage
        /// </summary>
        /// <param name="page">WelnetixTabPage that should be recorded</param>
        private void RecordVisitedPage(WelnetixTabPage page)
        {
            if (KeepTrack)
            {
                // Only consecutive repeats are collapsed, so the list can hold the same page many
                // times, e.g. A, B, A.
                if (_visitedPages.Count == 0 || _visitedPages[_visitedPages.Count - 1] != page)
                {
                    _visitedPages.Add(page);
                }
            }
        }

        /// <summary>
        /// Removes visiting from output tabpage
        /// </summary>
        /// <param name="page">WelnetixTabPage that should be deleted</param>
        private void RemoveVisitedPage(WelnetixTabPage page)
        {
            // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
            for (int i = _visitedPages.Count - 1; i >= 0; i--)
            {
                if (_visitedPages[i] == page)
                {
                    _visitedPages.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Gets tab index when mouse in pointing to tab
        /// </summary>
        /// <param name="p">Point of mouse</param>
        /// <param name="insideX">Does mouse pointer inside closing X.</param>
        /// <returns>Selected tab index</returns>
        private int GetTabIndex(Point p, out bool insideX)
        {
            int index = -1;
            insideX = false;

            for (int i = 0; i < TabCount; ++i)
            {
                Rectangle r = GetTabRect(i);

                if (r.Contains(p))
                {
                    index = i;

                    // These adjustments repeat the offsets used in PaintTab, so the hit box
                    // matches where the cross is drawn: a 13x13 square 20 pixels left of the
                    // widened tab's right edge and 4 pixels below its top.
                    r.Width += 8;
                    r.X -= 2;
                    r.Y -= 2;
                    r.X = r.Right - 20;
                    r.Y += 6;
                    r.Width = r.Height = 13;
                    if (r.Contains(p))
                    {
                        insideX = true;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Mouse click handler
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            bool insideX;
            int index = GetTabIndex(e.Location, out insideX);
            // A click on a tab body but outside the cross falls through, so the base control
            // handles selection only.
            if (index != -1 && insideX)
            {
                CancelEventArgs arg = new CancelEventArgs(false);
                WelnetixTabPage page = TabPages[index] as WelnetixTabPage;
                if (page != null)
                {
                    // Tree-node pages close through the controller, which can set arg.Cancel to
                    // keep the tab open.
                    if (page.TreeNode != null)
                    {
                        Controller.CloseFile(page.TreeNode, arg);
                    }
                    else if (page.OmniSearch != null)
                    {
                        string canCloseMsg = null;
                        if (page.WelnetixEnvFile != null)
                        {
                            canCloseMsg = page.WelnetixEnvFile.CanClose;
                        }

                        // A non-empty CanClose text blocks the close and is shown to the user;
                        // null or empty allows it.
                        if (!string.IsNullOrEmpty(canCloseMsg))
                        {
                            WelnetixMessageBox.Error(canCloseMsg);
                            arg.Cancel = true;
                        }
                        else
                        {
                            Controller.CloseOmniSearch(page.OmniSearch, arg);
                        }
                    }
                    else
                    {
                        page.CloseContent(arg);
                    }

                    // The page is removed only if none of the close paths above cancelled.
                    if (!arg.Cancel)
                    {
                        page.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Mouse move handler
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool insideX;
            int index = GetTabIndex(e.Location, out insideX);
            if (index == -1)
            {
                return;
            }

            // This box must match the one in GetTabIndex and PaintTab; the extra Y++ matches the Y
            // offset PaintTab applies before drawing the cross.
            Rectangle r = GetTabRect(index);
            r.Width += 8;
            r.X -= 2;
            r.Y -= 2;
            r.Y++;
            Point point = new Point(r.Right - 20, r.Y + 6);
            const int widthHeight = 13;
            // Draws directly on the screen outside OnPaint, so the highlighted cross stays only
            // until the next repaint.
            using (var g = this.CreateGraphics())
            {
                r.X = r.Right - 20;
                r.Y += 6;
                r.Height = r.Width = widthHeight;
                // The erase color matches the tab fill so the previous cross image is covered
                // before drawing the new one.
                if (index == SelectedIndex)
                {
                    g.FillRectangle(Brushes.White, r);
                }
                else
                {
                    using (Brush fillBrush = new SolidBrush(_backColor))
                    {
                        g.FillRectangle(fillBrush, r);
                    }
                }

                g.DrawImage(insideX ? WelnetixResources.closecur : WelnetixResources.close, point);
            }
        }

        /// <summary>
        /// Control creator handler
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // create bold font if don't have one yet
            if (_boldFont == null)
            {
                // Created here rather than in the constructor so it uses the Font in effect when
                // the control is created; later Font changes do not update it.
                _boldFont = new Font(Font, System.Drawing.FontStyle.Bold);
            }
        }

        /// <summary>
        /// Paints background of TabControl
        /// </summary>
        /// <param name="pevent">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Rectangle outerRect = ClientRectangle;
            using (Brush b = new SolidBrush(_backColor))
            {
                pevent.Graphics.FillRectangle(b, outerRect);
            }

            // Shrinks the frame so its right and bottom edges stay inside the client area, and
            // moves it below the tab headers.
            outerRect.Height -= ItemSize.Height + 1;
            outerRect.Width -= 2;
            outerRect.Y += ItemSize.Height;
            pevent.Graphics.DrawRectangle(Pens.DarkGray, outerRect);
        }

        /// <summary>
        /// Disposer of control
        /// </summary>
        /// <param name="disposing">Disposing state</param>
        protected override void Dispose(bool disposing)
        {
            // The progress bitmap comes from resources and is not disposed here; only the owned
            // bold font is. A running animation is stopped so the animator lets this control go.
            if (disposing && _boldFont != null)
            {
                _boldFont.Dispose();
            }
            if (disposing && _animateCount > 0)
            {
                ImageAnimator.StopAnimate(_progress, OnFrameChangedHandler);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Control drawing handler
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (TabCount == 0)
            {
                return;
            }

            // UpdateFrames advances every animated image to its current frame.
            ImageAnimator.UpdateFrames();

            // get tab head color from tabpage forecolor
            Color foreColor = TabPages[0].ForeColor;

            // create string format
            using (StringFormat fmt = new StringFormat())
            {
                // create brushes
                using (Brush fillBrush = new SolidBrush(_backColor))
                {
                    using (Brush foreBrush = new SolidBrush(foreColor))
                    {
                        fmt.Alignment = StringAlignment.Near;
                        fmt.LineAlignment = StringAlignment.Center;
                        fmt.Trimming = StringTrimming.EllipsisPath;
                        fmt.FormatFlags = StringFormatFlags.NoWrap;

                        // paint all tabs that are not selected
                        for (int i = TabCount - 1; i >= 0; i--)
                        {
                            if (i != SelectedIndex)
                            {
                                PaintTab(e, i, fmt, foreBrush, fillBrush);
                            }
                        }

                        // paint selected tab
                        if (SelectedIndex != -1 && SelectedIndex < TabCount)
                        {
                            PaintTab(e, SelectedIndex, fmt, foreBrush, fillBrush);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints selected tab
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        /// <param name="index">Tab index to paint</param>
        /// <param name="fmt">String format to paint tab string</param>
        /// <param name="brFore">Foreground brush for painting tab string</param>
        /// <param name="brBack">Background brush that was define in control</param>
        private void PaintTab(PaintEventArgs e, int index, StringFormat fmt, Brush brFore, Brush brBack)
        {
            // get tab rectangle and draw tab graphics
            Rectangle r = GetTabRect(index);
            // Widens and shifts the tab outline by the same amounts used in GetTabIndex and
            // OnMouseMove; changing one set without the others misplaces the close hit box.
            r.Width += 8;
            r.X -= 2;
            r.Y -= 2;
            WelnetixTabPage page;
            using (GraphicsPath gp = new GraphicsPath())
            {
                // add lines to path, tab borders
                gp.AddLine(r.X, r.Bottom, r.X + r.Height, r.Y);
                // The left edge slants over a run equal to the tab height, and the top right
                // corner gets a 6 pixel rounded arc.
                gp.AddLine(r.X + r.Height, r.Y, r.Right - 3, r.Y);
                gp.AddArc(r.Right - 6, r.Y, 6, 6, 270, 90);
                gp.AddLine(r.Right, r.Y + 3, r.Right, r.Bottom);

                // if this if the selected index draw the tab open at the bottom
                if (index == SelectedIndex)
                {
                    e.Graphics.FillPath(Brushes.White, gp);
                    // A white line over the bottom edge joins the selected tab to the page below.
                    e.Graphics.DrawLine(Pens.White, r.X, r.Bottom, r.Right, r.Bottom);
                }
                else
                {
                    // draw a flat tab
                    e.Graphics.FillPath(brBack, gp);
                }

                // draw the tab border
                e.Graphics.DrawPath(Pens.DarkGray, gp);
            }

            // as the Y off set into the tab head
            r.Y++;

            // A direct cast, so a page that is not a WelnetixTabPage throws here.
            page = (WelnetixTabPage)TabPages[index];
            if (page.Image != null)
            {
                Size imgSize = page.Image.Size;
                Point point = new Point(r.X + r.Height, r.Y + 3);
                e.Graphics.DrawImage(page.Image, new Rectangle(point, imgSize));
                r.X = point.X + imgSize.Width + 3;
                // Example: with a height of 20 and a 16 pixel image, the text starts 39 pixels
                // right of the tab's left and the width shrinks by 39.
                r.Width -= r.Height + imgSize.Width + 3;
            }
            else
            {
                // adjust the rect to take into account the padding so we can center the text
                r.X += r.Height;
                r.Width -= r.Height;
            }

            // write the text!
            e.Graphics.DrawString(TabPages[index].Text, index == SelectedIndex ? _boldFont : Font, brFore, r, fmt);

            // The close cross is painted only on the selected tab; other tabs show it only while
            // hovered.
            if (index == SelectedIndex)
            {
                Point point = new Point(r.Right - 20, r.Y + 6);
                e.Graphics.DrawImage(WelnetixResources.close, point);
            }
        }
    }
}
