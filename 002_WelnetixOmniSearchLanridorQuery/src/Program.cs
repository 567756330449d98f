/*
 * Starts a Windows Forms app on MainForm, optionally giving it the path passed as the only
 * command-line argument, and shows unhandled UI-thread exceptions in an error dialog.
 */
using System;
using System.Windows.Forms;

using Welnetix.OmniSearch.Windows;

/*
 * odxquery [optional_filename]
 */
namespace Welnetix.OmniSearch.LanridorQuery
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);

            MainForm form = new MainForm();

            // More than one argument throws before Application.Run starts, so OnThreadException
            // never sees this exception.
            if (args.Length > 1) {
                throw new Exception("Usage: odxquery [query_file | environment_file]");
            }
            
            if (args.Length == 1) {
                form.Filename = args[0];
            }

            Application.Run(form);
        }

        private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            OmniSearchDlgMessage.ShowError(null, e.Exception);
        }
    }
}
