using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Asks what to do with the modified items before they close: Yes (save), No (don't save) or
    /// Cancel. Cancel also cancels the close it was given.
    /// </summary>
    internal class WelnetixDialogClose : Form
    {
        /// <summary>
        /// May be null. The dialog then only reports its answer and cancels nothing.
        /// </summary>
        private readonly CancelEventArgs _closing;
        private readonly ListBox _items;

        /// <summary>
        /// Names in the order AddList received them. Only AddList adds to it.
        /// </summary>
        public List<string> List { get; private set; }

        public WelnetixDialogClose(CancelEventArgs e)
        {
            _closing = e;
            List = new List<string>();
            Text = "Welnetix";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 220);

            var label = new Label { AutoSize = true, Location = new Point(12, 12), Text = "Save changes to the following items?" };
            // Nothing can be selected, so the list is for reading only and its choice does not
            // affect the result.
            _items = new ListBox { Location = new Point(12, 34), Size = new Size(396, 134), HorizontalScrollbar = true, SelectionMode = SelectionMode.None };
            var buttonYes = new Button { Location = new Point(171, 185), Size = new Size(75, 23), Text = "&Yes", DialogResult = DialogResult.Yes };
            var buttonNo = new Button { Location = new Point(252, 185), Size = new Size(75, 23), Text = "&No", DialogResult = DialogResult.No };
            var buttonCancel = new Button { Location = new Point(333, 185), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label, _items, buttonYes, buttonNo, buttonCancel });
            AcceptButton = buttonYes;
            CancelButton = buttonCancel;
        }

        public void AddList(string s)
        {
            List.Add(s);
            // The stored list and the shown list get the same items in the same order.
            _items.Items.Add(s);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Closing with Esc or the title-bar close button also yields Cancel for a modal
            // dialog, so those cancel the caller's close too.
            if (DialogResult == DialogResult.Cancel && _closing != null)
            {
                // This takes effect only if the dialog was shown modally from the handler that
                // owns e, because that close reads Cancel after the handler returns.
                _closing.Cancel = true;
            }
        }
    }
}
