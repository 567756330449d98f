/*
 * Holds one physical location of a database on an environment node: its type and subtype,
 * connection target, credentials, index settings and build statistics. It writes these as a DDL
 * clause into a shared StringBuilder and copies them to or from an XmlElement through one method
 * whose flag picks the direction. The defaults the constructor sets (file type, UNKNOWN subtype,
 * WELNETIX maintenance) are the values the DDL writer leaves out and the XML reader falls back to,
 * so a default node adds no DDL text for those settings.
 */
using System;
using System.Text;
using System.Xml;

namespace Welnetix.Metadata
{
    #region LanridorDatabaseNode CLASS
    public partial class LanridorDatabaseNode
    {
        public LanridorDatabase Database;
        public LanridorEnvironmentNode Node;
        public LanridorDatabaseType DatabaseType;
        public LanridorDatabaseSubType DatabaseSubType;
        public string Version;
        public string IndexDirectory;
        public LanridorIndexMaintenanceType IndexMaintenance;
        public string Physical;
        public string User;
        public string Password;
        public UInt64 NumKeywords;
        public UInt32 BuildElapsed;
        public DateTime DateBuilt;
        public UInt64 TableFilesize;
        public UInt64 IndexFilesize;

        internal LanridorDatabaseNode(LanridorDatabase db, LanridorEnvironmentNode envNode)
        {
            Database = db;
            Node = envNode;
            DatabaseType = LanridorDatabaseType.file;
            DatabaseSubType = LanridorDatabaseSubType.UNKNOWN;
            Version = String.Empty;
            IndexDirectory = String.Empty;
            IndexMaintenance = LanridorIndexMaintenanceType.WELNETIX;
            Physical = String.Empty;
            User = String.Empty;
            Password = String.Empty;
            NumKeywords = 0;
            BuildElapsed = 0;
            DateBuilt = DateTime.MinValue;
            TableFilesize = 0;
            IndexFilesize = 0;
        }

        /// <summary>
        /// Database is set before loading because the read path resolves the node name through
        /// Database.Environment.
        /// </summary>
        internal unsafe LanridorDatabaseNode(LanridorDatabase db, XmlElement node)
        {
            Database = db;
            UpdateData(false, node);
        }

        /// <summary>
        /// Leaves every field at its CLR default, so the strings and Node stay null until assigned.
        /// </summary>
        internal LanridorDatabaseNode()
        {
        }

        internal void CreateDDL(StringBuilder sb)
        {
            LanridorEnvironmentNode lanridorNode = Node;
            // Node may be null, and a node without a name adds no clause; the line after repeats
            // the lookup through the field.
            if (lanridorNode != null && !String.IsNullOrEmpty(lanridorNode.Name))
                sb.Append(String.Format("node \"{0}\" ", Node.Name));
            sb.Append(String.Format("type {0} ", DatabaseType));

            // A subtype is written only for odbc databases and only when known; other types never
            // get a subtype clause.
            if (DatabaseType == LanridorDatabaseType.odbc)
            {
                LanridorDatabaseSubType st = DatabaseSubType;
                if (st != LanridorDatabaseSubType.UNKNOWN)
                    sb.Append(String.Format("subtype {0} ", st));
            }

            if (!String.IsNullOrEmpty(Physical))
            {
                // The prefix test ignores case under the current culture, and the matched prefix
                // is cut off, so "FILEDSN=sales.dsn" becomes filedsn "sales.dsn", "dsn=Main"
                // becomes dsn "Main", and anything else is written whole as physical.
                if (Physical.StartsWith("FILEDSN=", true, System.Globalization.CultureInfo.CurrentCulture))
                    sb.Append(String.Format("filedsn \"{0}\" ", Physical.Substring(8)));
                else if (Physical.StartsWith("DSN=", true, System.Globalization.CultureInfo.CurrentCulture))
                    sb.Append(String.Format("dsn \"{0}\" ", Physical.Substring(4)));
                else
                    sb.Append(String.Format("physical \"{0}\" ", Physical));
            }

            if (!String.IsNullOrEmpty(User))
                sb.Append(String.Format("user \"{0}\" ", User));

            if (!String.IsNullOrEmpty(Password))
                sb.Append(String.Format("password \"{0}\" ", Password));

            if (!String.IsNullOrEmpty(Version))
                sb.Append(String.Format("version \"{0}\" ", Version));

            if (!String.IsNullOrEmpty(IndexDirectory))
                sb.Append(String.Format("index_directory \"{0}\" ", IndexDirectory));

            LanridorIndexMaintenanceType im = IndexMaintenance;
            // Only a non-default maintenance mode is written, matching the default the constructor
            // sets and the XML reader uses.
            if (im != LanridorIndexMaintenanceType.WELNETIX)
                sb.Append(String.Format("index_maintenance {0} ", im));
        }

