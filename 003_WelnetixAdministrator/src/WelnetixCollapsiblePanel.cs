/*
 * Shows a small plus/minus icon and a prompt label in a two-column table, and shows or hides a
 * separately supplied content control along with any link rows added below them. The expanded
 * state has no field of its own: it is read back from which resource image the toggle shows, so
 * assigning that image is how Collapse, Expand and the constructor set it. Clicking the icon or
 * the prompt runs OnToggle, which flips the state, lets RefreshContent apply it to the content and
 * links, and then raises ToggleClicked. Content must be set and the panel placed in a parent
 * before Collapse, Expand or RefreshContent run, because they use both without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Welnetix.Administrator
{
    [ToolboxItem( false ), DefaultEvent( "LinkClicked" )]
    class WelnetixCollapsiblePanel : TableLayoutPanel
    {
        Control          _content;
        Label            _prompt;
        PictureBox       _toggle;
        /// <summary>
        /// Created by the first AddLink call; it stays null while there are no links, which
        /// RefreshContent and ShowLinks check for.
        /// </summary>
        List<LinkLabel>  _links;


        public event EventHandler ToggleClicked;


        public string PromptText
        {
            get { return _prompt.Text; }
            set { _prompt.Text = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsExpanded
        {
            // Compares the toggle's current image with the minus resource by reference.
            get { return _toggle.Image == WelnetixResources.minus; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Control Content
        {
            // Only stores the control for later showing and hiding; it is not added to this
            // panel's controls here.
            set { _content = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new TableLayoutColumnStyleCollection ColumnStyles
        {
            get { return base.ColumnStyles; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new TableLayoutRowStyleCollection RowStyles
        {
            get { return base.RowStyles; }
        }


        public WelnetixCollapsiblePanel()
        {
            DoubleBuffered = true;

            _prompt = new Label();

            _toggle = new PictureBox();
            // Whenever the toggle's Enabled changes, reassigns the image that matches the current
            // state, so IsExpanded stays the same.
            _toggle.EnabledChanged += ( s, a ) =>
            {
                _toggle.Image = IsExpanded ? WelnetixResources.minus : WelnetixResources.plus;
            };

            this.SuspendLayout();

            ColumnCount = 2;
            ColumnStyles.Add( new ColumnStyle() );
            ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100 ) );

            RowCount = 1;
            RowStyles.Add( new RowStyle() );

            Controls.Add( _toggle, 0, 0 );
            Controls.Add( _prompt, 1, 0 );

            AutoSize = true;

            this.ResumeLayout();


            _prompt.AutoSize = true;
            // Dock is assigned twice; the later Top assignment is the one that takes effect.
            _prompt.Dock         = DockStyle.Fill;
            _prompt.Margin       = new Padding( 3, 3, 0, 0 );
            _prompt.Dock         = DockStyle.Top;
            _prompt.TextAlign    = ContentAlignment.TopLeft;
            _prompt.Click       += OnToggle;

            // Starting with minus means a new panel reports IsExpanded as true.
            _toggle.Image        = WelnetixResources.minus;
            _toggle.Dock         = DockStyle.Top;
            _toggle.Margin       = new Padding( 3, 3, 1, 0 );
            _toggle.Size         = new Size( 13, 13 );
            _toggle.Click       += OnToggle;
        }

        public void Collapse()
        {
            _toggle.Image = WelnetixResources.plus;
            RefreshContent();
        }

        public void Expand()
        {
            _toggle.Image = WelnetixResources.minus;
            RefreshContent();

            if( _content.Visible )
            {   // Move focus to content
                _content.Focus();
            }
        }

        public void RefreshContent()
        {
            // Layout is suspended on the parent, then the panel, then the content, and resumed in
            // reverse order, so the visibility changes below are laid out in one pass.
            this.Parent.SuspendLayout();
            this.SuspendLayout();
            _content.SuspendLayout();

            if( IsExpanded )
            {   // Content should be visible
                DataGridView grid = _content as DataGridView;
                if( grid != null )
                {   // Don't show empty data grids
                    // An expanded panel still hides a grid that has no rows, and Expand then skips
                    // focusing it.
                    _content.Visible = ( grid.Rows.Count == 0 ) ? false : true;
                }
                else
                {
                    _content.Visible = true;
                }
            }
            else
            {   // Content should be hidden
                _content.Visible = false;
            }

            if( _links != null )
            {
                foreach( LinkLabel link in _links )
                {
                    if( IsExpanded )
                    {
                        // Tag holds the flag set by ShowLinks; a link with no Tag counts as
                        // visible, so it shows whenever the panel is expanded.
                        link.Visible = link.Tag == null ? true : (bool)link.Tag;
                    }
                    else
                    {
                        link.Visible = false;
                    }
                }
            }

            _content.ResumeLayout();
            this.ResumeLayout();
            this.Parent.ResumeLayout();
        }

        public LinkLabel AddLink( string text )
        {
            LinkLabel link = new LinkLabel();
            link.Text      = text;
            link.AutoSize  = true;
            link.Dock      = DockStyle.Top;
            link.Margin    = new Padding( 3, 3, 0, 0 );

            // Each link gets a new auto-sized row in the prompt's column; for example, the first
            // link goes into row 1, under header row 0.
            RowCount++;
            RowStyles.Add( new RowStyle() );

            Controls.Add( link, 1, RowStyles.Count - 1 );

            if( _links == null )
            {
                _links = new List<LinkLabel>();
            }

            _links.Add( link );

            return link;
        }

        public void ShowLinks( bool visible )
        {
            if( _links != null )
            {
                foreach( LinkLabel link in _links )
                {
                    // Only records the choice in Tag; RefreshContent shows the links only if the
                    // panel is also expanded.
                    link.Tag = visible;
                }
            }

            RefreshContent();
        }


        void OnToggle( object sender, EventArgs e )
        {
            // Without content a click does nothing and ToggleClicked is not raised.
            if( _content == null ) { return; }

            if( IsExpanded )
            {   // Content should be collapsed
                Collapse();
            }
            else
            {   // Content should be expanded
                Expand();
            }

            // Raised after the new state has been applied, so handlers see the updated IsExpanded.
            if( ToggleClicked != null )
            {
                ToggleClicked( this, EventArgs.Empty );
            }
        }
    }
}
