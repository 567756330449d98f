/*
 * A borderless form that shows either plain text or a hosted control near the mouse cursor. Text
 * goes through a standard ToolTip that is created on first use with zero delays. A control is
 * docked inside a bordered panel, the form is sized to it and placed 3 px below and right of the
 * cursor, and it is moved up when it would pass the bottom of the working area.
 */
using System.Windows.Forms;

namespace Welnetix.Administrator
{
  internal class WelnetixToolTip : Form
  {
    ToolTip RegularToolTip { get; set; }
    Panel Content { get; set; }

    public WelnetixToolTip()
    {
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Content = new Panel();
      Content.Dock = DockStyle.Fill;
      Content.BorderStyle = BorderStyle.FixedSingle;
      this.Controls.Add(Content);
    }

    public void Show(Control anchor, object content)
    {
      Hide();

      // The cursor is turned into anchor client coordinates and offset: a cursor at client (100,
      // 40) gives (103, 43).
      System.Drawing.Point point = anchor.PointToClient(Cursor.Position);
      point.X += 3;
      point.Y += 3;

      Control contentControl = content as Control;

      if (contentControl == null)
      {
        string text = content.ToString();

        if (RegularToolTip == null)
        {
          RegularToolTip = new ToolTip();
          RegularToolTip.AutomaticDelay = 0;
          RegularToolTip.InitialDelay = 0;
        }

        if (RegularToolTip.Active)
          RegularToolTip.Active = false;

        RegularToolTip.SetToolTip(anchor, text);

        RegularToolTip.Active = true;
        RegularToolTip.Show(text, anchor, point);
      }
      else
      {
        Content.Controls.Clear();

        contentControl.Dock = DockStyle.Fill;
        Size = contentControl.Size;
        Content.Controls.Add(contentControl);

        Location = anchor.PointToScreen(point);
        // When a 200 px form would end at 1100 on a 1080 px working area, it is moved up by its
        // height to end at 900, and never above 0.
        if (Bottom > SystemInformation.WorkingArea.Bottom)
        {
          var loc = Location;
          loc.Y -= Height;
          if (loc.Y < 0) loc.Y = 0;
          Location = loc;
        }

        base.Show(anchor);
        // Focus goes back to the anchor after the form is shown.
        anchor.Focus();
      }
    }

    public new void Hide()
    {
      // Only one thing is done per call: a visible form is hidden and the text tooltip is left as
      // it is.
      if (Visible)
      {
        base.Hide();
        return;
      }

      if (RegularToolTip != null)
        RegularToolTip.Active = false;
    }
  }
}
