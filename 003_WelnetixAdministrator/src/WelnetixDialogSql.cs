/*
 * Shows SQL text read-only, in a fixed-width font with no wrapping, in a resizable dialog with a
 * Close button. Construct it, then call Initialize before showing it.
 */
using System.Drawing;
using System.Windows.Forms;
using Welnetix.Library;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Shows the CREATE statements of a table (View SQL of the table panel), read-only.
    /// </summary>
    internal class WelnetixDialogSql : Form
    {
        private readonly RichTextBox _text;

        public WelnetixDialogSql()
        {
            Text = "SQL";
            ShowInTaskbar = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);

            _text = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = false, BackColor = SystemColors.Window, Font = new Font(FontFamily.GenericMonospace, 8.5f) };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            // The x of 553 is 640 - 75 - 12, and the right anchor keeps that margin when the
            // dialog is resized; Cancel and CancelButton let Close and Escape end the dialog.
            var buttonClose = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(553, 9), Size = new Size(75, 23), Text = "Close", DialogResult = DialogResult.Cancel };
            bottom.Controls.Add(buttonClose);
            // Added before the bottom panel, so the panel docks first and the text box fills what
            // is left.
            Controls.Add(_text);
            Controls.Add(bottom);
            CancelButton = buttonClose;
        }

        /// <summary>
        /// The statements, laid out, of the environment file fileName.
        /// </summary>
        public void Initialize(string ddl, string fileName)
        {
            Text = string.Format("SQL - {0}", fileName);
            _text.Text = LanridorDL.FormatSql(ddl);
        }
    }
}
