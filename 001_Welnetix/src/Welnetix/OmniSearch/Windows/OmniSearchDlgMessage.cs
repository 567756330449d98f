using System;
using System.Windows.Forms;

using Welnetix.OmniSearch.Configuration;

namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// The message boxes of the query tool.
    /// </summary>
    public static class OmniSearchDlgMessage
    {
        /// <summary>
        /// Shows the error's text, an engine error without its "[Uxxxx]" tag; owner may be null.
        /// </summary>
        public static void ShowError(IWin32Window owner, Exception ex)
        {
            MessageBox.Show(owner, OmniSearchOdbc.GetLanridorOdbcMessage(ex: ex), "OmniSearch", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
