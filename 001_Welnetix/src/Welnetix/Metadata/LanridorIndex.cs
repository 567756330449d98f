#region -- Using Directives --

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

#endregion

namespace Welnetix.Metadata {

	#region -- LanridorIndex --
	/// <summary>
	/// Represents an Welnetix index
	/// </summary>
	public partial class LanridorIndex {

		#region -- Fields --

		/// <summary>
		/// The table this index is on
		/// </summary>
		public LanridorTable Table;

		/// <summary>
		/// The index number
		/// </summary>
		public UInt32 Number;

		/// <summary>
		/// The data class
		/// </summary>
		public LanridorDataClassType DataClass;

		/// <summary>
		/// The length
		/// </summary>
		public Int32 Length;

		/// <summary>
		/// The name
		/// </summary>
		public String Name;

		/// <summary>
		/// The Physical Filename
		/// </summary>
		public String Physical;

		/// <summary>
		/// The owner table
		/// </summary>
		public LanridorTable OwnerTable;

		/// <summary>
		/// The index group
		/// </summary>
		public LanridorIndexGroup IndexGroup;

		/// <summary>
		/// The Index Filename
		/// </summary>
		public String IndexFilename;

		/// <summary>
		/// The options
		/// </summary>
		public LanridorIndexOptionType[] Options;

		/// <summary>
		/// The case insensitive flag
		/// </summary>
		public LanridorIndexCaseType CaseInsensitive;

		/// <summary>
		/// The cardinality
		/// </summary>
		public UInt32 Cardinality;

		/// <summary>
		/// The number of keywords
		/// </summary>
		public UInt64 NumKeywords;

		/// <summary>
		/// The elapsed build time
		/// </summary>
		public UInt32 BuildElapsed;

		/// <summary>
		/// The build date
		/// </summary>
		public DateTime DateBuilt;

		/// <summary>
		/// The filesize
		/// </summary>
		public UInt64 Filesize;

		/// <summary>
		/// The number searches
		/// </summary>
		public UInt32 NumSearches;

		/// <summary>
		/// The state
		/// </summary>
		public LanridorIndexStateType State;

		/// <summary>
		/// The nodes
		/// </summary>
		public LanridorIndexNode[] Nodes;

		/// <summary>
		/// The components
		/// </summary>
		public LanridorIndexComponent[] Components;

		/// <summary>
		/// The associate column
		/// </summary>
		public LanridorColumn Column;

		/// <summary>
		/// The new index name
		/// </summary>
		public static String NEW_INDEX = "NEW_INDEX";

		/// <summary>
		/// The associated index type
		/// </summary>
		private LanridorIndexType m_type;

		/// <summary>
		/// The data class was in index
		/// </summary>
		private bool m_dataClassPresent;

		/// <summary>
		/// The settings were in index
		/// </summary>
		private bool m_settingsPresent;

		/// <summary>
		/// The name of the owning table
		/// </summary>
		private String m_ownerTableName;

		/// <summary>
		/// The index group name
		/// </summary>
		private String m_groupName;

		#endregion

		#region -- Properties ---

		/// <summary>
		/// Index type
		/// </summary>
		public LanridorIndexType Type {
			get {
				return m_type;
			}
		}

		/// <summary>
		/// Gets a string that contains all of the columns
		/// that are part of the index, separated by commas
		/// </summary>
		public string ColumnNames {
			get {
				// A single component returns its column name directly; with several, each name is
				// followed by ", " and the trailing pair is trimmed, so columns A and B give "A,
				// B". With no components the builder stays empty and nothing is trimmed.
				LanridorIndexComponent[] comps = Components;
				if (comps.Length == 1) {
					return comps[0].Column.Name;
				} else {
					StringBuilder sb = new StringBuilder();
					foreach (LanridorIndexComponent comp in Components) {
						sb.Append(String.Format("{0}, ", comp.Column.Name));
					}
					if (sb.Length != 0) sb.Length -= 2;
					return sb.ToString();
				}
			}
		}

		/// <summary>
		/// Gets a true/false indicator whether this LanridorIndex
		/// represents an LanridorColumn index
		/// </summary>
		/// <returns>A true value is returned if this index is
		/// an LanridorColumn index</returns>
		public bool IsColumnIndex {
			get {
				// CUSTOM and NATIVE indexes never count as column indexes, whatever their Column
				// holds.
				switch(m_type) {
					case LanridorIndexType.Custom:
					case LanridorIndexType.NATIVE:
						break;
					default:
						LanridorColumn lanridorColumn = Column;
						if (lanridorColumn != null) {
							if (IsColumnIndexed(lanridorColumn)) {
								return true;
							}
						}
						break;
				}
				return false;
			}
		}

