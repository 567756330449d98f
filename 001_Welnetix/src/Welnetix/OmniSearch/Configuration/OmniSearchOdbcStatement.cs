using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Welnetix.OmniSearch.Configuration
{
    /// <summary>
    /// The whole result of one query, read in full. The engine sends it as lines: the column names,
    /// then one type letter per column (S text, I integer, D number, T time "yyyy-MM-dd HH:mm:ss.fff"
    /// local, B base64 bytes), then the rows; values are separated by tabs, "\N" is NULL and tab,
    /// newline, carriage return and backslash are escaped with a backslash.
    /// NULL reads as "", 0 or DateTime.MinValue.
    /// </summary>
    public class OmniSearchOdbcStatement
    {
        public const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

        OmniSearchOdbc _odbc;
        string[] _names;
        string _types;
        List<string[]> _rows;
        int _row;

        internal OmniSearchOdbcStatement(OmniSearchOdbc odbc, string result)
        {
            _odbc = odbc;
            Load(result);
        }

        public int FieldCount
        {
            get { return _names.Length; }
        }

        public string GetName(int ordinal)
        {
            return _names[ordinal];
        }

        /// <summary>
        /// Runs another query on the same connection and reads its result into this statement.
        /// </summary>
        public void ExecuteQuery(string sql, bool option)
        {
            Load(_odbc.Request("QUERY", sql));
        }

        public bool Read()
        {
            if (_row < _rows.Count)
                _row++;
            return _row < _rows.Count;
        }

        public string GetString(int ordinal, bool nullAsEmpty)
        {
            return Value(ordinal) ?? (nullAsEmpty ? String.Empty : null);
        }

        public int GetInt32(int ordinal)
        {
            return (int)GetInt64(ordinal);
        }

        public long GetInt64(int ordinal)
        {
            var value = Value(ordinal);
            long result;
            if (value == null)
                return 0;
            if (Int64.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return (long)Double.Parse(value, CultureInfo.InvariantCulture);
        }

        public double GetDouble(int ordinal)
        {
            var value = Value(ordinal);
            return value == null ? 0 : Double.Parse(value, CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTime(int ordinal)
        {
            var value = Value(ordinal);
            return value == null ? DateTime.MinValue : DateTime.ParseExact(value, TIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A column of seconds shown as "m:ss", or "h:mm:ss" from one hour on; "" for NULL.
        /// </summary>
        public string GetElapsed(int ordinal)
        {
            if (Value(ordinal) == null)
                return String.Empty;
            var time = TimeSpan.FromSeconds(GetDouble(ordinal));
            return time.Hours == 0 ? String.Format("{0}:{1:00}", time.Minutes, time.Seconds)
                                   : String.Format("{0}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Copies up to length bytes of a binary column, from fieldOffset on, into buffer; returns
        /// the number copied.
        /// </summary>
        public long GetBytes(int ordinal, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            var value = Value(ordinal);
            if (value == null)
                return 0;
            var bytes = _types[ordinal] == 'B' ? Convert.FromBase64String(value) : Encoding.UTF8.GetBytes(value);
            var count = (int)Math.Max(0, Math.Min(length, bytes.Length - fieldOffset));
            Array.Copy(bytes, fieldOffset, buffer, bufferOffset, count);
            return count;
        }

        /// <summary>
        /// The first column of every row not read yet, joined into one text.
        /// </summary>
        public string ReadToEnd()
        {
            var text = new StringBuilder();
            while (Read())
                text.Append(GetString(0, true));
            return text.ToString();
        }

        string Value(int ordinal)
        {
            return _rows[_row][ordinal];
        }

        void Load(string result)
        {
            var lines = result.Split('\n');
            _names = lines[0].Length == 0 ? new string[0] : Split(lines[0]);
            _types = lines.Length > 1 ? lines[1] : String.Empty;
            _rows = new List<string[]>();
            for (int i = 2; i < lines.Length - 1; i++)
                _rows.Add(Split(lines[i]));
            _row = -1;
        }

        static string[] Split(string line)
        {
            var values = line.Split('\t');
            for (int i = 0; i < values.Length; i++)
                values[i] = Unescape(values[i]);
            return values;
        }

        internal static string Escape(string value)
        {
            if (value == null)
                return "\\N";
            return value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        internal static string Unescape(string value)
        {
            if (value == "\\N")
                return null;
            if (value.IndexOf('\\') < 0)
                return value;
            var text = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                var c = value[i];
                if (c == '\\' && ++i < value.Length)
                {
                    c = value[i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                text.Append(c);
            }
            return text.ToString();
        }
    }
}
