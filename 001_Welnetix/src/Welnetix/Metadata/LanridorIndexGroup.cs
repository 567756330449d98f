/*
 * Keeps a named group of index entries that either belongs to one owner table or spans several
 * tables. Entries are held in an array that AddIndex and the DeleteIndex overloads replace with a
 * new array rather than resizing it. Loading from XML stores only the owner table's name, so
 * UpdateReferences must run afterwards, once the database's tables exist, to set OwnerTable and
 * let each entry resolve its own references. DDL output writes the group with its owner and then
 * each index, qualifying an index by its table name unless that table is the owner.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Welnetix.Metadata
{
    #region LanridorIndexGroup CLASS
    /// <summary>
    /// Index Group
    /// </summary>
    public partial class LanridorIndexGroup
    {
        public LanridorDatabase Database;
        public uint Number;
        public string Name;

        public LanridorTable OwnerTable;
        /// <summary>
        /// Set on the load path from whether an owner table name was stored; the table constructor
        /// leaves it false.
        /// </summary>
        public bool SingleTable;

        public LanridorIndexGroupIndex[] Indexes;

        private string m_ownerTableName;

        /// <summary>
        /// Gets comma (, ) delimited string of the index names used on this index group
        /// </summary>
        public string IndexNames
        {
            get
            {
                // With SingleTable false and entries idxA on T1 and idxB on T2 this yields
                // "T1.idxA,T2.idxB"; the trailing comma is trimmed, and no entries give an empty
                // string.
                StringBuilder sb = new StringBuilder();

                foreach (LanridorIndexGroupIndex igi in Indexes)
                {
                    if (!SingleTable)
                        sb.Append(String.Format("{0}.", igi.Index.Table.Name));
                    sb.Append(igi.Index.Name);

                    sb.Append(",");
                }

                if (sb.Length > 0)
                    --sb.Length;

                return sb.ToString();
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Copies the entries into an array one longer and puts the new, unfilled entry last,
        /// returning it so the caller can set its index; Indexes must not be null.
        /// </summary>
        public LanridorIndexGroupIndex AddIndex()
        {
            LanridorIndexGroupIndex igi = new LanridorIndexGroupIndex(this);

            int n = Indexes.Length;
            LanridorIndexGroupIndex[] igis = new LanridorIndexGroupIndex[n + 1];
            for (int i = 0; i < Indexes.Length; ++i)
                igis[i] = Indexes[i];
            igis[igis.Length - 1] = igi;

            Indexes = igis;
            return igi;
        }

        public void DeleteIndex(LanridorIndex index)
        {
            List<LanridorIndexGroupIndex> igis = new List<LanridorIndexGroupIndex>();

            // Matches by reference, so every entry pointing at the same LanridorIndex is removed.
            foreach (LanridorIndexGroupIndex igi in Indexes)
                if ((object)igi.Index != (object)index)
                    igis.Add(igi);

            // The array is replaced only when at least one entry was removed.
            if (igis.Count != Indexes.Length)
                Indexes = igis.ToArray();

            // The index is cleared from its group even when no entry matched it.
            index.IndexGroup = null;
        }

        public void DeleteIndex(LanridorIndexGroupIndex index)
        {
            List<LanridorIndexGroupIndex> igis = new List<LanridorIndexGroupIndex>();

            foreach (LanridorIndexGroupIndex igi in Indexes)
                if ((object)igi != (object)index)
                    igis.Add(igi);

            if (igis.Count != Indexes.Length)
                Indexes = igis.ToArray();

            // Unlike the other overload, this compares entries themselves, then detaches the
            // removed entry's index from its group.
            index.Index.IndexGroup = null;
        }

        internal LanridorIndexGroup(LanridorTable lanridorTable)
        {
            Database = lanridorTable.Database;
            OwnerTable = lanridorTable;
            // Starts with an empty array so AddIndex, IndexNames and the DDL loop work before any
            // index is added.
            Indexes = new LanridorIndexGroupIndex[0];
        }
        internal unsafe LanridorIndexGroup(LanridorDatabase db, XmlElement idxGroup)
        {
            // Database is kept so UpdateReferences can later find the owner table by name.
            Database = db;
            UpdateData(false, idxGroup);
        }

        internal LanridorIndexGroup()
        {
        }

        internal void CreateDDL(StringBuilder sb, [MarshalAs(UnmanagedType.U1)] bool showOwnerTable)
        {
            sb.Append("index group ");

            if (showOwnerTable && OwnerTable != null)
            {
                LanridorDatabase lanridorDatabase = OwnerTable.Database;

                // With one database the owner reads ("T1")"G1" (; with several, both table and
                // group are qualified by database name, as in ("db"."T1")"db"."G1" (.
                if (lanridorDatabase.Environment.Databases.Length == 1)
                    sb.Append(String.Format("(\"{0}\")\"{1}\" (", OwnerTable.Name, Name));
                else
                    sb.Append(String.Format("(\"{0}\".\"{1}\")\"{2}\".\"{3}\" (", lanridorDatabase.Name, OwnerTable.Name, Database.Name, Name));
            }
            else
                sb.Append(String.Format("\"{0}\" (", Name));

            foreach (LanridorIndexGroupIndex igi in Indexes)
            {
                // Indexes on the owner table, matched by table name, are written bare; all others
                // as "Table"."Index".
                if ((OwnerTable != null) && igi.Index.Table.Name.Equals(OwnerTable.Name))
                    sb.Append(String.Format("\"{0}\", ", igi.Index.Name));
                else
                {
                    LanridorIndex idx = igi.Index;
                    sb.Append(String.Format("\"{0}\".\"{1}\", ", idx.Table.Name, idx.Name));
                }
            }
            // Drops the ", " left after the last index before closing the list.
            sb.Length = sb.Length - 2;
            sb.Append(") ");
        }

        internal void CreateDDL(string fileName, StringBuilder sb)
        {
            // For file "idx.dat" this wraps the group clause into create index group ... in
            // "idx.dat"; followed by a newline.
            sb.Append("create ");
            CreateDDL(sb, true);
            sb.Append(String.Format("in \"{0}\";\n", fileName));
        }

        internal void UpdateReferences()
        {
            // A name that is set but not found among the database's tables throws, so a group
            // never keeps a dangling owner name.
            if (String.IsNullOrEmpty(m_ownerTableName))
                OwnerTable = null;
            else
            {
                LanridorTable ownerTable = Database.FindTable(m_ownerTableName);
                OwnerTable = ownerTable;
                if (ownerTable == null)
                    throw new Exception(String.Format("Unknown owner table name {0}", m_ownerTableName));
            }
            foreach (LanridorIndexGroupIndex igi in Indexes)
                igi.UpdateReferences();
        }

        /// <summary>
        /// A group with an owner table belongs to that table alone; one without spans tables.
        /// </summary>
        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                // Saves the owner as a table name, or null when there is none, which the load path
                // turns back into SingleTable.
                LanridorXml.SetAttribute(e, "number", Number);
                LanridorXml.Add(e, "name", Name);
                LanridorXml.Add(e, "ownerTableName", OwnerTable == null ? null : OwnerTable.Name);
                LanridorXml.AddItems(e, "indexGroupIndexes", "indexGroupIndex", Indexes, (igi, x) => igi.UpdateData(true, x));
                return;
            }

            Number = (uint)LanridorXml.ToNumber(e.GetAttribute("number"));
            Name = LanridorXml.GetString(e, "name");
            m_ownerTableName = LanridorXml.GetString(e, "ownerTableName");
            SingleTable = !String.IsNullOrEmpty(m_ownerTableName);
            // Each entry is built with this group as its parent; its references are resolved only
            // when UpdateReferences runs.
            Indexes = LanridorXml.ReadItems(e, "indexGroupIndexes", "indexGroupIndex", x => new LanridorIndexGroupIndex(this, x));
        }
    }
    #endregion
}
