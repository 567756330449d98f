using System;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The tool tip of a tree node: a string or a Control.
    /// </summary>
    internal class WelnetixPageEventArgs : EventArgs
    {
        public object ToolTipContent { get; set; }
    }
}
