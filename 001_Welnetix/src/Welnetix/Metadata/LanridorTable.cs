/*
 * Holds one table's metadata: catalogue fields, statistics, and arrays of columns, indexes,
 * constraints, nodes, partitions, prejoined parents and index groups, together with the operations
 * that edit and render them. Arrays grow and shrink by building a new array and reassigning the
 * field, and most lookups and removals match by name with ordinal string comparison. Loading goes
 * through UpdateData(false), which leaves names unresolved until UpdateReferences,
 * SetupIndexGroups and SetupForeignReferences fill in the links. Column edits recompute offsets
 * and RecordLength through UpdateColumnOffsets. CreateDDL walks nodes, columns, constraints,
 * indexes and groups to build a create table statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Welnetix.Metadata
{
    public partial class LanridorTable
    {
        public static int  MAXSIZE_NAME = 64;
        /// <summary>
        /// Name given to tables made by the public constructor.
        /// </summary>
        public static string NEW_TABLE  = "NEW_TABLE";

        //-----------------------------------------------------------------------------
        // CCI elements
        //-----------------------------------------------------------------------------
        public LanridorDatabase          Database;        // Owner database
        public UInt32               Number;          // TABLE_NUMBER CHAR(6) UNSIGNED NOT NULL
        public int                  NativeRecordLength; // RECORD_LENGTH_NATIVE     CHAR(6) UNSIGNED NOT NULL
        public LanridorDomainType WelnetixTableType;  // TYPE_WELNETIX             CHAR(10) UNSIGNED NOT NULL
        public int                  RecordLength;    // RECORD_LENGTH            CHAR(7) UNSIGNED NOT NULL
        public LanridorTablePersistenceType Persistence; // TABLE_PERSISTENCE        CHAR(6) UNSIGNED NOT NULL
        public LanridorTableType Type;
        public string Name;
        public string As;
        /// <summary>
        /// True when the loaded element carried a type attribute. It makes saving write the type
        /// even when it is TABLE, so an explicit attribute survives a load and save.
        /// </summary>
        private bool m_typePresent = false;

        //-----------------------------------------------------------------------------
        // MDS
        //-----------------------------------------------------------------------------
        public UInt32               Cardinality;     // CARDINALITY              CHAR(12) UNSIGNED
        public UInt64               NumKeywords;     // NUM_KEYWORDS             CHAR(20) UNSIGNED
        public UInt32               BuildElapsed;    // BUILD_ELAPSED            CHAR(12) UNSIGNED NOT NULL
        public DateTime             DateBuilt;       // DATE_BUILT               CHAR(19)
        public UInt64               Filesize;        // FILESIZE                 CHAR(16) UNSIGNED NOT NULL
        public UInt64               IndexFilesize;   // INDEXFILE_SIZE           CHAR(16) UNSIGNED NOT NULL
        public DateTime             DateModified;    // LAST_MODIFIED            CHAR(19)

        // Prejoined Tables TABLE_STRUCTURE_PREJOIN
        public LanridorPrejoinedTable[] PrejoinedTables;

        // Table Nodes: TABLE_NODE_MAP
        public LanridorTableNode[] Nodes;

        // Constraints: CONSTRAINT_ENTRY
        public LanridorConstraint[] Constraints;

        // Indexes: INDEX_ENTRY
        public LanridorIndex[] Indexes;

        // Partitions: PARTITION_ENTRY
        public LanridorTablePartition[] Partitions;

        // Columns: COLUMN_ENTRY
        public LanridorColumn[] Columns;

        // Index Groups: INDEX_GROUP_ENTRY
        public LanridorIndexGroup[] IndexGroups;

        //-----------------------------------------------------------------------------
        // Navigation
        //-----------------------------------------------------------------------------
        public String DisplayName
        {
            // Qualifies the name with the database name unless the environment holds exactly one
            // database. With databases SALES and HR, table ORDERS shows as SALES.ORDERS; with only
            // SALES it shows as ORDERS. CreateDDL uses the same rule for its quoted names.
            get 
            {
                var db = Database;
                var env = db.Environment;

                if (env.Databases.Length != 1)
                    return String.Format("{0}.{1}", db.Name, Name);
                else
                    return Name;
            }
        }
        public bool HasParentTables
        {
            // True as soon as any constraint has a PrimaryReference; an empty Constraints array
            // gives false.
            get
            {
                foreach (var constraint in Constraints)
                    if (constraint.PrimaryReference != null)
                        return true;

                return false;
            }
        }
        public LanridorTable[] ParentTables
        {
            // Collects the table of each constraint's PrimaryReference in constraint order, adding
            // each table once. Two constraints pointing at the same parent yield one entry.
            get
            {
                var childTables = new List<LanridorTable>();
                foreach (var constraint in Constraints)
                {
                    var primaryReference = constraint.PrimaryReference;
                    if (primaryReference != null)
                        if (!childTables.Contains(primaryReference.Table))
                            childTables.Add(constraint.PrimaryReference.Table);
                }
                return childTables.ToArray();
            }
        }
        public int WelnetixIndexCount
        {
            // Counts every index whose type is not NATIVE.
            get
            {
                int count = 0;
                foreach (var index in Indexes)
                    if (index.Type != LanridorIndexType.NATIVE)
                        count++;
                return count;
            }
        }

        public bool AllNodesSame
        {
            get
            {
                var nodes = Nodes;
                int length = nodes.Length;
                // A single node counts as not "all same", so CreateDDL takes the per-node path and
                // emits the node with its name; an empty node array takes that path too and emits
                // no node.
                if (length <= 1)
                    return false;
                // Compares each node with its predecessor; any differing adjacent pair sends
                // CreateDDL down the per-node path.
                for (int i = 1; i < length; i++)
                    if (!nodes[i - 1].hasSameInfo(nodes[i]))
                        return false;
                return true;
            }
        }

        public int ColumnCount
        {
            // Resizes Columns to value, keeping the first min(old, new) columns and filling new
            // slots with fresh columns owned by this table, then recomputes offsets. Example: 3
            // columns set to 5 keeps columns 0 to 2 and adds two new ones. Set to 2, it keeps
            // columns 0 and 1, and the second loop does not run. An equal value returns without
            // change.
            set
            {
                int i;
                var length = Columns.Length;
                if (value == length)
                    return;

                var cols = new LanridorColumn[value];
                int min = (length <= value ? length : value);

                for (i = 0; i < min; i++)
                    cols[i] = Columns[i];

                for (i = Columns.Length; i < value; i++)
                    cols[i] = new LanridorColumn(this);

                Columns = cols;
                UpdateColumnOffsets();
            }
        }
        public bool isReferenced
        {
            // True when any constraint of this table lists at least one foreign reference.
            get
            {
                foreach (var constraint in Constraints)
                    if (constraint.ForeignReferences.Length > 0)
                        return true;

                return false;
            }
        }

        internal unsafe LanridorTable(LanridorDatabase db, XmlElement tbl)
        {
            Database = db;
            UpdateData(false, tbl);
        }
        internal LanridorTable()
        {
        }
        /// <summary>
        /// Builds a table named NEW_TABLE with one table node per database node, in the database's
        /// node order. Every other array starts empty rather than null, so the members that walk
        /// these arrays can run at once.
        /// </summary>
        public LanridorTable(LanridorDatabase db)
        {
            Database = db;
            Number = 0;
            NativeRecordLength = 0;
            WelnetixTableType = LanridorDomainType.NONE;
            RecordLength = 0;
            Name = NEW_TABLE;
            As = null;
            m_typePresent = false;
            Type = LanridorTableType.TABLE;
            Cardinality = 0;
            NumKeywords = 0;
            BuildElapsed = 0;
            DateBuilt = DateTime.MinValue;
            Filesize = 0;
            IndexFilesize = 0;
            DateModified = DateTime.MinValue;

            PrejoinedTables = new LanridorPrejoinedTable[0];

            var dbNodes = Database.Nodes;
            Nodes = new LanridorTableNode[dbNodes.Length];
            for (int i = 0; i < Database.Nodes.Length; i++)
            {
                LanridorTableNode node = new LanridorTableNode(this, Database.Nodes[i]);
                Nodes[i] = node;
            }
            Constraints = new LanridorConstraint[0];
            Indexes = new LanridorIndex[0];
            Partitions = new LanridorTablePartition[0];
            IndexGroups = new LanridorIndexGroup[0];
            Columns = new LanridorColumn[0];
        }

        public override string ToString()
        {
            return Name;
        }


        /// <summary>
        /// Returns the first node whose environment node has exactly this name, skipping nodes with
        /// no environment node; null when none matches.
        /// </summary>
        public LanridorTableNode FindNode(String nodeName)
        {
            LanridorTableNode result = null;
            LanridorTableNode[] nodes = Nodes;
            for (int i = 0; i < nodes.Length; i++)
            {
                LanridorTableNode type = nodes[i];
                LanridorEnvironmentNode node = type.Node;
                if (node != null && node.Name.Equals(nodeName))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Appends to a copied array one element longer. An array taken from Nodes earlier keeps
        /// the old contents; the other Add methods work the same way.
        /// </summary>
        public LanridorTableNode AddNode()
        {
            var node = new LanridorTableNode(this);
            var len = Nodes.Length;
            LanridorTableNode[] dest = new LanridorTableNode[len + 1];
            for (int i = 0; i < len; i++)
                dest[i] = Nodes[i];
            dest[dest.Length - 1] = node;
            Nodes = dest;
            return node;
        }
        /// <summary>
        /// Drops an environment node throughout the table: from indexes and columns first, then
        /// from the node list. A table with one node keeps that node but clears its environment
        /// link, so it never loses its last node. With two or more, every node whose environment
        /// node has the same name is removed, and null entries are dropped too.
        /// </summary>
        internal void DeleteNode(LanridorEnvironmentNode envNode)
        {
            var indexes = Indexes;
            for (int i = 0; i < indexes.Length; i++)
                indexes[i].DeleteNode(envNode);

            var cols = Columns;
            for (int i = 0; i < cols.Length; i++)
                cols[i].DeleteNode(envNode);

            var len = Nodes.Length;
            if (len == 0)
                return;

            if (len == 1)
            {
                Nodes[0].Node = null;
                return;
            }
                
            var newNodes = new List<LanridorTableNode>();
            foreach (var node in Nodes)
            {
                if (node == null)
                    continue;
                if (node.Node.Name.Equals(envNode.Name))
                    continue;

                newNodes.Add(node);
            }
            Nodes = newNodes.ToArray();
        }
        /// <summary>
        /// Removes every node whose environment node shares tableNode's environment name, not only
        /// tableNode itself. Unlike the internal overload, it leaves indexes and columns alone and
        /// can empty the array.
        /// </summary>
        public void DeleteNode(LanridorTableNode tableNode)
        {
            List<LanridorTableNode>  newList = new List<LanridorTableNode>();
            foreach( LanridorTableNode node in Nodes)
            {
                if (node.Node.Name.Equals(tableNode.Node.Name))
                    continue;
                newList.Add(node);
            }
            Nodes = newList.ToArray();
        }

        /// <summary>
        /// Returns the first constraint with exactly this name, or null.
        /// </summary>
        public LanridorConstraint FindConstraint(string constraintName)
        {
            LanridorConstraint result = null;
            LanridorConstraint[] constraints = Constraints;
            for (int i = 0; i < constraints.Length; i++)
            {
                LanridorConstraint type = constraints[i];
                if (type.Name.Equals(constraintName))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Creates the constraint for this table and appends it last.
        /// </summary>
        public LanridorConstraint AddConstraint()
        {
            var constraint = new LanridorConstraint(this);
            var len = Constraints.Length;
            LanridorConstraint[] dest = new LanridorConstraint[len + 1];
            for (int i = 0; i < len; i++)
                dest[i] = Constraints[i];
            dest[dest.Length - 1] = constraint;
            Constraints = dest;
            return constraint;
        }
        /// <summary>
        /// Each constraint listed as a foreign reference is deleted from its own table first, with
        /// updatePrimary false, so those deletions do not go back and edit this constraint's
        /// references. updatePrimary then detaches this constraint from its own primary. updateList
        /// removes it from Constraints by name, which drops every constraint sharing that name.
        /// </summary>
        internal void DeleteConstraint(LanridorConstraint lanridorConstraint, bool updatePrimary, bool updateList)
        {
            var foreignReferences = lanridorConstraint.ForeignReferences;
            for (int i = 0; i < foreignReferences.Length; i++)
            {
                LanridorConstraint type2 = foreignReferences[i];
                type2.Table.DeleteConstraint(type2, false, true);
            }
            if (updatePrimary)
            {
                LanridorConstraint lanridorConstraint2 = lanridorConstraint.PrimaryReference;
                if (lanridorConstraint2 != null)
                {
                    lanridorConstraint2.DeleteForeignReference(lanridorConstraint);
                }
            }
            if (updateList)
            {
                List<LanridorConstraint> list = new List<LanridorConstraint>();
                LanridorConstraint[] constraints = Constraints;
                for (int i = 0; i < constraints.Length; i++)
                {
                    LanridorConstraint lanridorConstraint3 = constraints[i];
                    if (!lanridorConstraint3.Name.Equals(lanridorConstraint.Name))
                    {
                        list.Add(lanridorConstraint3);
                    }
                }
                Constraints = list.ToArray();
            }
        }
        /// <summary>
        /// Deletes the constraint with both steps on: it is detached from its primary and removed
        /// from the list.
        /// </summary>
        public void DeleteConstraint(LanridorConstraint lanridorConstraint)
        {
            DeleteConstraint(lanridorConstraint, true, true);
        }

        /// <summary>
        /// Returns the first index with exactly this name, or null.
        /// </summary>
        public LanridorIndex FindIndex(string indexName)
        {
            LanridorIndex result = null;
            LanridorIndex[] indexes = Indexes;
            for (int i = 0; i < indexes.Length; i++)
            {
                LanridorIndex type = indexes[i];
                if (type.Name.Equals(indexName))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Appends the given index last and returns it. The overloads below first build an index
        /// for this table, with or without a column.
        /// </summary>
        public LanridorIndex AddIndex(LanridorIndex lanridorIndex)
        {
            var n = Indexes.Length;
            var dest = new LanridorIndex[n + 1];
            for (int i = 0; i < n; i++)
                dest[i] = Indexes[i];
            dest[dest.Length - 1] = lanridorIndex;
            Indexes = dest;
            return lanridorIndex;
        }
        public LanridorIndex AddIndex(LanridorColumn lanridorColumn, LanridorIndexType indexType)
        {
            return AddIndex(new LanridorIndex(this, lanridorColumn, indexType));
        }
        public LanridorIndex AddIndex(LanridorIndexType indexType)
        {
            return AddIndex(new LanridorIndex(this, null, indexType));
        }

        /// <summary>
        /// Removes the index by name from Indexes, then from every column, then from its index
        /// group. After the group's own DeleteIndex, the index's group is read again and deleted
        /// from this table when it has no members left. For example, a group that held only this
        /// index disappears.
        /// </summary>
        public void DeleteIndex(LanridorIndex lanridorIndex)
        {
            var newIndexes = new List<LanridorIndex>();
            var oldIndexes = Indexes;
            for (int i = 0; i < oldIndexes.Length; i++)
            {
                LanridorIndex oldIndex = oldIndexes[i];
                if (oldIndex.Name.Equals(lanridorIndex.Name))
                    continue;

                newIndexes.Add(oldIndex);
            }
            Indexes = newIndexes.ToArray();

            var cols = Columns;
            for (int i = 0; i < cols.Length; i++)
                cols[i].DeleteIndex(lanridorIndex);

            var indexGroup = lanridorIndex.IndexGroup;
            if (indexGroup != null)
            {
                indexGroup.DeleteIndex(lanridorIndex);
                var indexGroup2 = lanridorIndex.IndexGroup;
                if (indexGroup2.Indexes.Length == 0)
                    DeleteIndexGroup(indexGroup2);
            }
        }
        /// <summary>
        /// Clears index groups first, then each column's Index and Indexes, then the table's own
        /// Indexes.
        /// </summary>
        public void DeleteAllIndexes()
        {
            DeleteAllIndexGroups();

            var cols = Columns;
            for (int i = 0; i < cols.Length; i++)
            {
                var col = cols[i];
                col.Index = null;
                col.Indexes = new LanridorIndex[0];
            }
            Indexes = new LanridorIndex[0];
        }

        /// <summary>
        /// Returns the first column with exactly this name, or null.
        /// </summary>
        public LanridorColumn FindColumn(String columnName)
        {
            LanridorColumn result = null;
            LanridorColumn[] columns = Columns;
            for (int i = 0; i < columns.Length; i++)
            {
                LanridorColumn type = columns[i];
                if (type.Name.Equals(columnName))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Stores the given array itself, not a copy, as Columns and sets every column's Table to
        /// this table before recomputing offsets. Through CopyCCI the source table's array and
        /// column objects end up held here too.
        /// </summary>
        public void AddColumns(LanridorColumn[] columns)
        {
            Columns = columns;
            for (int i = 0; i < columns.Length; i++)
                columns[i].Table = this;
            UpdateColumnOffsets();
        }

        /// <summary>
        /// A null Columns is treated as empty and gives a one-element array. The new column goes
        /// last, so when offsets were current its offset becomes the previous RecordLength.
        /// </summary>
        public LanridorColumn AddColumn()
        {
            var column = new LanridorColumn(this);

            var cols = Columns;
            if (cols == null)
            {
                Columns = new LanridorColumn[1];
            }
            else
            {
                var len = cols.Length;
                var dest = new LanridorColumn[len + 1];
                for (int i = 0; i < len; i++)
                    dest[i] = Columns[i];
                Columns = dest;
            }
            Columns[Columns.Length - 1] = column;
            UpdateColumnOffsets();

            return column;
        }
        /// <summary>
        /// CheckReferences runs before anything changes, so a throw from it leaves the table as it
        /// was. The column is then removed by name, offsets are recomputed, and its index, if any,
        /// goes through DeleteIndex, which also clears it from columns and its group.
        /// </summary>
        public void DeleteColumn(LanridorColumn lanridorColumn)
        {
            lanridorColumn.CheckReferences();
            var newColumns = new List<LanridorColumn>();
            var oldColumns = Columns;
            for (int i = 0; i < oldColumns.Length; i++)
            {
                LanridorColumn oldColumn = oldColumns[i];
                if (oldColumn.Name.Equals(lanridorColumn.Name))
                    continue;

                newColumns.Add(oldColumn);
            }
            Columns = newColumns.ToArray();
            UpdateColumnOffsets();
            var index = lanridorColumn.Index;
            if (index != null)
                DeleteIndex(index);
        }

        /// <summary>
        /// Lays the columns end to end: each offset is the previous offset plus the previous
        /// column's Datatype.Length, and RecordLength is the last offset plus that column's length.
        /// Example: lengths 4, 10 and 2 give offsets 0, 4 and 14 and a RecordLength of 16; no
        /// columns give 0.
        /// </summary>
        public void UpdateColumnOffsets()
        {
            var cols = Columns;
            if (cols.Length == 0)
            {
                RecordLength = 0;
                return;
            }
            cols[0].Offset = 0;
            for (int i = 1; i < Columns.Length; i++)
            {
                int n = i - 1;
                int num = Columns[n].Datatype.Length;
                var n2 = Columns[n];
                cols = Columns;
                n = n2.Offset;
                cols[i].Offset = num + n;
            }
            cols = Columns;
            RecordLength = cols[cols.Length - 1].Datatype.Length + cols[cols.Length - 1].Offset;
        }
        /// <summary>
        /// Returns the first name that appears again later in the list, ignoring columns still
        /// named NEW_COLUMN. Names A, B, A, B return A; unique names return null.
        /// </summary>
        public string GetDuplicateColumnName()
        {
            string result = null;
            for(int i = 0; i < Columns.Length; i++)
            {
                var col = Columns[i];
                if (col.Name.Equals(LanridorColumn.NEW_COLUMN))
                    continue;

                for (int j = i + 1; j < Columns.Length; j++)
                    if (col.Name.Equals(Columns[j].Name))
                    {
                        result = Columns[i].Name;
                        break;
                    }
                if (result != null)
                    break;
            }
            return result;
        }
        public void AddColumnIndexes()
        {
            foreach (LanridorColumn lanridorColumn in Columns)
                if (!(lanridorColumn.hasSimpleIndex))
                {
                    // Columns longer than 240 get a QUICKTEXT index and shorter ones an WELNETIX
                    // index; a column that already has a simple index is left alone.
                    if (lanridorColumn.Datatype.Length > 240)
                        lanridorColumn.ChangeIndexType(LanridorIndexType.QuickText);
                    else
                        lanridorColumn.ChangeIndexType(LanridorIndexType.Welnetix);
                }
        }

        /// <summary>
        /// Matches on the parent table's name.
        /// </summary>
        public LanridorPrejoinedTable FindPrejoinedTable(string parentTableName)
        {
            LanridorPrejoinedTable result = null;
            LanridorPrejoinedTable[] prejoinedTables = PrejoinedTables;
            for (int i = 0; i < prejoinedTables.Length; i++)
            {
                LanridorPrejoinedTable type = prejoinedTables[i];
                if (type.ParentTable.Name.Equals(parentTableName))
                {
                    result = type;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the existing entry for this parent if there is one, so repeated calls add it
        /// only once. Otherwise the parent must exist in the database, or an exception is thrown
        /// before anything changes.
        /// </summary>
        public LanridorPrejoinedTable AddPrejoinedTable(string parentTableName)
        {
            LanridorPrejoinedTable lanridorPrejoinedTable = FindPrejoinedTable(parentTableName);
            if (lanridorPrejoinedTable == null)
            {
                LanridorTable lanridorTable = Database.FindTable(parentTableName);
                if (lanridorTable == null)
                    throw new Exception(String.Format("Unknown table {0}", parentTableName));

                var len = PrejoinedTables.Length;
                lanridorPrejoinedTable = new LanridorPrejoinedTable(this, lanridorTable, true);

                var array = new LanridorPrejoinedTable[len + 1];
                for (int i = 0; i < len; i++)
                    array[i] = PrejoinedTables[i];
                array[array.Length - 1] = lanridorPrejoinedTable;
                PrejoinedTables = array;
            }
            return lanridorPrejoinedTable;
        }
        /// <summary>
        /// Unknown parent names are ignored. The entry found is removed by reference, so only that
        /// one object goes.
        /// </summary>
        public void DeletePrejoinedTable(string parentTableName)
        {
            var prejoinedTable = FindPrejoinedTable(parentTableName);
            if (prejoinedTable != null)
            {
                var newTable = new List<LanridorPrejoinedTable>();
                for (int i = 0; i < PrejoinedTables.Length; i++)
                    if (!Object.ReferenceEquals(PrejoinedTables[i], prejoinedTable))
                        newTable.Add(PrejoinedTables[i]);
                PrejoinedTables = newTable.ToArray();
            }
        }

        /// <summary>
        /// Registers the new group with the database, then appends it here, so both lists hold the
        /// same object.
        /// </summary>
        public LanridorIndexGroup AddIndexGroup()
        {
            var indexGroup = new LanridorIndexGroup(this);
            Database.AddIndexGroup(indexGroup);

            var len = IndexGroups.Length;
            var dest = new LanridorIndexGroup[len + 1];
            for (int i = 0; i < len; i++)
                dest[i] = IndexGroups[i];
            dest[dest.Length - 1] = indexGroup;
            IndexGroups = dest;

            return indexGroup;
        }
        /// <summary>
        /// Clears the IndexGroup link of each member's index, which makes those indexes claimable
        /// again by new group members. It then removes the group from the database and from
        /// IndexGroups. Every member must have a resolved Index.
        /// </summary>
        public void DeleteIndexGroup(LanridorIndexGroup indexGroup)
        {
            var indexes = indexGroup.Indexes;
            for (int i = 0; i < indexes.Length; i++)
                indexes[i].Index.IndexGroup = null;

            Database.DeleteIndexGroup(indexGroup);
            IndexGroups = Module1.czr(IndexGroups, indexGroup);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Hands the whole array to the database, then empties this table's list; this method does
        /// not itself clear the member indexes' IndexGroup links.
        /// </summary>
        public void DeleteAllIndexGroups()
        {
            Database.DeleteIndexGroups(IndexGroups);
            IndexGroups = new LanridorIndexGroup[0];
        }

        /// <summary>
        /// Builds the create table clause, the node clauses, a parenthesised body and optional as
        /// and in clauses. fw is true only for a non-empty file name; it controls the in clause and
        /// is passed to each node.
        /// </summary>
        internal void CreateDDL(String fileName, StringBuilder sb)
        {
            var fw = (fileName != null && !String.IsNullOrEmpty(fileName));
            var db = Database;

            if (db.Environment.Databases.Length == 1)
                sb.Append(String.Format("create table \"{0}\" ", Name));
            else
                sb.Append(String.Format("create table \"{0}\".\"{1}\" ", db.Name, Name));

            if (AllNodesSame)
                Nodes[0].CreateDDL(sb, false, fw);
            else
                foreach (var node in Nodes)
                    node.CreateDDL(sb, true, fw);

            // colsPos marks where the body starts, so the end of the method can tell whether
            // anything was written after the opening "( ".
            var colsPos = sb.Length;
            sb.Append("( ");

            // Columns
            var cols = Columns;
            for (int i = 0; i < cols.Length; i++)
                cols[i].CreateDDL(sb);    
        
            // Constraints
            var constraints = Constraints;
            for (int i = 0; i < constraints.Length; i++)
                constraints[i].CreateDDL(sb);

            // Indexes
            var indexes = Indexes;
            // A NATIVE, QuickText or FullText index named after its own column is not written
            // here. Any other index, including one with no column, is written.
            for (int i = 0; i < indexes.Length; i++)
            {
                var index = indexes[i];
                if (index.Type == LanridorIndexType.NATIVE
                    || index.Type == LanridorIndexType.QuickText
                    || index.Type == LanridorIndexType.FullText)
                {
                    var col = index.Column;
                    if (col != null && index.Name.Equals(col.Name))
                        continue;
                }

                index.CreateDDL(sb);
 
            }
            // Index Groups
            var indexGroups = IndexGroups;
            // Each group's last character is replaced with ", ", so groups are separated like the
            // other body items.
            for (int i = 0; i < indexGroups.Length; i++)
            {
                indexGroups[i].CreateDDL(sb, false);
                sb.Length = sb.Length - 1;
                sb.Append(", ");
            }
            // Cuts the last two characters written. After an index group these are its ", "; with
            // an empty body they are the "( " itself, which brings sb.Length back to colsPos so "
            // ) " is skipped.
            sb.Length = sb.Length - 2;

            if (colsPos != sb.Length)
                sb.Append(" ) ");
            if (As != null && !String.IsNullOrEmpty(As))
                sb.Append(String.Format("as \"{0}\" ", As));
            if (fw)
                sb.Append(String.Format("in \"{0}\";\n", fileName));
        }
        /// <summary>
        /// Returns the statement for this table alone; a null or empty fileName leaves out the in
        /// clause.
        /// </summary>
        public string CreateDDL(string fileName)
        {
            var sb = new StringBuilder();
            CreateDDL(fileName, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Clears the name, columns, constraints and indexes and zeroes RecordLength; nodes,
        /// partitions, prejoined tables and index groups are kept.
        /// </summary>
        public void DeleteAll()
        {
            Name = String.Empty;
            Columns = new LanridorColumn[0];
            Constraints = new LanridorConstraint[0];
            Indexes = new LanridorIndex[0];
            RecordLength = 0;
        }
        /// <summary>
        /// Takes over the source's columns through AddColumns; no other field is copied.
        /// </summary>
        public void CopyCCI(LanridorTable source)
        {
            AddColumns(source.Columns);
        }
        /// <summary>
        /// Fills IndexGroups from the database's groups. A group qualifies when it is SingleTable
        /// and its OwnerTable has this table's name. The first pass counts matches to size the
        /// array and the second fills it in database order; with no match the array stays empty.
        /// </summary>
        internal void SetupIndexGroups()
        {
            int count = 0;
            var idxGroups = Database.IndexGroups;
            for (int i = 0; i < idxGroups.Length; i++)
                if (idxGroups[i].SingleTable)
                {
                    var table = idxGroups[i].OwnerTable;
                    if (table != null && table.Name.Equals(Name))
                        count++;
                }
            var type = new LanridorIndexGroup[count];
            IndexGroups = type;
            if (type.Length == 0)
                return;

            count = 0;
            idxGroups = Database.IndexGroups;
            for (int i = 0; i < idxGroups.Length; i++)
            {
                var index = idxGroups[i];
                if (!index.SingleTable)
                    continue;
                var table2 = index.OwnerTable;
                if (table2 != null && table2.Name.Equals(Name))
                {
                    IndexGroups[count] = index;
                    count++;
                }
            }
        }
        /// <summary>
        /// Only PRIMARY constraints build their foreign references; the others are left as they
        /// are.
        /// </summary>
        internal void SetupForeignReferences()
        {
            var constraints = Constraints;
            for (int i = 0; i < constraints.Length; i++)
            {
                var constraint = constraints[i];
                if (constraint.Type == LanridorConstraintType.PRIMARY)
                    constraint.SetupForeignReferences();
            }
        }
        /// <summary>
        /// Resolves the names read by UpdateData, in the order prejoined tables, indexes, columns,
        /// constraints. It then recomputes offsets, replacing the recordLength read from XML with
        /// one derived from the columns.
        /// </summary>
        internal void UpdateReferences()
        {
            foreach (LanridorPrejoinedTable lanridorPrejoinedTable in PrejoinedTables)
            {
                lanridorPrejoinedTable.UpdateReferences();
            }
            foreach (LanridorIndex lanridorIndex in Indexes)
            {
                lanridorIndex.UpdateReferences();
            }
            foreach (LanridorColumn lanridorColumn in Columns)
            {
                lanridorColumn.UpdateReferences();
            }
            foreach (LanridorConstraint lanridorConstraint in Constraints)
            {
                lanridorConstraint.UpdateReferences();
            }
            UpdateColumnOffsets();
        }
        /// <summary>
        /// Drops prejoined entries whose parent table is no longer in the database, and constraints
        /// whose primary reference lies in a missing table; constraints without a primary reference
        /// are kept. Each kept constraint then updates its foreign references through
        /// FixForeignReferences. The arrays are replaced only when something was dropped.
        /// </summary>
        internal void FixReferences()
        {
            List<LanridorPrejoinedTable> prejoinedTables = new List<LanridorPrejoinedTable>();
            foreach (LanridorPrejoinedTable table in PrejoinedTables)
            {
                if (Database.FindTable(table.ParentTable.Name) != null)
                    prejoinedTables.Add(table);
            }
            if (prejoinedTables.Count != PrejoinedTables.Length)
                PrejoinedTables = prejoinedTables.ToArray();

            List<LanridorConstraint> constraints = new List<LanridorConstraint>();
            foreach (LanridorConstraint constraint in Constraints)
            {
                LanridorConstraint lanridorConstraint = constraint.PrimaryReference;
                if (lanridorConstraint == null || Database.FindTable(lanridorConstraint.Table.Name) != null)
                    constraints.Add(constraint);
            }
            foreach (LanridorConstraint constraint in constraints)
            {
                constraint.FixForeignReferences();
            }
            if (constraints.Count != Constraints.Length)
                Constraints = constraints.ToArray();
        }


        /// <summary>
        /// Reads or writes the table element. Columns are read before the indexes, whose
        /// components look their columns up; the other references are resolved later by
        /// UpdateReferences, SetupIndexGroups and SetupForeignReferences.
        /// </summary>
        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                LanridorXml.SetAttribute(e, "number", Number);
                LanridorXml.SetAttribute(e, "nativeRecordLength", NativeRecordLength);
                // NONE is what loading falls back to, so it is not written.
                if (WelnetixTableType != LanridorDomainType.NONE)
                    e.SetAttribute("welnetixTableType", WelnetixTableType.ToString());
                LanridorXml.SetAttribute(e, "recordLength", RecordLength);
                // An absent type reads back as TABLE, so any other type is written.
                if (m_typePresent || Type != LanridorTableType.TABLE)
                    e.SetAttribute("type", Type.ToString());
                LanridorXml.Add(e, "name", Name);
                LanridorXml.Add(e, "as", As);
                var stats = LanridorXml.Add(e, "statistics");
                LanridorXml.Add(stats, "cardinality", Cardinality);
                LanridorXml.Add(stats, "numKeywords", NumKeywords);
                LanridorXml.Add(stats, "buildElapsed", BuildElapsed);
                LanridorXml.Add(stats, "dateBuilt", DateBuilt);
                LanridorXml.Add(stats, "filesize", Filesize);
                LanridorXml.Add(stats, "indexFilesize", IndexFilesize);
                LanridorXml.Add(stats, "dateModified", DateModified);
                LanridorXml.RemoveIfEmpty(stats);
                LanridorXml.AddItems(e, "prejoinedTables", "prejoinedTable", PrejoinedTables, (prejoinedTable, x) => prejoinedTable.UpdateData(true, x));
                LanridorXml.AddItems(e, "nodes", "node", Nodes, (node, x) => node.UpdateData(true, x));
                LanridorXml.AddItems(e, "indexes", "index", Indexes, (index, x) => index.UpdateData(true, x));
                LanridorXml.AddItems(e, "constraints", "constraint", Constraints, (constraint, x) => constraint.UpdateData(true, x));
                LanridorXml.AddItems(e, "partitions", "partition", Partitions, (partition, x) => partition.UpdateData(true, x));
                LanridorXml.AddItems(e, "columns", "column", Columns, (column, x) => column.UpdateData(true, x));
                return;
            }

            Number = (UInt32)LanridorXml.ToNumber(e.GetAttribute("number"));
            NativeRecordLength = (int)LanridorXml.ToNumber(e.GetAttribute("nativeRecordLength"));
            WelnetixTableType = LanridorXml.ToEnum(e.GetAttribute("welnetixTableType"), LanridorDomainType.NONE);
            RecordLength = (int)LanridorXml.ToNumber(e.GetAttribute("recordLength"));
            // Recording whether the attribute existed lets a later save keep an explicit TABLE
            // type instead of dropping it.
            m_typePresent = e.HasAttribute("type");
            Type = LanridorXml.ToEnum(e.GetAttribute("type"), LanridorTableType.TABLE);
            Name = LanridorXml.GetString(e, "name");
            As = LanridorXml.GetString(e, "as");
            var statistics = LanridorXml.Child(e, "statistics");
            Cardinality = (UInt32)LanridorXml.GetNumber(statistics, "cardinality");
            NumKeywords = LanridorXml.GetNumber(statistics, "numKeywords");
            BuildElapsed = (UInt32)LanridorXml.GetNumber(statistics, "buildElapsed");
            DateBuilt = LanridorXml.GetDate(statistics, "dateBuilt");
            Filesize = LanridorXml.GetNumber(statistics, "filesize");
            IndexFilesize = LanridorXml.GetNumber(statistics, "indexFilesize");
            DateModified = LanridorXml.GetDate(statistics, "dateModified");
            Columns = LanridorXml.ReadItems(e, "columns", "column", x => new LanridorColumn(this, x));
            PrejoinedTables = LanridorXml.ReadItems(e, "prejoinedTables", "prejoinedTable", x => new LanridorPrejoinedTable(this, x));
            Nodes = LanridorXml.ReadItems(e, "nodes", "node", x => new LanridorTableNode(this, x));
            Indexes = LanridorXml.ReadItems(e, "indexes", "index", x => new LanridorIndex(this, x));
            Constraints = LanridorXml.ReadItems(e, "constraints", "constraint", x => new LanridorConstraint(this, x));
            Partitions = LanridorXml.ReadItems(e, "partitions", "partition", x => new LanridorTablePartition(this, x));
            // Index groups are not written with the table, so loading starts empty and
            // SetupIndexGroups fills the array from the database.
            IndexGroups = new LanridorIndexGroup[0];
        }
    }
}
