// Stands in for the Welnetix search engine server: a result set as the engine sends it (see
// OmniSearchOdbcStatement): column names, one type letter per column (S text, I integer,
// D number, T time, B base64 bytes), then the rows; tab-separated, "\N" for NULL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Welnetix.Stub
{
    class Result
    {
        public string[] Names;
        public string Types;
        public List<object[]> Rows = new List<object[]>();
        public int Count;   // what EXEC answers: the rows, or the id asked for

        public Result(string names, string types) : this(names.Split(','), types)
        {
        }

        public Result(string[] names, string types)
        {
            Names = names;
            Types = types;
        }

        public Result Add(params object[] row)
        {
            Rows.Add(row);
            Count = Rows.Count;
            return this;
        }

        public static Result Id(string name, int id)
        {
            var result = new Result(name, "I").Add(id);
            result.Count = id;
            return result;
        }

        public string Encode()
        {
            var text = new StringBuilder();
            text.Append(String.Join("\t", Array.ConvertAll(Names, Escape))).Append('\n').Append(Types).Append('\n');
            foreach (var row in Rows)
                text.Append(String.Join("\t", Array.ConvertAll(row, Format))).Append('\n');
            return text.ToString();
        }

        static string Format(object value)
        {
            if (value == null)
                return "\\N";
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            return Escape(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        public static string Unescape(string value)
        {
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
