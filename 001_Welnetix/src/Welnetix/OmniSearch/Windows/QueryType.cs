namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// The kind of a new query window, which sets the SQL it starts with on its table.
    /// </summary>
    public enum QueryType
    {
        /// <summary>select * from T</summary>
        SelectFromTable,
        /// <summary>select count(*) from T</summary>
        ActiveCount,
        /// <summary>select * from T where ... (the search is for the user to write)</summary>
        PowerSearch,
        /// <summary>an empty SQL window</summary>
        SQLWindow,
    }
}