		#endregion

		#region -- Methods --

		/// <summary>
		/// Renders this index as a string
		/// </summary>
		/// <returns>A string that represents the name of 
		/// this index</returns>
		public override string ToString() {
			return Name;
		}

		/// <summary>
		/// Adds a single index component for a single column
		/// </summary>
		public LanridorIndexComponent AddComponent() {
			// The new component always starts on the table's first column, so the table needs at
			// least one column. The array grows by one per call, so a component list of 2 becomes
			// 3.
			LanridorIndexComponent newComp = new LanridorIndexComponent(this, Table.Columns[0]);
			Int32 len = Components.Length;
			LanridorIndexComponent[] newList = new LanridorIndexComponent[len + 1];
			for (Int32 j = 0; j < len; j++) {
				newList[j] = Components[j];
			}
			newList[newList.Length - 1] = newComp;
			Components = newList;
			return newComp;
		}

		/// <summary>
		/// Deletes a single component from the index
		/// </summary>
		/// <param name="comp">A reference to the LanridorIndexComponent
		/// that is to be deleted</param>
		public void DeleteComponent(LanridorIndexComponent comp) {
			int p = 0;
			LanridorIndexComponent[] comps = Components;
			int max = comps.Length;
			// Matching is by reference, and only the first match is removed. A component not in
			// the list leaves Components unchanged.
			for (; p < max; ++p) {
				if (comps[p] == comp) break;
			}
			if (p < max) {
				LanridorIndexComponent[] list = new LanridorIndexComponent[max - 1];
				int j = 0;
				for (int k = 0; k < Components.Length; k++) {
					if (k != p) {
						list[j] = Components[k];
						j++;
					}
				}
				Components = list;
			}
		}

		/// <summary>
		/// Changes this index into another index. The values of
		/// the source index type are copied to this index.
		/// </summary>
		/// <param name="source">The source index details</param>
		public bool ChangeIndexType(LanridorIndex source) {
			bool changed = false;
			// The type, options and case handling are copied only when the types differ. If the
			// types already match, the options and case of this index are kept and false is
			// returned.
			LanridorIndexType newType = source.m_type;
			if (m_type != newType) {
				m_type = newType;
				// A fresh array is built so that later edits to either index's options do not
				// reach the other.
				Options = new LanridorIndexOptionType[source.Options.Length];
				for (int i = 0; i < source.Options.Length; i++) {
					Options[i] = source.Options[i];
				}
				CaseInsensitive = source.CaseInsensitive;
				changed = true;
			}
			return changed;
		}

		/// <summary>
		/// Changes the index to the specified index type
		/// </summary>
		/// <param name="indexType">The new index type constant</param>
		public bool ChangeIndexType(LanridorIndexType indexType) {
			bool isChanged = false;
			if (m_type != indexType) {
				m_type = indexType;
				// A real type change resets the options and case handling to defaults, since they
				// may not apply to the new type.
				Options = new LanridorIndexOptionType[0];
				CaseInsensitive = LanridorIndexCaseType.DEFAULT;
				isChanged = true;
			}
			return isChanged;
		}


		/// <summary>
		/// Determines whether the specified
		/// column is indexed
		/// </summary>
		/// <param name="lanridorColumn">The column.</param>
		/// <returns>bool</returns>
		public bool IsColumnIndexed(LanridorColumn lanridorColumn) {
			// The index name must equal the column name and it must have exactly one component on
			// that column.
			if (Name.Equals(lanridorColumn.Name)) {
				LanridorIndexComponent[] comps = Components;
				if (comps.Length == 1) {
					LanridorIndexComponent comp = Components[0];
					if (comp.Column.Name.Equals(lanridorColumn.Name)) {
						// can be index on first byte only
						// or an entire column
						if (comp.StartByte == 0 && comp.Length == 0 ||
						    comp.StartByte == 1 && comp.Length == lanridorColumn.Datatype.Length) {
							return true;
						}
					}
				}
			}
			return false;
		}

		#endregion

		#region -- Non-exposed API --