        /// <summary>
        /// With save set, the fields are written into e and the method returns; otherwise every
        /// field is replaced from e.
        /// </summary>
        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                e.SetAttribute("type", DatabaseType.ToString());
                // As in the DDL, an unknown subtype is left out.
                if (DatabaseSubType != LanridorDatabaseSubType.UNKNOWN)
                    e.SetAttribute("subtype", DatabaseSubType.ToString());
                if (!String.IsNullOrEmpty(Version))
                    e.SetAttribute("version", Version);
                // A missing node is saved as a null name.
                LanridorXml.Add(e, "nodeName", Node == null ? null : Node.Name);
                LanridorXml.Add(e, "physical", Physical);
                LanridorXml.Add(e, "indexDirectory", IndexDirectory);
                LanridorXml.Add(e, "indexMaintenance", IndexMaintenance.ToString());
                LanridorXml.Add(e, "user", User);
                LanridorXml.Add(e, "password", Password);
                // The five statistics go into their own child element, which the read side fetches
                // the same way before reading each figure.
                var stats = LanridorXml.Add(e, "statistics");
                LanridorXml.Add(stats, "numKeywords", NumKeywords);
                LanridorXml.Add(stats, "buildElapsed", BuildElapsed);
                LanridorXml.Add(stats, "dateBuilt", DateBuilt);
                LanridorXml.Add(stats, "tableFilesize", TableFilesize);
                LanridorXml.Add(stats, "indexFilesize", IndexFilesize);
                LanridorXml.RemoveIfEmpty(stats);
                return;
            }

            // The second argument to each ToEnum call is the same default the constructor assigns.
            DatabaseType = LanridorXml.ToEnum(e.GetAttribute("type"), LanridorDatabaseType.file);
            DatabaseSubType = LanridorXml.ToEnum(e.GetAttribute("subtype"), LanridorDatabaseSubType.UNKNOWN);
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so a
            // version the save side left out loads back as empty.
            Version = e.GetAttribute("version");
            Node = LanridorXml.FindNode(Database.Environment, LanridorXml.GetString(e, "nodeName"));
            Physical = LanridorXml.GetString(e, "physical");
            IndexDirectory = LanridorXml.GetString(e, "indexDirectory");
            IndexMaintenance = LanridorXml.ToEnum(LanridorXml.GetString(e, "indexMaintenance"), LanridorIndexMaintenanceType.WELNETIX);
            User = LanridorXml.GetString(e, "user");
            Password = LanridorXml.GetString(e, "password");
            var statistics = LanridorXml.Child(e, "statistics");
            NumKeywords = LanridorXml.GetNumber(statistics, "numKeywords");
            // The explicit narrowing cast means that, in an unchecked context, a stored value
            // above UInt32.MaxValue keeps only its low 32 bits.
            BuildElapsed = (UInt32)LanridorXml.GetNumber(statistics, "buildElapsed");
            DateBuilt = LanridorXml.GetDate(statistics, "dateBuilt");
            TableFilesize = LanridorXml.GetNumber(statistics, "tableFilesize");
            IndexFilesize = LanridorXml.GetNumber(statistics, "indexFilesize");
        }
    }
    #endregion
}
