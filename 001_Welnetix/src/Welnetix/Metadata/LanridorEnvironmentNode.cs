/*
 * Describes a named node of an environment with a number, a type and an optional connection
 * string. It appends its DDL clause to a shared StringBuilder and copies its fields to or from an
 * XmlElement, with a flag choosing the direction.
 */
using System;
using System.Text;
using System.Xml;

namespace Welnetix.Metadata
{
    #region LanridorEnvironmentNode CLASS
    /// <summary>
    /// Node
    /// </summary>
    public partial class LanridorEnvironmentNode
    {
        public LanridorEnvironment Environment;
        public uint Number;
        public String Name;
        public LanridorEnvironmentNodeType Type;
        public string ConnectionString;

        /// <summary>
        /// Placeholder name given to nodes made by the environment constructor; it is a static
        /// field that can be reassigned.
        /// </summary>
        public static string NEW_NODE = "NEW_NODE";
        public override string ToString()
        {
            // Returns null for a node built with the parameterless constructor.
            return Name;
        }
        internal LanridorEnvironmentNode(LanridorEnvironment env)
        {
            Environment = env;
            Number = 0;
            Name = NEW_NODE;
            Type = LanridorEnvironmentNodeType.PARTITIONED;
            ConnectionString = String.Empty;
        }

        internal unsafe LanridorEnvironmentNode(LanridorEnvironment env, XmlElement node)
        {
            Environment = env;
            UpdateData(false, node);
        }

        internal LanridorEnvironmentNode()
        {
        }

        internal void CreateDDL(StringBuilder sb)
        {
            // For Name "n1" and type PARTITIONED this appends node "n1" PARTITIONED, and the
            // connection string clause follows only when it is non-empty.
            sb.Append(String.Format("node \"{0}\" {1} ", Name, Type));
            if (!String.IsNullOrEmpty(ConnectionString))
                sb.Append(String.Format("connectionstring \"{0}\" ", ConnectionString));
        }

        internal void UpdateData(bool save, XmlElement e)
        {
            if (save)
            {
                LanridorXml.SetAttribute(e, "number", Number);
                LanridorXml.Add(e, "type", Type.ToString());
                LanridorXml.Add(e, "name", Name);
                LanridorXml.Add(e, "connectionString", ConnectionString);
                return;
            }

            // The number is kept as an attribute while the other fields are child values.
            Number = (uint)LanridorXml.ToNumber(e.GetAttribute("number"));
            Type = LanridorXml.ToEnum(LanridorXml.GetString(e, "type"), LanridorEnvironmentNodeType.PARTITIONED);
            Name = LanridorXml.GetString(e, "name");
            ConnectionString = LanridorXml.GetString(e, "connectionString");
        }
    }
    #endregion
}