		/// <summary>
		/// Constructs an instance of the <see cref="LanridorIndex"/> class.
		/// </summary>
		/// <param name="tbl">The table that we are checking</param>
		/// <param name="col">The column this index is on</param>
		/// <param name="indexType">Type of the index.</param>
		internal LanridorIndex(LanridorTable tbl, LanridorColumn col, LanridorIndexType indexType) {
			Table = tbl;
			// With no column the name becomes NEW_INDEX, but the index still sits on the table's
			// first column, so the table must have a column.
			String colName = col == null ? NEW_INDEX : col.Name;
			col = col ?? Table.Columns[0];
			Number = 0;
			m_dataClassPresent = false;
			DataClass = LanridorDataClassType.DEFAULT;
			Length = 0;
			m_type = indexType;
			Name = colName;
			Physical = String.Empty;
			m_settingsPresent = false;
			OwnerTable = null;
			IndexFilename = String.Empty;
			Options = new LanridorIndexOptionType[0];
			IndexGroup = null;
			CaseInsensitive = LanridorIndexCaseType.DEFAULT;
			Cardinality = 0;
			NumKeywords = 0;
			BuildElapsed = 0;
			DateBuilt = DateTime.MinValue;
			Filesize = 0;
			NumSearches = 0;
			State = LanridorIndexStateType.UNKNOWN;
			// One node entry is made for each environment node, in the same order, so Nodes[j]
			// pairs with Environment.Nodes[j].
			Nodes = new LanridorIndexNode[Table.Database.Environment.Nodes.Length];
			for (int j = 0; j < Nodes.Length; j++) {
				LanridorIndexNode node = new LanridorIndexNode(this, Table.Database.Environment.Nodes[j]);
				Nodes[j] = node;
			}
			Column = col;
			// The index registers itself with its column before Components is assigned.
			col.AddIndex(this);
			Components = new LanridorIndexComponent[1];
			LanridorIndexComponent comp = new LanridorIndexComponent(this, col);
			Components[0] = comp;
		}

		/// <summary>
		/// Constructs the lanridor index.
		/// </summary>
		/// <param name="tbl">The Table</param>
		/// <param name="idx">The LanridorIndex.</param>
		internal unsafe LanridorIndex(LanridorTable tbl, XmlElement idx) {
			Table = tbl;
			UpdateData(false, idx);
		}

		/// <summary>
		/// Constructs an instance of the <see cref="LanridorIndex"/> class.
		/// </summary>
		internal LanridorIndex() {
		}

		/// <summary>
		/// Creates the DDL for this index.
		/// </summary>
		/// <param name="sb">The StringBuilder.</param>
		internal void CreateDDL(StringBuilder sb) {
			// Each component writes its own text ending in ", ", which the trim below removes.
			// This relies on there being at least one component.
			sb.Append(
				String.Format("{0} \"{1}\" (", m_type, Name)
			);
			foreach (LanridorIndexComponent comp in Components) {
				comp.CreateDDL(sb);
			}
			sb.Length -= 2; // remove last comma & space
			sb.Append(")");
			// DEFAULT writes no case keyword.
			switch (CaseInsensitive) {
				case LanridorIndexCaseType.CaseInsensitive:
					sb.Append(" case_insensitive");
					break;
				case LanridorIndexCaseType.CaseSensitive:
					sb.Append(" case_sensitive");
					break;
			}
			LanridorIndexOptionType[] options = Options;
			for (int i = 0; i < options.Length; i++) {
				LanridorIndexOptionType opt = options[i];
				sb.Append(" ");
				sb.Append(opt);
			}
			LanridorTable ownerTable = OwnerTable;
			// A prejoin clause is written only when the owner table is a different table from the
			// one this index is on.
			if (ownerTable != null && ownerTable != Table) {
				sb.Append(String.Format(" prejoin \"{0}\"", ownerTable.Name));
			}
			// Each index ends in ", " so that several indexes can be joined. The caller must trim
			// the last separator.
			sb.Append(", ");
		}


		/// <summary>
		/// Deletes the node.
		/// </summary>
		/// <param name="envNode">The env node.</param>
		internal void DeleteNode(LanridorEnvironmentNode envNode) {
			LanridorIndexNode[] nodes = Nodes;
			// A single node is cleared rather than removed, so the array always keeps one entry.
			// With two or more, every node whose name matches the given node is dropped, and each
			// node must have a Node set.
			switch(nodes.Length) {
				case 0:
					break;
				case 1:
					nodes[0].Node = null;
					break;
				default:
					List<LanridorIndexNode> list = new List<LanridorIndexNode>();
					foreach (LanridorIndexNode node in nodes) {
						if (!node.Node.Name.Equals(envNode.Name)) {
							list.Add(node);
						}
					}
					Nodes = list.ToArray();
					break;
			}
		}


