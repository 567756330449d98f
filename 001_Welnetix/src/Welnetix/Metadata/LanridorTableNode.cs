/* :ts=4 */

using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;

namespace Welnetix.Metadata
{
	/* =========================================================================
	 * CLASS DECLARATIONS
	 * =========================================================================
	 */

	/// <summary> LanridorTableNode class allows the user to store and cache information
	/// about a table.  Each LanridorTableNode object has a node, a LanridorTable, and a
	/// LanridorTableIndex one table can have one or more LanridorTableNode objects.  Every
	/// table must have at least one LanridorTableNode.</summary>
	/// <see cref="LanridorTable">LanridorTable</see>
	public partial class LanridorTableNode
	{
		/* ---------------------------------------------------------------------
		 * PUBLIC METADATA PROPERTIES
		 * ---------------------------------------------------------------------
		 */
		/// <summary> The LanridorTable object that this LanridorTableNode instance belongs to.</summary>
		/// <see cref="LanridorTable">LanridorTable</see>
		public LanridorTable Table;

		/// <summary> LanridorNode object associated with this LanridorTableNode instance</summary>
		/// <see cref="LanridorEnvironmentNode">LanridorEnvironmentNode</see>
		public LanridorEnvironmentNode Node;

		/// <summary> Whether the table node is a partition (combined with other SQL DBs in a VP) </summary>	        
		public bool Partition;

		/// <summary> Whether the table node is a unindexed (not indexed) </summary>	        
		public bool Unindexed;

		/// <summary> The table node's physical file name </summary>	        
		public string Physical;

		/// <summary> The table node's options string </summary>	        
		public string Options;

		/// <summary> The table node's partition_by column </summary>	        
		public string PartitionBy;

		/// <summary> The table node's index maintenance type </summary>
		/// <see cref="LanridorIndexMaintenanceType">LanridorIndexMaintenanceType</see>
		public LanridorIndexMaintenanceType IndexMaintenance;

		/// <summary> The caching type for the table's data file </summary>
		public LanridorTableCachingType DataCaching;

		/// <summary> The table node's autofilter file name </summary>	        
		public string AutoFilter;

		/// <summary> The table node's cardinality (Null if no rows exist) </summary>
		public object Rows
		{
			get
			{
				// A zero count gives null rather than 0, so an empty table reads as having no
				// rows. For example, a Cardinality of 5 gives a boxed uint 5.
				return ((Cardinality == 0) ? null : (object) Cardinality);
			}
		}

		/// <summary> The table node's cardinality </summary>
		public uint Cardinality;

		/// <summary> The table node's number of simkeys </summary>
		public ulong NumKeywords;

		/// <summary> The table node's elapsed build time </summary>
		public uint BuildElapsed;

		/// <summary> The table node's file creation time </summary>
		public DateTime DateBuilt;

		/// <summary> The data file size in bytes of the table node's data file </summary>
		public ulong Filesize;

		/// <summary> The index file file size in bytes of the table node's index file </summary>
		public ulong IndexFilesize;

		/// <summary> The table node's file modification time </summary>
		public DateTime DateModified;

		bool m_dataCachingPresent;

		/* =====================================================================
		 * CLASS DEFINITIONS
		 * =====================================================================
		 */

		/* ---------------------------------------------------------------------
		 * INTERNAL PUBLIC CONSTRUCTORS
		 * ---------------------------------------------------------------------
		 */

		/// <summary> Creates a LanridorTableNode that is associated with the passed table and
		/// somewhere within the calling database node's list of nodes or
		/// sets up an exception.</summary>
		/// <param name="tbl">LanridorTable that this LanridorTableNode instance will be associated to</param>
		internal LanridorTableNode(LanridorTable tbl)
		{
			// Chooses the first database node, in the database's order, that has no table node of
			// the same name yet. If every database node already has one, this throws. If the
			// database has no nodes, it returns with all fields left at their type defaults: Table
			// and Node are null and the strings are null, not empty.
			LanridorDatabaseNode dbNode;
			LanridorDatabaseNode[] dbNodes;
			LanridorTableNode tblNode;
			LanridorTableNode[] tblNodes;
			int dbLoopCounter;
			int tblLoopCounter;

			dbNodes = tbl.Database.Nodes;
			for(dbLoopCounter = 0; dbLoopCounter < dbNodes.Length; dbLoopCounter++)
			{
				dbNode = dbNodes[dbLoopCounter];
				tblNodes = tbl.Nodes;
				for(tblLoopCounter = 0; tblLoopCounter < tblNodes.Length; tblLoopCounter++)
				{
					tblNode = tblNodes[tblLoopCounter];
					if(dbNode.Node.Name.Equals(tblNode.Node.Name))
						break;
				}
				// The inner loop only reaches the end without breaking when no table node matched
				// this database node's name.
				if(tblLoopCounter == tblNodes.Length)
				{
					Initialize(tbl, dbNode);
					return;
				}
			}
			if(dbNodes.Length > 0)
				throw(new Exception("No node to add"));
		}

