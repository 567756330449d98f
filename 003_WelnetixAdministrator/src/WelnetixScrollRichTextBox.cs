/*
 * A rich text box that passes each vertical scroll message it receives on to the peers registered
 * with AddPeer, so linked boxes scroll together.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem(false)]
    class WelnetixScrollRichTextBox : RichTextBox
    {
        List<WelnetixScrollRichTextBox> peers = new List<WelnetixScrollRichTextBox>();

        public void AddPeer(WelnetixScrollRichTextBox peer)
        {
            peers.Add(peer);
        }

        public const int WM_VSCROLL = 277;

        // Call this to redirect WM_VSCROLL and avoid infinite loop
        private void DirectWndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!AutoWordSelection)
            {
                AutoWordSelection = true;
                AutoWordSelection = false;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_VSCROLL)
            {
                // Each peer gets a copy of the message addressed to its own handle and handled
                // through DirectWndProc, which skips this override, so two boxes that are each
                // other's peers do not bounce the message back and forth.
                foreach (WelnetixScrollRichTextBox peer in peers)
                {
                    Message m2 = Message.Create(
                         peer.Handle, m.Msg, m.WParam,
                         m.LParam);
                    peer.DirectWndProc(ref m2);
                }
            }

            base.WndProc(ref m);
        }
    }
}
