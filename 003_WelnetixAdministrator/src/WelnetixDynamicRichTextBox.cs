using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// A rich text box that, when Dynamic, grows and shrinks with its lines between its minimum
    /// and maximum height.
    /// </summary>
    [ToolboxItem(false)]
    internal class WelnetixDynamicRichTextBox : RichTextBox
    {
        public bool Dynamic { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Dynamic)
            {
                int lines = GetLineFromCharIndex(TextLength) + 1;
                int height = lines * Font.Height + Height - ClientSize.Height + 4;
                height = Math.Max(height, MinimumSize.Height);
                if (MaximumSize.Height > 0)
                {
                    height = Math.Min(height, MaximumSize.Height);
                }
                Height = height;
            }
        }
    }
}
