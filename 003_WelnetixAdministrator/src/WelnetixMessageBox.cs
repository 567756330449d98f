using System;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The message boxes of the administrator. None needs an owner window, so they can be shown
    /// before the main window exists.
    /// </summary>
    internal static class WelnetixMessageBox
    {
        private const string Caption = "Welnetix";

        public static bool Confirm(string caption, string format, params object[] args)
        {
            string text = args.Length == 0 ? format : string.Format(format, args);
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static bool ConfirmDelete(string name)
        {
            return Confirm("Confirm Delete", "Do you want to delete {0}?", name);
        }

        public static void Error(Exception ex)
        {
            Error(ex.GetLanridorOdbcMessage());
        }

        public static void Error(string msg)
        {
            MessageBox.Show(msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Info(string msg)
        {
            Info(msg, Caption);
        }

        public static void Info(string msg, string caption)
        {
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Yes, No or Cancel; Yes comes back as OK.
        /// </summary>
        public static DialogResult Prompt(string caption, string msg)
        {
            DialogResult result = MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            return result == DialogResult.Yes ? DialogResult.OK : result;
        }
    }
}
