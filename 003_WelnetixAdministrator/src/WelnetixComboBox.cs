using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The owner-drawn combo box of the table panel and the constraint page: enum values are shown
    /// with spaces for underscores, other items by their text.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixComboBox : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                string text = item is Enum ? WelnetixEnum.GetStringValue(item) : GetItemText(item);
                TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
