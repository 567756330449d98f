using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The hover detail of a saved query that is not open: its file, when it was last written,
    /// and the connection and SQL it holds (the first line of a query file, and the rest).
    /// </summary>
    [ToolboxItem(false)]
    class WelnetixQueryDetailPage : UserControl
    {
        private TableLayoutPanel _table;

        public WelnetixQueryDetailPage()
        {
            _table = new TableLayoutPanel();
            _table.AutoSize = true;
            _table.ColumnCount = 2;
            _table.Padding = new Padding(3);
            BackColor = SystemColors.Info;
            Controls.Add(_table);
        }

        /// <summary>
        /// Fills the page from the query file; returns null, or the text to show instead when the
        /// file can't be read.
        /// </summary>
        public string Initialize(string fileName)
        {
            string text;
            try
            {
                text = File.ReadAllText(fileName);
            }
            catch (Exception ex)
            {
                return String.Format("{0}\n{1}", fileName, ex.Message);
            }

            var newline = text.IndexOf('\n');
            AddRow("Query", Path.GetFileName(fileName));
            AddRow("Folder", Path.GetDirectoryName(fileName));
            AddRow("Modified", File.GetLastWriteTime(fileName).ToString());
            AddRow("Connection", (newline < 0 ? text : text.Substring(0, newline)).TrimEnd('\r'));
            AddRow("SQL", newline < 0 ? String.Empty : text.Substring(newline + 1).Trim());
            Size = _table.PreferredSize;
            return null;
        }

        private void AddRow(string name, string value)
        {
            var label = new Label();
            label.AutoSize = true;
            label.Font = new Font(Font, FontStyle.Bold);
            label.Text = name;
            _table.Controls.Add(label);

            label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(400, 0);
            label.Text = value;
            _table.Controls.Add(label);
        }
    }
}
