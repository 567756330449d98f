using System;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Raised by the data-file pages when their content should stretch to the panel's height
    /// (Flag true) or keep its natural height (Flag false).
    /// </summary>
    internal class ExpandLayoutEventArgs : EventArgs
    {
        public bool Flag { get; private set; }

        public ExpandLayoutEventArgs(bool flag)
        {
            Flag = flag;
        }
    }
}
