using System;
using System.Collections.Generic;
using System.Xml;

namespace Welnetix.Metadata
{
    #region LanridorDatabase CLASS
    /// <summary>
    /// A database of an environment: its nodes, tables and index groups.
    /// </summary>
    public partial class LanridorDatabase
    {
        public LanridorEnvironment Environment;
        public string Name;
        public LanridorDatabaseNode[] Nodes;
        public LanridorTable[] Tables;

        // Every index group of the database; a table lists its own single-table groups too.
        public LanridorIndexGroup[] IndexGroups;

        public LanridorIndexGroup[] MultiTableIndexGroups
        {
            get
            {
                var list = new List<LanridorIndexGroup>();
                foreach (var indexGroup in IndexGroups)
                    if (!indexGroup.SingleTable)
                        list.Add(indexGroup);
                return list.ToArray();
            }
        }

        /// <summary>
        /// A new database has one node per environment node, or a single unnamed node in a simple
        /// environment, and no tables.
        /// </summary>
        internal LanridorDatabase(LanridorEnvironment env)
        {
            Environment = env;
            Name = "NEW_DATABASE";
            var envNodes = env.Nodes;
            Nodes = new LanridorDatabaseNode[Math.Max(1, envNodes.Length)];
            for (int i = 0; i < Nodes.Length; i++)
                Nodes[i] = new LanridorDatabaseNode(this, i < envNodes.Length ? envNodes[i] : null);
            Tables = new LanridorTable[0];
            IndexGroups = new LanridorIndexGroup[0];
        }

        internal LanridorDatabase(LanridorEnvironment env, XmlElement e)
        {
            Environment = env;
            UpdateData(false, e);
        }

        public LanridorTable FindTable(string tableName)
        {
            foreach (var table in Tables)
                if (table.Name.Equals(tableName))
                    return table;
            return null;
        }

        public LanridorTable AddTable()
        {
            var table = new LanridorTable(this);
            var dest = new LanridorTable[Tables.Length + 1];
            Tables.CopyTo(dest, 0);
            dest[dest.Length - 1] = table;
            Tables = dest;
            return table;
        }

        /// <summary>
        /// Removes the table with its index groups; the other tables then drop the constraints
        /// and prejoins that point to it.
        /// </summary>
        public void DeleteTable(LanridorTable table)
        {
            table.DeleteAllIndexGroups();
            var list = new List<LanridorTable>(Tables);
            list.Remove(table);
            Tables = list.ToArray();
            foreach (var t in Tables)
                t.FixReferences();
        }

        public void AddIndexGroup(LanridorIndexGroup indexGroup)
        {
            var dest = new LanridorIndexGroup[IndexGroups.Length + 1];
            IndexGroups.CopyTo(dest, 0);
            dest[dest.Length - 1] = indexGroup;
            IndexGroups = dest;
        }

        public void DeleteIndexGroup(LanridorIndexGroup indexGroup)
        {
            IndexGroups = Module1.czr(IndexGroups, indexGroup);
        }

        public void DeleteIndexGroups(LanridorIndexGroup[] indexGroups)
        {
            foreach (var indexGroup in indexGroups)
                DeleteIndexGroup(indexGroup);
        }

        /// <summary>
        /// Loads the nodes, then the tables, then the index groups, which name tables.
        /// </summary>
        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                LanridorXml.Add(e, "name", Name);
                LanridorXml.AddItems(e, "nodes", "node", Nodes, (node, x) => node.UpdateData(true, x));
                LanridorXml.AddItems(e, "indexGroups", "indexGroup", IndexGroups, (indexGroup, x) => indexGroup.UpdateData(true, x));
                LanridorXml.AddItems(e, "tables", "table", Tables, (table, x) => table.UpdateData(true, x));
                return;
            }

            Name = LanridorXml.GetString(e, "name");
            Nodes = LanridorXml.ReadItems(e, "nodes", "node", x => new LanridorDatabaseNode(this, x));
            Tables = LanridorXml.ReadItems(e, "tables", "table", x => new LanridorTable(this, x));
            IndexGroups = LanridorXml.ReadItems(e, "indexGroups", "indexGroup", x => new LanridorIndexGroup(this, x));
        }
    }
    #endregion
}
