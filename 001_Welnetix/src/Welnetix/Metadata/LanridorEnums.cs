/*
 * Enums that name the kinds and settings of indexes, tables, databases, constraints, nodes and
 * columns in the metadata. LanridorXml.ToEnum turns a stored name back into a member with
 * Enum.Parse, which matches names case-sensitively. Renaming or recasing a member therefore stops
 * XML written with the old name from loading. An absent value takes the default that the caller
 * passes.
 */
namespace Welnetix.Metadata
{
    // The members are the names that the library and the administrator use. The DDL writers and
    // the environment XML print a member's name, and the combo boxes list the members in the
    // order of their values, so the first member of each enum is also its zero value.

    public enum LanridorIndexType
    {
        /// <summary>
        /// None is the zero value, so an index type that is never set shows as None.
        /// </summary>
        None,
        Welnetix,
        QuickText,
        FullText,
        Custom,
        NATIVE,
        Alpha,
        Standalone,
        Compound,
        Keyword,
        Phonetic3,
        Phonetic4,
        Unchecked,
        SwitchColumn
    }

    public enum LanridorIndexOptionType
    {
        Bitmap,
        Exclude,
        Keywording,
        Phonetic,
        Prejoin,
        PrejoinRecordComplex,
        Proximity,
        Standalone
    }

    public enum LanridorIndexCaseType
    {
        DEFAULT,
        CaseInsensitive,
        CaseSensitive
    }

    public enum LanridorIndexStateType
    {
        UNKNOWN
    }

    public enum LanridorIndexMaintenanceType
    {
        WELNETIX
    }

    public enum LanridorTableCachingType
    {
        DEFAULT,
        DYNAMIC
    }

    public enum LanridorTableType
    {
        TABLE,
        Summary
    }

    public enum LanridorTablePersistenceType
    {
    }

    public enum LanridorDatabaseType
    {
        /// <summary>
        /// The names keep their lower case because the member name itself is what the XML and the
        /// DDL write.
        /// </summary>
        file,
        odbc,
        odbc_mysql,
        odbc_sqlsrv,
        oracle
    }

    public enum LanridorDatabaseSubType
    {
        UNKNOWN,
        access
    }

    public enum LanridorConstraintType
    {
        PRIMARY,
        Foreign,
        Unique
    }

    public enum LanridorEnvironmentNodeType
    {
        PARTITIONED
    }

    /// <summary>
    /// Members take their values by position, with Undefined at zero. Inserting a member changes
    /// every later member's value and its place in the combo list.
    /// </summary>
    public enum LanridorColumnDatatypeType
    {
        Undefined,
        ASCII,
        CHARACTER,
        DATE,
        DATETIME,
        DATETIME2,
        TIME,
        STRING,
        STRINGA,
        VARYING,
        VARCHAR,
        TEXT,
        MEMO,
        DOUBLE,
        FLOAT,
        NATURAL,
        REAL,
        BOOLEAN,
        INTEGER,
        UNSIGNED,
        INT8,
        INT16,
        INT32,
        INT64,
        UINT8,
        UINT16,
        INT,
        LONG,
        SHORT,
        UINT32,
        UINT,
        ULONG,
        NUMBER,
        NUMERIC,
        UINT64,
        USHORT
    }

    public enum LanridorColumnDataclass
    {
    }

    public enum LanridorColumnFormatType
    {
        empty
    }

    public enum LanridorColumnType
    {
        NATIVE
    }

    public enum LanridorDomainType
    {
        NONE
    }

    public enum LanridorDataClassType
    {
        DEFAULT
    }

    public enum LanridorCardinalityType
    {
        UNKNOWN
    }
}
