/*
 * Builds an editor view for a text statement: a toolbar row above a bordered, monospaced rich text
 * box, arranged in a two-row table. CreateRuntimeControl creates the text box, stores it in
 * _notepad and then builds the toolbar, whose button handlers act on _notepad. Ctrl+V, the context
 * menu's Paste and the toolbar's Paste all insert the clipboard's plain text in place of the
 * current selection.
 */
using System.Drawing;
using System.Windows.Forms;

using Welnetix.OmniSearch.Windows;

namespace Welnetix.Administrator
{
    internal class WelnetixDefinition
    {
        #region Public Methods

        /// <summary>
        /// Each call creates a fresh text box and toolbar and overwrites _notepad. The returned
        /// table is not docked, so the caller decides where it sits.
        /// </summary>
        public Control CreateRuntimeControl(string stmt)
        {
            _notepad = CreateTextBox();
            _notepad.Text = stmt;

            // The panel copies the text box's back colour so its 10-pixel padding looks like part
            // of the editing area. The visible border comes from the panel, because the text box's
            // own border is None.
            var p1 = new Panel();
            p1.BackColor = _notepad.BackColor;
            p1.BorderStyle = BorderStyle.FixedSingle;
            p1.Padding = new Padding(10);
            p1.Dock = DockStyle.Fill;
            p1.Controls.Add(_notepad);

            // Row 0 uses a default RowStyle and holds the toolbar. Row 1 is the only percent-sized
            // row, so it takes all of the remaining height even though it asks for 50 percent.
            var tl = new TableLayoutPanel
                         {
                             Padding = new Padding(10),
                             RowCount = 2,
                             ColumnCount = 1,
                             RowStyles = {new RowStyle(), new RowStyle(SizeType.Percent, 50f)},
                             ColumnStyles = {new ColumnStyle()},
                             Controls = {{CreateToolStrip(), 0, 0}, {p1, 0, 1}}
                         };

            return tl;
        }

        #endregion

        #region Private Methods
      
        private void SaveDefinition()
        {
            
        }

        private void FormatDefinition()
        {
          
        }

        #endregion

        #region Control Creation

        private RichTextBox CreateTextBox()
        {
            // These hold the indices that Add returns, and the Popup handler captures them to find
            // its items. Separators also take indices, so for example Cut lands at 2, not 1.
            int UndoIndex = 0;
            int CutIndex = 0;
            int CopyIndex = 0;
            int PasteIndex = 0;
            int DeleteIndex = 0;
            int SelectIndex = 0;

            var tb = new RichTextBox
                         {
                             Dock = DockStyle.Fill,
                             Multiline = true,
                             AcceptsTab = true,
                             BorderStyle = BorderStyle.None,
                             Font = new Font(FontFamily.GenericMonospace, 8.5f),
                             ContextMenu = new ContextMenu()
                         };

            // Ctrl+V is handled here, so only the clipboard's plain text replaces the selection.
            // Setting Handled stops the control's own paste from also running.
            tb.KeyDown += (s, e) =>
                              {
                                  if (e.Control && e.KeyCode == Keys.V)
                                  {
                                      tb.SelectedText = Clipboard.GetText();
                                      e.Handled = true;
                                  }
                              };

            UndoIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Undo", (s, e) => tb.Undo()));
            tb.ContextMenu.MenuItems.Add("-");
            CutIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Cut", (s, e) => tb.Cut()));
            CopyIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Copy", (s, e) => tb.Copy()));
            PasteIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Paste", (s, e) => tb.SelectedText = Clipboard.GetText()));
            DeleteIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Delete", (s, e) => tb.SelectedText = ""));
            tb.ContextMenu.MenuItems.Add("-");
            SelectIndex = tb.ContextMenu.MenuItems.Add(new MenuItem("Select All", (s, e) => tb.SelectAll()));
            // Enabled states are recomputed each time the menu opens, after the text box is given
            // focus. Cut, Copy and Delete need a non-empty selection, Paste needs text on the
            // clipboard, and Select All needs non-empty text.
            tb.ContextMenu.Popup += (s, e) =>
                                        {
                                            tb.Focus();
                                            tb.ContextMenu.MenuItems[UndoIndex].Enabled = tb.CanUndo;
                                            tb.ContextMenu.MenuItems[CutIndex].Enabled = tb.ContextMenu.MenuItems[CopyIndex].Enabled = tb.ContextMenu.MenuItems[DeleteIndex].Enabled = !string.IsNullOrEmpty(tb.SelectedText);
                                            tb.ContextMenu.MenuItems[PasteIndex].Enabled = Clipboard.ContainsText();
                                            tb.ContextMenu.MenuItems[SelectIndex].Enabled = !string.IsNullOrEmpty(tb.Text);
                                        };

            return tb;
        }

