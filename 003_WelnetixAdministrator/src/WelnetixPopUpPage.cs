/*
 * Shows caller-supplied content as a floating drop-down placed just below an anchor control or a
 * DataGridView cell, or above it when there is no room below. Both public Show overloads convert
 * the anchor's bounds into coordinates of the anchor's parent and pass them to the private Show.
 * The private Show wraps the content in a bordered panel, builds a WelnetixDropDownWindow hosting
 * this control, and records the parent and position. Reposition, Close and AdjustSize rely on
 * those fields, so one of the Show overloads must run first. Combo boxes whose lists would
 * overflow the page are tracked, and the drop-down stays open while one of their lists is open.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixPopUpPage : UserControl
    {
        private WelnetixDropDownWindow _dropDown;
        /// <summary>
        /// Combo boxes found by SetupComboBox whose list would extend past the page's height; while
        /// any of them is dropped down, closing is cancelled.
        /// </summary>
        private List<ComboBox> _combos;
        private Control _parent;
        /// <summary>
        /// Top-left of the drop-down in _parent client coordinates, kept so AdjustSize can show it
        /// again at the same place.
        /// </summary>
        private Point _position;
        /// <summary>
        /// Raised when the drop-down is about to close, unless an open combo list has already
        /// cancelled it; setting Cancel keeps the drop-down open.
        /// </summary>
        public event CancelEventHandler Closing;

        /// <summary>
        /// Extended window styles come from WelnetixStaticClass so painting matches the managed
        /// DoubleBuffered setting.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get { return WelnetixStaticClass.SetDoubleBuffered(this, base.CreateParams); }
        }

        public WelnetixPopUpPage()
        {
            DoubleBuffered = true;
            _combos = new List<ComboBox>();
        }

        public void Show(Control anchor, Control content)
        {
            // The anchor's client area goes to screen coordinates and then into its parent's
            // coordinates, which is the frame the private Show expects.
            Rectangle rc = anchor.RectangleToScreen(anchor.ClientRectangle);
            rc = anchor.Parent.RectangleToClient(rc);

            // Moves the whole rectangle 2 pixels left and 2 down, so an anchor at X 10 with Bottom
            // 30 places the drop-down at X 8, top 32.
            rc.X -= 2;
            rc.Y += 2;

            Show(anchor, content, rc);
        }

        public void Show(DataGridViewCell cell, Control content)
        {
            // The grid itself acts as the anchor, and the cell rectangle goes from grid
            // coordinates to screen to the grid's parent, then shifts one pixel left.
            Rectangle rc = cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            rc = cell.DataGridView.RectangleToScreen(rc);
            rc = cell.DataGridView.Parent.RectangleToClient(rc);
            rc.X--;

            Show(cell.DataGridView, content, rc);
        }

        /// <summary>
        /// Repeats the cell placement of Show and reopens the existing drop-down there, resized to
        /// the content's current size, reusing _parent and _dropDown from the earlier Show.
        /// </summary>
        public void Reposition(DataGridViewCell cell, Control content)
        {
            Rectangle rc = cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            rc = cell.DataGridView.RectangleToScreen(rc);
            rc = cell.DataGridView.Parent.RectangleToClient(rc);
            rc.X--;

            Size = _dropDown.Size = content.Size;
            _position = new Point(rc.Left, 0);
            Rectangle wrc = _parent.RectangleToScreen(rc);
            // If the drop-down would pass the working area's bottom it opens above the cell; e.g.
            // cell bottom 700 on screen, height 200 and working bottom 850 gives 900 > 850, so Y
            // becomes rc.Top - 200.
            if (wrc.Bottom + _dropDown.Height > SystemInformation.WorkingArea.Bottom)
            {
                _position.Y = rc.Top - _dropDown.Height;
            }
            else
            {
                _position.Y = rc.Bottom;
            }

            _dropDown.Show(_parent, _position.X, _position.Y);
        }

        private void Show(Control anchor, Control content, Rectangle rc)
        {
            _parent = anchor.Parent;

            // The content is placed inside a bordered panel that fills this control.
            Panel inner = new Panel();
            inner.Dock = DockStyle.Fill;
            inner.Margin = Padding.Empty;
            inner.AutoSize = true;
            inner.BorderStyle = BorderStyle.FixedSingle;
            inner.Controls.Add(content);
            Controls.Add(inner);

            // Height must be set before SetupComboBox runs, because that method compares combo
            // positions against it.
            Size = content.Size;
            Dock = DockStyle.Fill;

            _dropDown = new WelnetixDropDownWindow();
            _dropDown.Content = this;
            _dropDown.OwnerItem = _parent;
            // Close handler: an open overflowing combo list vetoes the close first, then Closing
            // subscribers may cancel; if nobody cancels, the page disposes itself together with
            // the content it hosts.
            _dropDown.Closing += (s, a) =>
            {
                foreach (var combo in _combos)
                {
                    if (combo.DroppedDown)
                    {
                        a.Cancel = true;
                        return;
                    }
                }

                if (Closing != null)
                {
                    var args = new CancelEventArgs(false);
                    Closing(s, args);
                    if (args.Cancel)
                    {
                        a.Cancel = true;
                    }
                }

                if (!a.Cancel)
                {
                    this.Dispose();
                }
            };

            // Runs after the drop-down exists and this control is its content.
            SetupComboBox(Controls, _dropDown);

            _position = new Point(rc.Left, 0);
            Rectangle wrc = _parent.RectangleToScreen(rc);
            if (wrc.Bottom + _dropDown.Height > SystemInformation.WorkingArea.Bottom)
            {
                _position.Y = rc.Top - _dropDown.Height;
            }
            else
            {
                _position.Y = rc.Bottom;
            }

            _dropDown.Show(_parent, _position.X, _position.Y);
        }

        public void Close()
        {
            // Closing through the drop-down means the Closing handler's cancel rules still apply.
            _dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        /// <summary>
        /// Resizes the page and the drop-down together; if the drop-down's Top has drifted from the
        /// stored position it is shown again at _position.
        /// </summary>
        public void AdjustSize(Size size)
        {
            SuspendLayout();
            Size = size;
            if (_dropDown != null)
            {
                _dropDown.SuspendLayout();
                _dropDown.Size = size;
                if (_dropDown.Top != _position.Y)
                {
                    _dropDown.Show(_parent, _position.X, _position.Y);
                }
                _dropDown.ResumeLayout();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Depth-first walk: each control is checked and then its children, so combos nested in
        /// panels are found too.
        /// </summary>
        void SetupComboBox(Control.ControlCollection controls, ToolStripDropDown dd)
        {
            foreach (Control control in controls)
            {
                ComboBox combo = control as ComboBox;
                if (combo != null)
                {
                    SetupComboBox(combo, dd);
                }
                SetupComboBox(control.Controls, dd);
            }
        }

        private void SetupComboBox(ComboBox cb, ToolStripDropDown dd)
        {
            // For example, Y 100, height 21 and list height 106 give 227; the combo is tracked
            // only if the page is shorter than 227.
            if (cb.Location.Y + cb.Height + cb.DropDownHeight <= Height)
            {
                // Drop down list will fit - no need to redirect
                return;
            }

            _combos.Add(cb);
        }
    }
}