		/// <summary> Creates a LanridorTableNode that is associated with the passed table and
		/// the passed database node.</summary>
		/// <param name="tbl">LanridorTable that this LanridorTableNode instance will be associated to</param>
		/// <param name="dbNode">That table's database</param>
		internal LanridorTableNode(LanridorTable tbl, LanridorDatabaseNode dbNode)
		{
			Initialize(tbl, dbNode);
		}

		/// <summary> Creates a LanridorTableNode that is associated with the passed table
		/// and node element of the environment XML</summary>
		/// <param name="tbl">LanridorTable that this LanridorTableNode instance will be associated to</param>
		/// <param name="node">The node element to read</param>
		internal unsafe LanridorTableNode(LanridorTable tbl, XmlElement node)
		{
			Table = tbl;
			UpdateData(false, node);
		}

		/* ---------------------------------------------------------------------
		 * PRIVATE CONSTRUCTORS
		 * ---------------------------------------------------------------------
		 */

		/// <summary> Creates a LanridorTableNode with no object data</summary>
		internal LanridorTableNode()
		{
		}

		/* ---------------------------------------------------------------------
		 * INTERNAL METHODS
		 * ---------------------------------------------------------------------
		 */

		/// <summary> Creates a DDL for this table</summary>
		/// <param name="showNodeName">Include a DDL for the node</param>
		/// <param name="showPhysical">Include a DDL for the physical</param>
		internal void CreateDDL
		(StringBuilder sb
		, [MarshalAs(UnmanagedType.U1)] bool showNodeName
		, [MarshalAs(UnmanagedType.U1)] bool showPhysical
		)
		{
			// Every clause ends in a space, so clauses can be chained and the caller can append
			// more text.
			if(showNodeName)
			{
				LanridorEnvironmentNode node = Node;

				if(node != null && !string.IsNullOrEmpty(node.Name))
					sb.Append("node \"" + Node.Name + "\" ");
			}
			if(!string.IsNullOrEmpty(Options))
				sb.Append("options \"" + Options + "\" ");
			if(showPhysical && !string.IsNullOrEmpty(Physical))
				sb.Append("physical \"" + Physical + "\" ");
			if(!string.IsNullOrEmpty(AutoFilter))
				sb.Append("autofilter \"" + AutoFilter + "\" ");
			// A partition_by column wins over the plain partition flag, so only one of the two
			// clauses is ever written.
			if(!string.IsNullOrEmpty(PartitionBy))
				sb.Append("partition_by \"" + PartitionBy + "\" ");
			else if(Partition)
				sb.Append("partition ");
			LanridorTableCachingType dcType = DataCaching;
			// DEFAULT writes no clause. Initialize sets DYNAMIC, so a fresh node still writes
			// "data_caching DYNAMIC". The clause uses the enum member's name.
			if(dcType != LanridorTableCachingType.DEFAULT)
				sb.Append("data_caching " + dcType + " ");
			LanridorIndexMaintenanceType imType = IndexMaintenance;
			// WELNETIX is the value Initialize sets, so it is left out and only other maintenance
			// types are written.
			if(imType != LanridorIndexMaintenanceType.WELNETIX)
				sb.Append("index_maintenance " + imType + " ");
			if(Unindexed)
				sb.Append("unindexed ");
		}

		/// <summary> Checks to see if there is a difference for the LanridorTableNode</summary>
		/// <param name="node">LanridorTableNode to compare to</param>
		/// <returns>Returns true or false</returns>
		internal bool hasSameInfo(LanridorTableNode node)
		{
			// Options, Physical, AutoFilter and PartitionBy must be non-null on this instance, or
			// the Equals call throws. String matches are ordinal and case-sensitive. Node and the
			// statistics (Cardinality, sizes, dates) are not compared, so placements on different
			// nodes can still count as alike.
			if(Options.Equals(node.Options)
			&& Physical.Equals(node.Physical)
			&& AutoFilter.Equals(node.AutoFilter)
			&& PartitionBy.Equals(node.PartitionBy)
			&& Partition == node.Partition
			&& DataCaching == node.DataCaching
			&& IndexMaintenance == node.IndexMaintenance
			&& Unindexed == node.Unindexed)
				return(true);
			return(false);
		}

