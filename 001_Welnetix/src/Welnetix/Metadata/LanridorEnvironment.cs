using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Welnetix.Metadata
{
    #region LanridorEnvironment CLASS
    /// <summary>
    /// An environment: its nodes and its databases, read from and written to the environment XML
    /// (root element environment).
    /// </summary>
    public partial class LanridorEnvironment
    {
        public LanridorEnvironmentNode[] Nodes;
        public LanridorDatabase[] Databases;

        /// <summary>
        /// A grid places its databases on named environment nodes; a simple environment has no
        /// environment nodes and its databases have one unnamed node each.
        /// </summary>
        public bool IsGrid
        {
            get { return Nodes.Length != 0; }
        }

        /// <summary>
        /// Starts a new simple environment: no environment nodes and one database without tables.
        /// </summary>
        public void Initialize()
        {
            Nodes = new LanridorEnvironmentNode[0];
            Databases = new LanridorDatabase[0];
            AddDatabase();
        }

        /// <summary>
        /// Loads the environment from its XML text.
        /// </summary>
        public void Initialize(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var e = doc.DocumentElement;
            if (e.Name != "environment")
                throw new Exception(String.Format("Unexpected element {0}, expected environment", e.Name));
            UpdateData(false, e);
        }

        /// <summary>
        /// Makes this environment an independent copy of source.
        /// </summary>
        public void CloneContent(LanridorEnvironment source)
        {
            UpdateData(false, source.CreateXml().DocumentElement);
        }

        public void Write(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName))
                throw new Exception(String.Format("File {0} already exists", fileName));

            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (var writer = XmlWriter.Create(fileName, settings))
                CreateXml().Save(writer);
        }

        /// <summary>
        /// One create statement per environment node, database, table and multi-table index
        /// group, each ending with the in clause naming fileName.
        /// </summary>
        public string[] CreateDDL(string fileName)
        {
            var statements = new List<string>();
            var inClause = String.Format("in \"{0}\";\n", fileName);

            foreach (var node in Nodes)
            {
                var sb = new StringBuilder("create ");
                node.CreateDDL(sb);
                sb.Append(inClause);
                statements.Add(sb.ToString());
            }
            foreach (var db in Databases)
            {
                var sb = new StringBuilder(String.Format("create database \"{0}\" ", db.Name));
                foreach (var node in db.Nodes)
                    node.CreateDDL(sb);
                sb.Append(inClause);
                statements.Add(sb.ToString());

                foreach (var table in db.Tables)
                    statements.Add(table.CreateDDL(fileName));

                foreach (var indexGroup in db.MultiTableIndexGroups)
                {
                    sb = new StringBuilder();
                    indexGroup.CreateDDL(fileName, sb);
                    statements.Add(sb.ToString());
                }
            }
            return statements.ToArray();
        }

        /// <summary>
        /// The $helper command with which the engine tests this environment's database
        /// definitions, given as environment XML after the options; connect asks it to open each
        /// data source too.
        /// </summary>
        public string CreateHelperCommand(bool connect)
        {
            return String.Format("$helper with test_databases{0} {1}", connect ? ",connect" : "", CreateXml().OuterXml);
        }

        public LanridorDatabase AddDatabase()
        {
            var db = new LanridorDatabase(this);
            var dest = new LanridorDatabase[Databases.Length + 1];
            Databases.CopyTo(dest, 0);
            dest[dest.Length - 1] = db;
            Databases = dest;
            return db;
        }

        /// <summary>
        /// Adds a node and places every database on it: a database whose one node is unnamed (a
        /// simple environment) takes it, with its tables that have one unnamed node; any other
        /// database gets a node of its own on it, as AddDatabase gives one per environment node.
        /// </summary>
        public LanridorEnvironmentNode AddNode()
        {
            var node = new LanridorEnvironmentNode(this);
            var dest = new LanridorEnvironmentNode[Nodes.Length + 1];
            Nodes.CopyTo(dest, 0);
            dest[dest.Length - 1] = node;
            Nodes = dest;

            foreach (var db in Databases)
            {
                if (db.Nodes.Length == 1 && db.Nodes[0].Node == null)
                {
                    db.Nodes[0].Node = node;
                    foreach (var table in db.Tables)
                        if (table.Nodes.Length == 1 && table.Nodes[0].Node == null)
                            table.Nodes[0].Node = node;
                    continue;
                }
                var dbNodes = new LanridorDatabaseNode[db.Nodes.Length + 1];
                db.Nodes.CopyTo(dbNodes, 0);
                dbNodes[dbNodes.Length - 1] = new LanridorDatabaseNode(db, node);
                db.Nodes = dbNodes;
            }
            return node;
        }

        public void DeleteDatabase(LanridorDatabase db)
        {
            var list = new List<LanridorDatabase>(Databases);
            list.Remove(db);
            Databases = list.ToArray();
        }

        private XmlDocument CreateXml()
        {
            var doc = new XmlDocument();
            var e = doc.CreateElement("environment");
            doc.AppendChild(e);
            UpdateData(true, e);
            return doc;
        }

        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                LanridorXml.AddItems(e, "nodes", "node", Nodes, (node, x) => node.UpdateData(true, x));
                LanridorXml.AddItems(e, "databases", "database", Databases, (db, x) => db.UpdateData(true, x));
                return;
            }

            Nodes = LanridorXml.ReadItems(e, "nodes", "node", x => new LanridorEnvironmentNode(this, x));
            Databases = LanridorXml.ReadItems(e, "databases", "database", x => new LanridorDatabase(this, x));

            // References are resolved by name once every table exists: first within each table,
            // then the index groups, and last the foreign keys, which need every primary reference.
            foreach (var db in Databases)
                foreach (var table in db.Tables)
                    table.UpdateReferences();
            foreach (var db in Databases)
            {
                foreach (var indexGroup in db.IndexGroups)
                    indexGroup.UpdateReferences();
                foreach (var table in db.Tables)
                    table.SetupIndexGroups();
            }
            foreach (var db in Databases)
                foreach (var table in db.Tables)
                    table.SetupForeignReferences();
        }
    }
    #endregion
}
