#region -- Using Directives --

using System.Runtime.InteropServices;
using System.Xml;


#endregion

namespace Welnetix.Metadata {
	#region -- LanridorPrejoinedTable --
	/// <summary>
	/// Represents an Welnetix prejoined table
	/// </summary>
	public partial class LanridorPrejoinedTable {

		#region -- Fields --

		/// <summary>
		/// The table
		/// </summary>
		public LanridorTable Table;
		
		/// <summary>
		/// The parent table
		/// </summary>
		public LanridorTable ParentTable;

		/// <summary>
		/// The user requested flag
		/// </summary>
		public bool UserRequested;

		/// <summary>
		/// The constraint
		/// </summary>
		public LanridorConstraint Constraint;

		/// <summary>
		/// The name of the parent table
		/// </summary>
		private string m_parentTableName;

		#endregion


		#region -- Non-exposed API --

		internal unsafe LanridorPrejoinedTable(LanridorTable tbl, XmlElement prejTable) {
			Table = tbl;
			// Table must be assigned before UpdateData runs, because the update step may use the
			// owning table.
			UpdateData(false, prejTable);
		}

		/// <summary>
		/// The flag is marshalled as a single byte, so it matches a one-byte native boolean.
		/// </summary>
		internal LanridorPrejoinedTable(LanridorTable tbl, LanridorTable parent, [MarshalAs(UnmanagedType.U1)]bool userRequested) {
			Table = tbl;
			ParentTable = parent;
			UserRequested = userRequested;
		}

		internal LanridorPrejoinedTable() {
		}

		internal void UpdateReferences() {
			LanridorDatabase database = Table.Database;
			// The parent table is set from the stored name every time, so it becomes whatever
			// FindTable returns for that name, including when nothing is found.
			ParentTable = database.FindTable(m_parentTableName);
		}

		internal void UpdateData(bool save, XmlElement e) {
			if (save) {
				LanridorXml.SetAttribute(e, "userRequested", UserRequested);
				LanridorXml.Add(e, "parentTableName", ParentTable.Name);
				return;
			}

			UserRequested = LanridorXml.ToBool(e.GetAttribute("userRequested"));
			m_parentTableName = LanridorXml.GetString(e, "parentTableName");
		}
		#endregion

	}
	#endregion
}
