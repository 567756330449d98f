using System;
using System.Linq;

namespace Welnetix
{
    namespace Metadata
    {
        /// <summary>
        /// <para>
        /// Encapsulates the ODBC standard specification for a column's
        /// datatype.  Provides properties and methods to get values and
        /// manipulate the column datatype.  Includes support for datatypes
        /// with lengths, such as char types.
        /// </para>
        /// </summary>
        public partial class LanridorColumnDatatype
        {
            /// <summary>
            /// A pointer to the column object that this object is associated
            /// to.
            /// </summary>
            public LanridorColumn Column;

            /// <summary>
            /// <para>
            /// Identifies if length is required for this datatype as defined by
            /// the ODBC standard datatype table.
            /// </para>
            /// </summary>
            public bool LengthRequired;

            private LanridorColumnDatatypeType m_datatype;
            private int m_length;
            private LanridorColumnDataclass m_dataclass;
            private int m_oaType;
            private string m_strDatatype;

            /// <summary>
            /// The datatype of this datatype specification
            /// </summary>
            public LanridorColumnDatatypeType Type => m_datatype;

            /// <summary>
            /// <para>
            /// The length of the datatype specification.
            /// </para>
            /// <para>
            ///     Note: If this datatype's property <see
            /// cref="LanridorColumnDatatype.LengthRequired">LengthRequired</see> is
            /// <c>false</c>, then the value of <see
            /// cref="LanridorColumnDatatype.Length">Length</see> will be ignored.
            /// </para>
            /// </summary>
            public int Length
            {
                get
                {
                    return m_length;
                }
                // Setting the length reflows the owning table's column offsets and rebuilds the
                // syntax string, so assign it only after Column is set if offsets must reflect it.
                set
                {
                    m_length = value;
                    // A detached datatype has no table to update; only the syntax string is
                    // refreshed.
                    if (Column != null)
                    {
                        Column.Table.UpdateColumnOffsets();
                    }
                    FormatSyntax();
                }
            }

            /// <summary>
            /// The data classification for thsi datatype specification as
            /// defined by the ODBC standard.
            /// </summary>
            public LanridorColumnDataclass Dataclass => m_dataclass;

            /// <summary>
            /// OmniSQL datatype
            /// </summary>
            public int OaType => m_oaType;

            /// <summary>
            /// Sets the datatype specification for this datatype object based
            /// upon the datatype syntax string passed in.
            /// </summary>
            /// <param name="datatype">
            /// The datatype syntax string from which to derive the datatype
            /// specification for this datatype object.
            /// </param>
            public LanridorColumnDatatype(string datatype)
            {
                // A datatype parsed from a string starts detached from any column, so parsing
                // never touches table offsets.
                Column                                            = null;
                SetDatatype(datatype);
            }

            /// <summary>
            /// Intialize object.
            /// </summary>
            public LanridorColumnDatatype()
            {
            }

            /// <summary>
            /// Sets the datatype of <paramref name="column"/> from a datatype and a length.
            /// </summary>
            public LanridorColumnDatatype(LanridorColumn column, LanridorColumnDatatypeType datatype, int length)
            {
                // The fields are set directly rather than through Length, so a column that is
                // still being built does not reflow its table's offsets.
                Column = column;
                m_datatype = datatype;
                m_length = length;
                LengthRequired = IsLengthRequired(datatype);
                FormatSyntax();
            }

            /// <summary>
            /// Sets the datatype from a syntax string such as "character(20)": a token as
            /// <see cref="TokenString"/> gives it, followed by the length in brackets where the
            /// datatype has one.
            /// </summary>
            public void SetDatatype(string datatype)
            {
                string token = datatype.Trim();
                int length = 0;
                int open = token.IndexOf('(');
                if (open >= 0)
                {
                    length = Int32.Parse(token.Substring(open + 1).TrimEnd(')', ' '));
                    token = token.Substring(0, open).Trim();
                }
                foreach (LanridorColumnDatatypeType type in Enum.GetValues(typeof(LanridorColumnDatatypeType)))
                {
                    if (String.Equals(TokenString(type), token, StringComparison.OrdinalIgnoreCase))
                    {
                        m_datatype = type;
                        m_length = length;
                        LengthRequired = IsLengthRequired(type);
                        FormatSyntax();
                        return;
                    }
                }
                throw new Exception(String.Format("Unknown datatype {0}", datatype));
            }

            /// <summary>
            /// The token of a datatype as the DDL writes it, for example "character".
            /// </summary>
            public static string TokenString(LanridorColumnDatatypeType datatype)
            {
                return datatype.ToString().ToLowerInvariant();
            }

            /// <summary>
            /// Rebuilds the syntax string: the token, with the length in brackets when the
            /// datatype requires one, for example "character(20)" or "int32".
            /// </summary>
            private void FormatSyntax()
            {
                m_strDatatype = LengthRequired
                    ? String.Format("{0}({1})", TokenString(m_datatype), m_length)
                    : TokenString(m_datatype);
            }

            /// <summary>
            /// The character and decimal datatypes take a length; the others have a fixed size.
            /// </summary>
            private static bool IsLengthRequired(LanridorColumnDatatypeType datatype)
            {
                switch (datatype)
                {
                    case LanridorColumnDatatypeType.ASCII:
                    case LanridorColumnDatatypeType.CHARACTER:
                    case LanridorColumnDatatypeType.STRING:
                    case LanridorColumnDatatypeType.STRINGA:
                    case LanridorColumnDatatypeType.VARYING:
                    case LanridorColumnDatatypeType.VARCHAR:
                    case LanridorColumnDatatypeType.TEXT:
                    case LanridorColumnDatatypeType.MEMO:
                    case LanridorColumnDatatypeType.NUMBER:
                    case LanridorColumnDatatypeType.NUMERIC:
                        return true;
                }
                return false;
            }

            /// <summary>
            /// <para>
            /// Sets the datatype represented in this LanridorColumnDatatype object
            /// to be the same as the datatype specification represented by
            /// <paramref name="source"/>.
            /// </para>
            /// </summary>
            /// <param name="source">
            /// The LanridorColumnDatatype object whose datatype specification should
            /// be used to update this object.
            /// </param>
            public void SetDatatype(LanridorColumnDatatype source)
            {
                // An existing column link is kept; the source's column is adopted only when this
                // object has none, so copying never moves a datatype to another table.
                if (Column == null)
                {
                    Column                                        = source.Column;
                }

                // Fields are copied directly rather than through Length, so the syntax string is
                // taken from the source instead of being rebuilt, and offsets are updated once
                // below.
                m_datatype                                        = source.m_datatype;
                m_length                                          = source.m_length;
                m_oaType                                          = source.m_oaType;
                m_dataclass                                       = source.m_dataclass;
                LengthRequired                                    = source.LengthRequired;
                m_strDatatype                                     = source.m_strDatatype;

                // Offsets are recomputed after every field is copied, so the table never sees a
                // half-copied datatype.
                if (Column != null)
                {
                    Column.Table.UpdateColumnOffsets();
                }
            }

            /// <summary>
            /// Returns the string representation of this datatype
            /// specification.
            /// </summary>
            public override string ToString()
            {
                // Returns the cached syntax string; on an object built with the parameterless
                // constructor this stays null until a datatype is set.
                return m_strDatatype;
            }
        }
    }
}
