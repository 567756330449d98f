#pragma warning disable 1591

namespace Welnetix
{
    namespace Library
    {
        /// <summary>
        /// Holds the client library version as a compile-time constant, so referencing assemblies
        /// embed its value when they are built.
        /// </summary>
        public class Version
        {
            public const string Number = "6.0.4.1";
        }

        public partial class LanridorDL
        {
            /// <summary>
            /// These codes are public static fields rather than constants, so any caller can
            /// reassign them; callers compare against them at run time.
            /// </summary>
            public static int OACLI_MSG_CONNECTION_FAILED = 17808;
            public static int OACLI_MSG_TIMEOUT_OCCURRED = 10165;
            public static int OACLI_MSG_FILE_EXISTS = 10116;
            public static int OACLI_MSG_END_OF_DATA = 11032;
            /// <summary>
            /// License type codes are not in tier order; trial is 4 while extended trial is 1, so
            /// never compare them by magnitude.
            /// </summary>
            public static int OACLI_LICENSE_TYPE_TRIAL = 4;
            public static int OACLI_LICENSE_TYPE_EXTENDED_TRIAL = 1;
            public static int OACLI_LICENSE_TYPE_DEVELOPER = 2;
            public static int OACLI_LICENSE_TYPE_ENTERPRISE_CLASS = 3;
            public static int OACLI_LICENSE_TYPE_STARTER = 5;
            public static int OACLI_LICENSE_TYPE_SMALL_BUSINESS = 6;
            public static int OACLI_LICENSE_TYPE_ENTERPRISE = 7;

            /// <summary>
            /// Lays out a statement for display, wrapping at 128 columns and ending it with a
            /// semicolon.
            /// </summary>
            public static string FormatSql(string stmt)
            {
                return FormatSql(stmt, "PAGEWIDTH=128 TERMINATOR=';'");
            }

            /// <summary>
            /// Produces compact storage form through the same formatter, with a wider 256 page
            /// width, no layout and lowercase reserved words.
            /// </summary>
            public static string UnformatSql(string stmt)
            {
                return FormatSql(stmt, "PAGEWIDTH=256 UNFORMATTED RESERVEDWORDS=LOWER");
            }
        }
    }

    namespace Metadata
    {
        public partial class LanridorColumnNode
        {
            /// <summary>
            /// A new placement starts with zero cardinality and an unknown cardinality type until
            /// the data dictionary supplies them.
            /// </summary>
            internal LanridorColumnNode(LanridorColumn col, LanridorEnvironmentNode envNode)
            {
                Column = col;
                Node = envNode;
                Cardinality = 0;
                CardinalityType = LanridorCardinalityType.UNKNOWN;
            }

            internal LanridorColumnNode()
            {
            }
        }
    }
}

#pragma warning restore 1591
