/*
 * Links an index group to one of the database's indexes and keeps that index's IndexGroup
 * back-reference in step with the link. A member built for a live group claims the first index in
 * table order that has no group yet. A member read from XML only stores the index and table names;
 * UpdateReferences must then run, once the database's tables exist, to resolve those names into
 * Index. Saving writes the number plus names taken from the resolved Index, so Index must be set
 * before a save.
 */
using System;
using System.Data.Odbc;
using System.Xml;
namespace Welnetix.Metadata
{
    //-----------------------------------------------------------------------------
    // IndexGroupIndex are the indexes pertaining to each index group
    //-----------------------------------------------------------------------------
    public partial class LanridorIndexGroupIndex
    {
        public LanridorIndexGroup IndexGroup;
        public UInt32 Number;
        public LanridorIndex Index;

        /// <summary>
        /// Index and table names read from XML, held only until UpdateReferences looks them up.
        /// </summary>
        string m_name;
        string m_tableName;

        /// <summary>
        /// Moves membership: the current index loses its group link before the new one gets it, so
        /// the two indexes never both point at this group afterwards. Index must already be set.
        /// </summary>
        public void UpdateIndex(LanridorIndex lanridorIndex)
        {
            Index.IndexGroup = null;
            Index = lanridorIndex;
            lanridorIndex.IndexGroup = IndexGroup;
        }

        /// <summary>
        /// Claims the first index whose IndexGroup is null and marks it as belonging to indexGroup;
        /// if every index is taken, Index stays null. An empty group needs at least one table in
        /// the database.
        /// </summary>
        internal LanridorIndexGroupIndex(LanridorIndexGroup indexGroup)
        {
            IndexGroup = indexGroup;
            Index = null;
            int num = 0;
            var indexes = indexGroup.Indexes;
            LanridorTable Table;
            int length = (indexes).Length;
            // A new member continues from the table of the group's last index; an empty group, or
            // one whose last member found no index, starts at the first table, and num then points
            // at the next table to try.
            if (length != 0 && indexes[length - 1].Index != null)
            {
                LanridorIndexGroupIndex lanridorIndexGroupIndex = indexes[length - 1];
                Table = lanridorIndexGroupIndex.Index.Table;
            }
            else
            {
                Table = indexGroup.Database.Tables[0];
                num = 1;
            }
            // Example: the last member's index is in Tables[2], so Tables[2] is scanned first,
            // then Tables[0], Tables[1], Tables[2] again and so on, until an index is claimed or
            // num reaches the table count. Starting from Tables[0], num is 1, so each table is
            // scanned once.
            do
            {
                var indexes2 = Table.Indexes;
                for (int i = 0; i < indexes2.Length; i++)
                {
                    LanridorIndex lanridorIndex = indexes2[i];
                    if (lanridorIndex.IndexGroup == null)
                    {
                        Index = lanridorIndex;
                        lanridorIndex.IndexGroup = indexGroup;
                        break;
                    }
                }
                var tables = indexGroup.Database.Tables;
                if (num >= tables.Length)
                {
                    break;
                }
                Table = tables[num];
                num++;
            }
            while (Index == null);
        }

        internal unsafe LanridorIndexGroupIndex(LanridorIndexGroup indexGroup, XmlElement idx)
        {
            IndexGroup = indexGroup;
            UpdateData(false, idx);
        }
        internal LanridorIndexGroupIndex()
        {
        }

        /// <summary>
        /// Throws on an empty name or an unknown table or index. Index is assigned before the null
        /// test, so an unknown index leaves it null. On success the index is tied back to this
        /// group.
        /// </summary>
        internal void UpdateReferences()
        {
            if (String.IsNullOrEmpty(m_tableName))
                throw new Exception("Null table name");

            if (String.IsNullOrEmpty(m_name))
                throw new Exception("Null index name");

            var index = IndexGroup.Database.FindTable(m_tableName);
            if (index == null)
                throw new Exception(String.Format("Unknown table {0}", m_tableName));

            var idx = index.FindIndex(m_name);
            Index = idx;
            if (idx == null)
                throw new Exception(String.Format("Unknown index {0}", m_name));
            idx.IndexGroup = IndexGroup;
        }

        /// <summary>
        /// With save true, writes the number attribute and the name and tableName elements from
        /// Index. With save false, reads them back into Number and the private name fields.
        /// </summary>
        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                LanridorXml.SetAttribute(e, "number", Number);
                LanridorXml.Add(e, "name", Index.Name);
                LanridorXml.Add(e, "tableName", Index.Table.Name);
                return;
            }

            Number = (UInt32)LanridorXml.ToNumber(e.GetAttribute("number"));
            m_name = LanridorXml.GetString(e, "name");
            m_tableName = LanridorXml.GetString(e, "tableName");
        }
    }
}
