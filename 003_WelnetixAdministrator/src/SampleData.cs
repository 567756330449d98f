using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
    /// <summary>
    /// The head of a data file read through the engine, split into rows, with the delimiter and
    /// columns worked out from it. Both data-file pages share one instance.
    /// </summary>
    internal class SampleData
    {
        /// <summary>
        /// Characters read from the start of the file.
        /// </summary>
        public const int SAMPLE_SIZE = 65536;

        /// <summary>
        /// Candidate delimiters; on a tie the earlier one wins.
        /// </summary>
        public static readonly char[] Delimiters = { ',', '\t', ';', '|' };

        /// <summary>
        /// One column worked out from the sample.
        /// </summary>
        internal class Column
        {
            public string Name;
            public LanridorColumnDatatypeType Type;
            public int Length;
        }

        /// <summary>
        /// Set by the panel's Cancel button while sampling runs; the sample read is then dropped.
        /// </summary>
        public bool Cancelled { get; set; }
        public char Delimiter { get; set; }
        public bool HasHeader { get; set; }
        public bool IsSampled { get { return Lines != null; } }
        public string[] Lines { get; private set; }
        /// <summary>
        /// The data rows of the sample; a header row is not among them.
        /// </summary>
        public List<string[]> Rows { get; private set; }
        public List<Column> Columns { get; private set; }

        public SampleData()
        {
            Delimiter = Delimiters[0];
            Rows = new List<string[]>();
            Columns = new List<Column>();
        }

        /// <summary>
        /// Reads the head of the file on the host. A read that fills the buffer ends inside a
        /// line, so that last line is dropped; blank lines are skipped.
        /// </summary>
        public void Read(WelnetixHost host, string fileName)
        {
            string text = host.GetFileContent(fileName, SAMPLE_SIZE).TrimEnd('\0');
            var lines = text.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            if (text.Length >= SAMPLE_SIZE && lines.Count > 1)
                lines.RemoveAt(lines.Count - 1);
            Lines = lines.Where(l => l.Trim().Length > 0).ToArray();
        }

        /// <summary>
        /// Splits the sample into rows and works out the columns. With detect the delimiter and
        /// header are worked out first; otherwise the current ones are used.
        /// </summary>
        public void Analyze(bool detect)
        {
            if (detect)
                Delimiter = DetectDelimiter(Lines);

            var rows = Lines.Select(l => Split(l, Delimiter)).ToList();

            if (detect)
                HasHeader = DetectHeader(rows);

            Rows = HasHeader ? rows.Skip(1).ToList() : rows;
            Columns = new List<Column>();

            int count = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            for (int i = 0; i < count; i++)
            {
                string name = HasHeader && i < rows[0].Length ? FormatName(rows[0][i]) : string.Empty;
                if (name.Length == 0)
                    name = "COLUMN_" + (i + 1);
                while (Columns.Any(c => c.Name == name))
                    name += "_" + (i + 1);

                // Numbers take their binary size; text is as wide as its widest value.
                var values = Rows.Where(r => i < r.Length && r[i].Trim().Length > 0).Select(r => r[i]).ToList();
                var column = new Column { Name = name };
                if (values.Count > 0 && values.All(IsInteger))
                {
                    column.Type = LanridorColumnDatatypeType.INTEGER;
                    column.Length = 4;
                }
                else if (values.Count > 0 && values.All(IsNumber))
                {
                    column.Type = LanridorColumnDatatypeType.DOUBLE;
                    column.Length = 8;
                }
                else
                {
                    column.Type = LanridorColumnDatatypeType.CHARACTER;
                    column.Length = Math.Max(1, values.Count == 0 ? 0 : values.Max(v => v.Length));
                }
                Columns.Add(column);
            }
        }

        /// <summary>
        /// Replaces the table's columns (and their indexes) with the columns worked out from the
        /// sample, and stores the delimiter and header in the options of the table's nodes.
        /// </summary>
        public void DefineColumns(LanridorTable table)
        {
            table.DeleteAllIndexes();
            var columns = new LanridorColumn[Columns.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                var column = new LanridorColumn(table);
                column.Name = Columns[i].Name;
                column.Datatype = new LanridorColumnDatatype(column, Columns[i].Type, Columns[i].Length);
                columns[i] = column;
            }
            table.AddColumns(columns);

            foreach (LanridorTableNode node in table.Nodes)
                node.Options = FormatOptions();
        }

        /// <summary>
        /// The options text that tells the engine how the file is delimited, e.g.
        /// DELIMITER=',',HEADER; a tab is written as '\t'.
        /// </summary>
        public string FormatOptions()
        {
            return string.Format("DELIMITER='{0}'{1}", Delimiter == '\t' ? "\\t" : Delimiter.ToString(), HasHeader ? ",HEADER" : string.Empty);
        }

        /// <summary>
        /// Takes the delimiter and header back from a table node's options; returns false when the
        /// options name none of the candidate delimiters.
        /// </summary>
        public bool ParseOptions(string options)
        {
            Match m = Regex.Match(options ?? string.Empty, @"DELIMITER='(\\t|[,;|])'", RegexOptions.IgnoreCase);
            if (!m.Success)
                return false;

            Delimiter = m.Groups[1].Value == "\\t" ? '\t' : m.Groups[1].Value[0];
            HasHeader = Regex.IsMatch(options, @"(^|,)\s*HEADER\s*(,|$)", RegexOptions.IgnoreCase);
            return true;
        }

        /// <summary>
        /// The delimiter that splits the most lines into as many fields as the first line, when
        /// that is more than one; a comma when none does.
        /// </summary>
        public static char DetectDelimiter(string[] lines)
        {
            char best = Delimiters[0];
            int bestScore = 0;

            if (lines.Length == 0)
                return best;

            foreach (char d in Delimiters)
            {
                int fields = Split(lines[0], d).Length;
                if (fields < 2)
                    continue;

                int score = lines.Count(l => Split(l, d).Length == fields);
                if (score > bestScore)
                {
                    best = d;
                    bestScore = score;
                }
            }
            return best;
        }

        /// <summary>
        /// The first row names the columns when there are rows below it, none of its values is
        /// empty or a number, and none of them occurs again in its column.
        /// </summary>
        public static bool DetectHeader(List<string[]> rows)
        {
            if (rows.Count < 2)
                return false;

            string[] first = rows[0];
            if (first.Any(v => v.Trim().Length == 0 || IsNumber(v)))
                return false;

            for (int i = 0; i < first.Length; i++)
                if (rows.Skip(1).Any(r => i < r.Length && r[i].Trim() == first[i].Trim()))
                    return false;

            return true;
        }

        /// <summary>
        /// Splits a line at the delimiter. A field that starts with a double quote runs to the
        /// closing quote, and a doubled quote inside it stands for one quote.
        /// </summary>
        public static string[] Split(string line, char delimiter)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false, wasQuoted = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                        field.Append(line[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"' && field.Length == 0 && !wasQuoted)
                    quoted = wasQuoted = true;
                else if (c == delimiter)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    wasQuoted = false;
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// Names are upper-cased as elsewhere in the administrator, and each character other than a
        /// letter, digit or underscore becomes an underscore: "Unit Price" gives UNIT_PRICE.
        /// </summary>
        public static string FormatName(string value)
        {
            string name = Regex.Replace(value.Trim().ToUpperInvariant(), "[^A-Z0-9_]", "_");
            return name.Length > LanridorColumn.MAXSIZE_NAME ? name.Substring(0, LanridorColumn.MAXSIZE_NAME) : name;
        }

        static bool IsInteger(string value)
        {
            long n;
            return long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
        }

        static bool IsNumber(string value)
        {
            double n;
            return double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out n);
        }
    }
}