		/// <summary>
		/// Updates the references.
		/// </summary>
		internal void UpdateReferences() {
			if (!String.IsNullOrEmpty(m_groupName)) {
				LanridorIndexGroup indexGroup = IndexGroup;
				// The group is looked up again only when none is set or the current one has the
				// stored name. A different group that is already assigned is kept. If no group
				// matches the name, IndexGroup is left as it was.
				if (indexGroup == null || indexGroup.Name.Equals(m_groupName)) {
					LanridorIndexGroup[] groups = Table.Database.IndexGroups;
					foreach (LanridorIndexGroup group in groups) {
						if (group.Name.Equals(m_groupName)) {
							this.IndexGroup = group;
							break;
						}
					}
				}
			}
			if (!String.IsNullOrEmpty(m_ownerTableName)) {
				LanridorTable ownerTable = Table.Database.FindTable(m_ownerTableName);
				// OwnerTable is assigned before the check, so after the exception it stays null.
				// With no owner name it is cleared.
				OwnerTable = ownerTable;
				if (ownerTable == null) {
					throw new Exception(String.Format("Unknown table {0}", m_ownerTableName));
				}
			}
			else {
				OwnerTable = null;
			}
		}


		/// <summary>
		/// Reads or writes the index element. The owner table and the index group are kept by name
		/// until UpdateReferences resolves them; the components find their columns at once, so the
		/// table's columns are read first.
		/// </summary>
		internal void UpdateData(bool save, XmlElement e) {
			if (save) {
				LanridorXml.SetAttribute(e, "number", Number);
				LanridorXml.SetAttribute(e, "length", Length);
				e.SetAttribute("type", m_type.ToString());
				if (m_dataClassPresent || DataClass != LanridorDataClassType.DEFAULT) {
					e.SetAttribute("dataClass", DataClass.ToString());
				}
				LanridorXml.Add(e, "name", Name);
				LanridorXml.Add(e, "physical", Physical);
				XmlElement settings = LanridorXml.Add(e, "welnetixSettings");
				LanridorXml.Add(settings, "ownerTableName", OwnerTable == null ? null : OwnerTable.Name);
				LanridorXml.Add(settings, "indexFilename", IndexFilename);
				LanridorXml.Add(settings, "options", String.Join(" ", Options));
				LanridorXml.Add(settings, "groupName", IndexGroup == null ? null : IndexGroup.Name);
				// The case is an optional bool; DEFAULT leaves it out.
				if (CaseInsensitive != LanridorIndexCaseType.DEFAULT) {
					settings.SetAttribute("caseInsensitive", CaseInsensitive == LanridorIndexCaseType.CaseInsensitive ? "true" : "false");
				}
				if (!m_settingsPresent) {
					LanridorXml.RemoveIfEmpty(settings);
				}
				XmlElement stats = LanridorXml.Add(e, "statistics");
				LanridorXml.Add(stats, "cardinality", Cardinality);
				LanridorXml.Add(stats, "numKeywords", NumKeywords);
				LanridorXml.Add(stats, "buildElapsed", BuildElapsed);
				LanridorXml.Add(stats, "dateBuilt", DateBuilt);
				LanridorXml.Add(stats, "filesize", Filesize);
				LanridorXml.Add(stats, "numSearches", NumSearches);
				if (State != LanridorIndexStateType.UNKNOWN) {
					LanridorXml.Add(stats, "state", State.ToString());
				}
				LanridorXml.RemoveIfEmpty(stats);
				LanridorXml.AddItems(e, "nodes", "node", Nodes, (node, x) => {
					LanridorXml.Add(x, "nodeName", node.Node == null ? null : node.Node.Name);
					XmlElement nodeStats = LanridorXml.Add(x, "statistics");
					LanridorXml.Add(nodeStats, "cardinality", node.Cardinality);
					LanridorXml.Add(nodeStats, "numKeywords", node.NumKeywords);
					LanridorXml.Add(nodeStats, "buildElapsed", node.BuildElapsed);
					LanridorXml.Add(nodeStats, "dateBuilt", node.DateBuilt);
					LanridorXml.Add(nodeStats, "filesize", node.Filesize);
					LanridorXml.Add(nodeStats, "numSearches", node.NumSearches);
					if (node.State != LanridorIndexStateType.UNKNOWN) {
						LanridorXml.Add(nodeStats, "state", node.State.ToString());
					}
					LanridorXml.RemoveIfEmpty(nodeStats);
				});
				LanridorXml.AddItems(e, "components", "indexComponent", Components, (comp, x) => comp.UpdateData(true, x));
				return;
			}

			Number = (UInt32)LanridorXml.ToNumber(e.GetAttribute("number"));
			Length = (Int32)LanridorXml.ToNumber(e.GetAttribute("length"));
			m_type = LanridorXml.ToEnum(e.GetAttribute("type"), LanridorIndexType.None);
			m_dataClassPresent = e.HasAttribute("dataClass");
			DataClass = LanridorXml.ToEnum(e.GetAttribute("dataClass"), LanridorDataClassType.DEFAULT);
			Name = LanridorXml.GetString(e, "name");
			Physical = LanridorXml.GetString(e, "physical");
			XmlElement welnetixSettings = LanridorXml.Child(e, "welnetixSettings");
			m_settingsPresent = welnetixSettings != null;
			m_ownerTableName = LanridorXml.GetString(welnetixSettings, "ownerTableName");
			IndexFilename = LanridorXml.GetString(welnetixSettings, "indexFilename");
			String[] options = LanridorXml.GetString(welnetixSettings, "options").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Options = new LanridorIndexOptionType[options.Length];
			for (int i = 0; i < options.Length; i++) {
				Options[i] = LanridorXml.ToEnum(options[i], default(LanridorIndexOptionType));
			}
			m_groupName = LanridorXml.GetString(welnetixSettings, "groupName");
			String caseInsensitive = LanridorXml.GetAttribute(welnetixSettings, "caseInsensitive");
			if (String.IsNullOrEmpty(caseInsensitive)) {
				CaseInsensitive = LanridorIndexCaseType.DEFAULT;
			} else {
				CaseInsensitive = LanridorXml.ToBool(caseInsensitive) ? LanridorIndexCaseType.CaseInsensitive : LanridorIndexCaseType.CaseSensitive;
			}
			OwnerTable = null;
			IndexGroup = null;
			XmlElement statistics = LanridorXml.Child(e, "statistics");
			Cardinality = (UInt32)LanridorXml.GetNumber(statistics, "cardinality");
			NumKeywords = LanridorXml.GetNumber(statistics, "numKeywords");
			BuildElapsed = (UInt32)LanridorXml.GetNumber(statistics, "buildElapsed");
			DateBuilt = LanridorXml.GetDate(statistics, "dateBuilt");
			Filesize = LanridorXml.GetNumber(statistics, "filesize");
			NumSearches = (UInt32)LanridorXml.GetNumber(statistics, "numSearches");
			State = LanridorXml.ToEnum(LanridorXml.GetString(statistics, "state"), LanridorIndexStateType.UNKNOWN);
			Nodes = LanridorXml.ReadItems(e, "nodes", "node", x => {
				XmlElement nodeStatistics = LanridorXml.Child(x, "statistics");
				return new LanridorIndexNode {
					Index = this,
					Node = LanridorXml.FindNode(Table.Database.Environment, LanridorXml.GetString(x, "nodeName")),
					Cardinality = (uint)LanridorXml.GetNumber(nodeStatistics, "cardinality"),
					NumKeywords = LanridorXml.GetNumber(nodeStatistics, "numKeywords"),
					BuildElapsed = (uint)LanridorXml.GetNumber(nodeStatistics, "buildElapsed"),
					DateBuilt = LanridorXml.GetDate(nodeStatistics, "dateBuilt"),
					Filesize = LanridorXml.GetNumber(nodeStatistics, "filesize"),
					NumSearches = (uint)LanridorXml.GetNumber(nodeStatistics, "numSearches"),
					State = LanridorXml.ToEnum(LanridorXml.GetString(nodeStatistics, "state"), LanridorIndexStateType.UNKNOWN)
				};
			});
			Components = LanridorXml.ReadItems(e, "components", "indexComponent", x => new LanridorIndexComponent(this, x));
			Column = null;
		}

		#endregion

	}
	#endregion
}
