using System;
using System.Drawing;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Raised by the data-file pages with the smallest size their content needs; below it the
    /// panel scrolls.
    /// </summary>
    internal class SetMinimumSizeEventArgs : EventArgs
    {
        public Size Size { get; private set; }

        public SetMinimumSizeEventArgs(Size size)
        {
            Size = size;
        }
    }
}
