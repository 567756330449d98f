/*
 * A check box drawn as a flat, borderless button. When it is checked it takes the panel back
 * colour and panel fore colour, and when unchecked it shows black text. GroupIndex is a plain
 * number kept for callers and hidden from the designer.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
  [ToolboxItem(false)]
  internal class WelnetixToggleButton : CheckBox
  {
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int GroupIndex { get; set; }

    public WelnetixToggleButton()
      : this(true)
    {
    }

    public WelnetixToggleButton(bool boldText)
    {
      Appearance = Appearance.Button;
      BackColor = Color.Transparent;
      FlatAppearance.BorderSize = 0;
      FlatAppearance.CheckedBackColor = OmniSearch.Windows.OmniSearch.PanelBackColor;
      FlatStyle = FlatStyle.Flat;
      TextAlign = ContentAlignment.MiddleCenter;
      UseVisualStyleBackColor = false;
      if (boldText)
        Font = new Font(Font, System.Drawing.FontStyle.Bold);
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      // The colour is set at creation as well as on change, so the starting look matches whatever
      // Checked holds when the control is created.
      ForeColor = Checked ? OmniSearch.Windows.OmniSearch.PanelForeColor : Color.Black;
    }

    protected override void OnCheckedChanged(System.EventArgs e)
    {
      base.OnCheckedChanged(e);
      ForeColor = Checked ? OmniSearch.Windows.OmniSearch.PanelForeColor : Color.Black;
    }
  }
}