		/// <summary>
		/// Puts every setting at its default and every statistic at zero or DateTime.MinValue.
		/// Until Cardinality is set, Rows reports null.
		/// </summary>
		private void Initialize(LanridorTable tbl, LanridorDatabaseNode dbNode)
		{
			Table = tbl;
			Node = dbNode.Node;
			Partition = false;
			Unindexed = false;
			Physical = string.Empty;
			Options = string.Empty;
			PartitionBy = string.Empty;
			IndexMaintenance = LanridorIndexMaintenanceType.WELNETIX;
			m_dataCachingPresent = false;
			DataCaching = LanridorTableCachingType.DYNAMIC;
			AutoFilter = string.Empty;
			Cardinality = 0;
			NumKeywords = 0;
			BuildElapsed = 0;
			DateBuilt = DateTime.MinValue;
			Filesize = 0;
			IndexFilesize = 0;
			DateModified = DateTime.MinValue;
		}		

		internal void UpdateData(bool save, XmlElement e)
		{
			if(save)
			{
				LanridorXml.SetAttribute(e, "partition", Partition);
				LanridorXml.SetAttribute(e, "unindexed", Unindexed);
				LanridorXml.Add(e, "nodeName", Node == null ? null : Node.Name);
				LanridorXml.Add(e, "physical", Physical);
				LanridorXml.Add(e, "options", Options);
				LanridorXml.Add(e, "partitionBy", PartitionBy);
				LanridorXml.Add(e, "indexMaintenance", IndexMaintenance.ToString());
				// An absent caching type reads back as DEFAULT, so any other type is written.
				if(m_dataCachingPresent || DataCaching != LanridorTableCachingType.DEFAULT)
					LanridorXml.Add(e, "dataCaching", DataCaching.ToString());
				LanridorXml.Add(e, "autoFilter", AutoFilter);
				var stats = LanridorXml.Add(e, "statistics");
				LanridorXml.Add(stats, "cardinality", Cardinality);
				LanridorXml.Add(stats, "numKeywords", NumKeywords);
				LanridorXml.Add(stats, "buildElapsed", BuildElapsed);
				LanridorXml.Add(stats, "dateBuilt", DateBuilt);
				LanridorXml.Add(stats, "filesize", Filesize);
				LanridorXml.Add(stats, "indexFilesize", IndexFilesize);
				LanridorXml.Add(stats, "dateModified", DateModified);
				LanridorXml.RemoveIfEmpty(stats);
				return;
			}

			Partition = LanridorXml.ToBool(e.GetAttribute("partition"));
			Unindexed = LanridorXml.ToBool(e.GetAttribute("unindexed"));
			Node = LanridorXml.FindNode(Table.Database.Environment, LanridorXml.GetString(e, "nodeName"));
			Physical = LanridorXml.GetString(e, "physical");
			Options = LanridorXml.GetString(e, "options");
			PartitionBy = LanridorXml.GetString(e, "partitionBy");
			IndexMaintenance = LanridorXml.ToEnum(LanridorXml.GetString(e, "indexMaintenance"), LanridorIndexMaintenanceType.WELNETIX);
			m_dataCachingPresent = LanridorXml.Child(e, "dataCaching") != null;
			DataCaching = LanridorXml.ToEnum(LanridorXml.GetString(e, "dataCaching"), LanridorTableCachingType.DEFAULT);
			AutoFilter = LanridorXml.GetString(e, "autoFilter");
			var statistics = LanridorXml.Child(e, "statistics");
			Cardinality = (uint)LanridorXml.GetNumber(statistics, "cardinality");
			NumKeywords = LanridorXml.GetNumber(statistics, "numKeywords");
			BuildElapsed = (uint)LanridorXml.GetNumber(statistics, "buildElapsed");
			DateBuilt = LanridorXml.GetDate(statistics, "dateBuilt");
			Filesize = LanridorXml.GetNumber(statistics, "filesize");
			IndexFilesize = LanridorXml.GetNumber(statistics, "indexFilesize");
			DateModified = LanridorXml.GetDate(statistics, "dateModified");
		}
	}
}
