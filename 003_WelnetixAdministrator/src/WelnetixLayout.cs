using System;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The plain pieces that the pages laid out by hand share: the label of a row, a button, the row
    /// of buttons behind the red status line, the header and the sections of a page.
    /// </summary>
    internal static class WelnetixLayout
    {
        public static Label NewLabel(string text)
        {
            var label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        public static void SetButton(Button button, string text, int width, EventHandler click)
        {
            button.Text = text;
            button.Size = new Size(width, 23);
            button.UseVisualStyleBackColor = true;
            button.Click += click;
        }

        /// <summary>
        /// The status line takes the width that the buttons at its right leave.
        /// </summary>
        public static TableLayoutPanel NewButtonRow(Label status, params Button[] buttons)
        {
            var row = new TableLayoutPanel();
            row.AutoSize = true;
            row.Dock = DockStyle.Fill;
            row.ColumnCount = buttons.Length + 1;
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            row.RowCount = 1;
            row.RowStyles.Add(new RowStyle());
            status.AutoSize = true;
            status.Dock = DockStyle.Fill;
            status.ForeColor = Color.Red;
            status.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            status.TextAlign = ContentAlignment.MiddleLeft;
            row.Controls.Add(status, 0, 0);
            for (int i = 0; i < buttons.Length; i++)
            {
                row.ColumnStyles.Add(new ColumnStyle());
                row.Controls.Add(buttons[i], i + 1, 0);
            }
            return row;
        }

        /// <summary>
        /// A cell of the image column without an image shows a blank one; Mono would draw its
        /// error image there.
        /// </summary>
        public static void BlankEmptyImages(DataGridView grid, int column)
        {
            grid.CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex == column && e.Value == null)
                {
                    e.Value = NoImage;
                    e.FormattingApplied = true;
                }
            };
        }

        private static readonly Image NoImage = Properties.Resources.blank;

        /// <summary>
        /// Return in the control does what the action does.
        /// </summary>
        public static void OnReturn(Control control, EventHandler action)
        {
            control.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    action(s, e);
                }
            };
        }

        public static void SetHeader(Label header)
        {
            header.AutoSize = true;
            header.Dock = DockStyle.Fill;
            header.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            header.Padding = new Padding(3);
        }

        /// <summary>
        /// The header over the sections of a design page, with the Basic/Advanced toggle at the
        /// right below it.
        /// </summary>
        public static void AddDesignHeader(TableLayoutPanel tlp, Label header, Control toggle)
        {
            SetHeader(header);
            header.TextAlign = ContentAlignment.MiddleLeft;
            tlp.Controls.Add(header, 0, 0);
            tlp.SetColumnSpan(header, 2);
            toggle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            toggle.AutoSize = true;
            tlp.Controls.Add(toggle, 1, 1);
        }

        /// <summary>
        /// The sections of a page: a column of section labels 125 wide and their content in the
        /// rest; the last of the rows takes the height that the others leave.
        /// </summary>
        public static void SetSections(TableLayoutPanel tlp, int rows)
        {
            tlp.ColumnCount = 2;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp.Dock = DockStyle.Fill;
            tlp.RowCount = rows;
            for (int i = 1; i < rows; i++)
            {
                tlp.RowStyles.Add(new RowStyle());
            }
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        }

        /// <summary>
        /// A section of a grid, whose label collapses it.
        /// </summary>
        public static void AddGridSection(TableLayoutPanel tlp, int row, WelnetixCollapsiblePanel label, string prompt, DataGridView grid)
        {
            label.PromptText = prompt;
            label.Dock = DockStyle.Fill;
            tlp.Controls.Add(label, 0, row);
            grid.BackgroundColor = SystemColors.Window;
            grid.BorderStyle = BorderStyle.Fixed3D;
            grid.Dock = DockStyle.Top;
            tlp.Controls.Add(grid, 1, row);
        }
    }
}