        private ToolStrip CreateToolStrip()
        {
            var ts = new ToolStrip();

            var sep1 = new ToolStripSeparator();
            var sep2 = new ToolStripSeparator();
            var sep3 = new ToolStripSeparator();
            var sep4 = new ToolStripSeparator();

            var btn1 = new ToolStripButton();
            var btn2 = new ToolStripButton();
            var btn3 = new ToolStripButton();
            var btn4 = new ToolStripButton();
            var btn5 = new ToolStripButton();
            var btn6 = new ToolStripButton();

            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            // The array order is the display order: save, then select all, then copy and cut
            // together, then paste, then format, with a separator between each group.
            ts.Items.AddRange(new ToolStripItem[] { btn1, sep1, btn2, sep2, btn3, btn4, sep3, btn5, sep4, btn6 });
            ts.Margin = new Padding(6, 0, 0, 0);
            ts.Renderer = new OmniSearchToolStripRenderer();

            btn1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn1.Image = Properties.Resources.save;
            btn1.ImageTransparentColor = Color.Magenta;
            btn1.Size = new Size(23, 22);
            btn1.ToolTipText = "Save Definition";
            btn1.Click += (s, e) => SaveDefinition();

            btn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn2.Image = Properties.Resources.selectAll;
            btn2.ImageTransparentColor = Color.Magenta;
            btn2.Size = new Size(23, 22);
            btn2.ToolTipText = "Select All";
            // This handler and the ones below read _notepad when clicked, not when the toolbar is
            // built. After a second CreateRuntimeControl call, an earlier toolbar's buttons act on
            // the newest text box.
            btn2.Click += (s, e) => _notepad.SelectAll();

            btn3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn3.Image = Properties.Resources.copy;
            btn3.ImageTransparentColor = Color.Magenta;
            btn3.Size = new Size(23, 22);
            btn3.ToolTipText = "Copy Text";
            btn3.Click += (s, e) => _notepad.Copy();

            btn4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn4.Image = Properties.Resources.cut;
            btn4.ImageTransparentColor = Color.Magenta;
            btn4.Size = new Size(23, 22);
            btn4.ToolTipText = "Cut Text";
            btn4.Click += (s, e) => _notepad.Cut();

            btn5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn5.Image = Properties.Resources.paste;
            btn5.ImageTransparentColor = Color.Magenta;
            btn5.Size = new Size(23, 22);
            btn5.ToolTipText = "Paste Text";
            // Matches the Ctrl+V handler: plain clipboard text replaces the selection.
            btn5.Click += (s, e) => _notepad.SelectedText = Clipboard.GetText();

            btn6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn6.Image = Properties.Resources.format;
            // Unlike the other icons, which use magenta, this one treats white as its transparent
            // colour.
            btn6.ImageTransparentColor = Color.White;
            btn6.Size = new Size(23, 22);
            btn6.ToolTipText = "Format Query";
            btn6.Click += (s, e) => FormatDefinition();

            return ts;
        }

        #endregion

        /// <summary>
        /// Assigned only by CreateRuntimeControl and replaced on every call.
        /// </summary>
        private RichTextBox _notepad;
    }
}
