using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The console of the local engine: the lines it writes, as WelnetixApp reads them.
    /// </summary>
    internal class WelnetixAppForm : Form
    {
        private readonly ListBox _lines;

        public WelnetixAppForm(WelnetixApp app)
        {
            Text = "Welnetix";
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterScreen;
            _lines = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true, IntegralHeight = false, Font = new Font(FontFamily.GenericMonospace, 9F) };
            Controls.Add(_lines);
        }

        /// <summary>
        /// Called from the thread that reads the engine's output as well as from the window's
        /// own thread; a null line (end of output) is skipped.
        /// </summary>
        public void AddLine(string s)
        {
            if (s == null)
            {
                return;
            }
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => AddLine(s)));
                return;
            }
            lock (_lines)
            {
                _lines.Items.Add(s);
                _lines.TopIndex = _lines.Items.Count - 1;
            }
        }
    }
}
