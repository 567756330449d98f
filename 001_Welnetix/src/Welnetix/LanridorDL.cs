/*
 * Gathers library helpers: a version string, numeric message and license codes, and text helpers
 * that lay out SQL statements and shorten paths for display, plus the column node constructors.
 * FormatSql reads its option string, strips any trailing semicolon, splits each line into words
 * with SplitSqlWords so quoted text stays whole, lowers words found in s_reservedWords when asked,
 * and rebuilds the lines with wraps. The one-argument FormatSql and UnformatSql are fixed presets
 * of it. Warning 1591, about public members without XML comments, is off for the whole file.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Text;

namespace Welnetix
{
    namespace Library
    {
        /// <summary>
        /// Number is a const, so assemblies that reference it compile its value into their own
        /// code.
        /// </summary>
        public class Version
        {
            public const string Number = "6.0.4.1";
        }

        public partial class LanridorDL
        {
            /// <summary>
            /// These codes are static fields rather than constants, so every read sees the current
            /// value at run time.
            /// </summary>
            public static int OACLI_MSG_CONNECTION_FAILED = 17808;
            public static int OACLI_MSG_TIMEOUT_OCCURRED = 10165;
            public static int OACLI_MSG_FILE_EXISTS = 10116;
            public static int OACLI_MSG_END_OF_DATA = 11032;
            public static int OACLI_LICENSE_TYPE_TRIAL = 4;
            public static int OACLI_LICENSE_TYPE_EXTENDED_TRIAL = 1;
            public static int OACLI_LICENSE_TYPE_DEVELOPER = 2;
            public static int OACLI_LICENSE_TYPE_ENTERPRISE_CLASS = 3;
            public static int OACLI_LICENSE_TYPE_STARTER = 5;
            public static int OACLI_LICENSE_TYPE_SMALL_BUSINESS = 6;
            public static int OACLI_LICENSE_TYPE_ENTERPRISE = 7;

            /// <summary>
            /// Wraps lines at 128 characters, ends the statement with ";" and leaves the case of
            /// reserved words alone.
            /// </summary>
            public static string FormatSql(string stmt)
            {
                return FormatSql(stmt, "PAGEWIDTH=128 TERMINATOR=';'");
            }

            /// <summary>
            /// Gives one line joined by single spaces that wraps only past 256 characters, with no
            /// indent. It has no terminator, so a trailing semicolon is dropped.
            /// </summary>
            public static string UnformatSql(string stmt)
            {
                return FormatSql(stmt, "PAGEWIDTH=256 UNFORMATTED RESERVEDWORDS=LOWER");
            }

            /// <summary>
            /// Lays out a statement as the options say. PAGEWIDTH=n breaks lines longer than n at
            /// a space; UNFORMATTED first joins the statement's lines into one, and without it the
            /// wrapped part of a line is indented by two and the clause that names the file
            /// (in "env.xml") starts a line of its own. TERMINATOR=';' ends the statement with
            /// ';', replacing a trailing semicolon it already has, which is otherwise dropped.
            /// RESERVEDWORDS=LOWER writes SQL reserved words in lower case. Text in quotes is kept
            /// as it is.
            /// </summary>
            public static string FormatSql(string stmt, string options)
            {
                // Null or empty input is returned before the options are read.
                if (String.IsNullOrEmpty(stmt))
                    return stmt;

                int pageWidth = 0;
                string terminator = String.Empty;
                bool unformatted = false;
                bool lowerReservedWords = false;
                // Option names match in any case, but values come from the original text. Unknown
                // options are ignored. A missing or zero PAGEWIDTH turns wrapping off.
                foreach (var option in options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var name = option.ToUpperInvariant();
                    if (name.StartsWith("PAGEWIDTH="))
                        pageWidth = Int32.Parse(option.Substring("PAGEWIDTH=".Length));
                    else if (name.StartsWith("TERMINATOR="))
                        terminator = option.Substring("TERMINATOR=".Length).Trim('\'');
                    else if (name == "UNFORMATTED")
                        unformatted = true;
                    else if (name == "RESERVEDWORDS=LOWER")
                        lowerReservedWords = true;
                }

                var text = stmt.Trim();
                // The semicolon is removed here so the terminator added at the end is never
                // doubled.
                if (text.EndsWith(";"))
                    text = text.Substring(0, text.Length - 1).TrimEnd();

                var indent = unformatted ? String.Empty : "  ";
                var sb = new StringBuilder();
                // In unformatted mode the whole text is one line, and SplitSqlWords treats its
                // newlines as white space. Otherwise each input line starts a new output line, and
                // blank lines stay as empty lines.
                foreach (var line in unformatted ? new[] { text } : text.Split('\n'))
                {
                    if (sb.Length != 0)
                        sb.Append('\n');
                    // Width is measured from lineStart, so the two-space indent of a wrapped line
                    // counts toward the page width.
                    int lineStart = sb.Length;
                    var words = SplitSqlWords(line);
                    for (int i = 0; i < words.Count; i++)
                    {
                        var w = lowerReservedWords && s_reservedWords.Contains(words[i]) ? words[i].ToLowerInvariant() : words[i];
                        // The first word on a line is appended without a width check, so a word
                        // longer than the page width is never split.
                        if (sb.Length > lineStart)
                        {
                            bool inClause = !unformatted && w.Equals("in", StringComparison.OrdinalIgnoreCase) && i + 1 < words.Count && words[i + 1].StartsWith("\"");
                            // For example, with pageWidth 128 and 120 characters already on the
                            // line, an 8-character word gives 120+1+8=129 > 128 and wraps, while a
                            // 7-character word gives exactly 128 and stays.
                            if (inClause || pageWidth > 0 && sb.Length - lineStart + 1 + w.Length > pageWidth)
                            {
                                sb.Append('\n');
                                lineStart = sb.Length;
                                sb.Append(indent);
                            }
                            else
                                sb.Append(' ');
                        }
                        sb.Append(w);
                    }
                }
                sb.Append(terminator);
                return sb.ToString();
            }

            /// <summary>
            /// Shortens a path to at most maxLength characters for display by putting "..." in
            /// place of the middle and keeping the file name, for example "/data/a/b/c/env.xml"
            /// with 16 becomes "/data.../env.xml".
            /// </summary>
            public static string TrimFileName(string fileName, int maxLength)
            {
                if (fileName == null || fileName.Length <= maxLength)
                    return fileName;

                // With no separator, Math.Max makes the tail the whole name, so keep turns
                // negative and the tail-only branch below is taken.
                int separator = fileName.LastIndexOfAny(new[] { '/', '\\' });
                var tail = fileName.Substring(Math.Max(separator, 0));
                int keep = maxLength - 3 - tail.Length;
                // For example, "/x/averylongname.txt" with maxLength 10 has an 18-character tail,
                // so keep is 10-3-18 = -11 and the result is "..." plus the last 7 characters,
                // "ame.txt".
                if (keep <= 0)
                    return "..." + fileName.Substring(fileName.Length - (maxLength - 3));
                return fileName.Substring(0, keep) + "..." + tail;
            }

            /// <summary>
            /// Splits a line at white space outside quotes.
            /// </summary>
            private static List<string> SplitSqlWords(string line)
            {
                var words = new List<string>();
                var word = new StringBuilder();
                // Holds the quote that opened the current quoted run. The other kind of quote
                // inside it is plain text. The state restarts for each line, so an unclosed quote
                // reaches only to the end of its line.
                char quote = '\0';
                foreach (var c in line)
                {
                    if (quote == '\0' && Char.IsWhiteSpace(c))
                    {
                        if (word.Length != 0)
                            words.Add(word.ToString());
                        word.Length = 0;
                        continue;
                    }
                    if (quote == '\0' && (c == '\'' || c == '"'))
                        quote = c;
                    else if (c == quote)
                        quote = '\0';
                    // Quote marks stay in the word, which lets FormatSql spot a quoted file name
                    // by its leading '"'.
                    word.Append(c);
                }
                if (word.Length != 0)
                    words.Add(word.ToString());
                return words;
            }

            /// <summary>
            /// The comparer is case-insensitive, so "select" matches too. A word with punctuation
            /// attached, such as "FROM(", does not match.
            /// </summary>
            private static readonly HashSet<string> s_reservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "ALL", "AND", "AS", "ASC", "BETWEEN", "BY", "CASE", "CONSTRAINT", "CREATE", "CROSS",
                "DATABASE", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXISTS", "FOREIGN",
                "FROM", "FULL", "GROUP", "HAVING", "IN", "INDEX", "INNER", "INSERT", "INTO", "IS",
                "JOIN", "KEY", "LEFT", "LIKE", "NOT", "NULL", "ON", "OR", "ORDER", "OUTER", "PRIMARY",
                "REFERENCES", "RIGHT", "SELECT", "SET", "TABLE", "THEN", "TOP", "UNION", "UNIQUE",
                "UPDATE", "VALUES", "VIEW", "WHEN", "WHERE", "WITH"
            };
        }
    }

    namespace Metadata
    {
        public partial class LanridorColumnNode
        {
            /// <summary>
            /// A new node starts with a cardinality of zero of UNKNOWN type.
            /// </summary>
            internal LanridorColumnNode(LanridorColumn col, LanridorEnvironmentNode envNode)
            {
                Column = col;
                Node = envNode;
                Cardinality = 0;
                CardinalityType = LanridorCardinalityType.UNKNOWN;
            }

            /// <summary>
            /// Leaves every field at its default: null references, zero cardinality and the enum's
            /// zero value, which need not be UNKNOWN.
            /// </summary>
            internal LanridorColumnNode()
            {
            }
        }
    }
}

#pragma warning restore 1591
