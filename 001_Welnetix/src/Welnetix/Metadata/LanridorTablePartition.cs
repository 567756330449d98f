#region -- Using Directives --

using System;
using System.Xml;

#endregion

namespace Welnetix.Metadata {

	#region -- LanridorTablePartition --
	/// <summary>
	/// Represents an Welnetix table partition
	/// </summary>
	public partial class LanridorTablePartition {

		#region -- Fields --

		/// <summary>
		/// The table this partition is on
		/// </summary>
		public LanridorTable Table;

		/// <summary>
		/// The partition number
		/// </summary>
		public UInt32 Number;

		/// <summary>
		/// The name
		/// </summary>
		public String Name;

		/// <summary>
		/// The data filename
		/// </summary>
		public String Physical;

		/// <summary>
		/// The partition expression
		/// </summary>
		public String PartitionBy;

		/// <summary>
		/// The cardinality
		/// </summary>
		public UInt32 Cardinality;

		#endregion

		#region -- Non-exposed API --

		/// <summary>
		/// Table is set before UpdateData is called, so the update step can already reach the
		/// owning table.
		/// </summary>
		internal unsafe LanridorTablePartition(LanridorTable tbl, XmlElement part) {
			Table = tbl;
			UpdateData(false, part);
		}

		/// <summary>
		/// The empty constructor leaves every field at its default, with Table null.
		/// </summary>
		internal LanridorTablePartition() {
		}

		internal void UpdateData(bool save, XmlElement e) {
			if (save) {
				LanridorXml.SetAttribute(e, "number", Number);
				LanridorXml.Add(e, "name", Name);
				LanridorXml.Add(e, "physical", Physical);
				LanridorXml.Add(e, "partitionBy", PartitionBy);
				var stats = LanridorXml.Add(e, "statistics");
				LanridorXml.Add(stats, "cardinality", Cardinality);
				LanridorXml.RemoveIfEmpty(stats);
				return;
			}

			Number = (UInt32)LanridorXml.ToNumber(e.GetAttribute("number"));
			Name = LanridorXml.GetString(e, "name");
			Physical = LanridorXml.GetString(e, "physical");
			PartitionBy = LanridorXml.GetString(e, "partitionBy");
			Cardinality = (UInt32)LanridorXml.GetNumber(LanridorXml.Child(e, "statistics"), "cardinality");
		}

		#endregion

	}
	#endregion
}
