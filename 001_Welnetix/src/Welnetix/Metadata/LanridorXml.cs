using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Welnetix.Metadata
{
    /// <summary>
    /// Reads and writes the values of the environment XML for the UpdateData methods. An optional
    /// value is written only when it is set, and an absent value reads back as the value a new
    /// object starts with: an empty string, zero, DateTime.MinValue or false.
    /// </summary>
    internal static class LanridorXml
    {
        /// <summary>
        /// The first child element of e with the given name, or null; a null e has no children.
        /// </summary>
        internal static XmlElement Child(XmlElement e, string name)
        {
            if (e != null)
                foreach (XmlNode node in e.ChildNodes)
                    if (node is XmlElement child && child.Name == name)
                        return child;
            return null;
        }

        internal static string GetString(XmlElement e, string name)
        {
            var child = Child(e, name);
            return child == null ? String.Empty : child.InnerText;
        }

        internal static string GetAttribute(XmlElement e, string name)
        {
            return e == null ? String.Empty : e.GetAttribute(name);
        }

        internal static ulong GetNumber(XmlElement e, string name)
        {
            return ToNumber(GetString(e, name));
        }

        internal static DateTime GetDate(XmlElement e, string name)
        {
            return ToDate(GetString(e, name));
        }

        internal static ulong ToNumber(string s)
        {
            return String.IsNullOrEmpty(s) ? 0 : UInt64.Parse(s, CultureInfo.InvariantCulture);
        }

        internal static DateTime ToDate(string s)
        {
            return String.IsNullOrEmpty(s) ? DateTime.MinValue : XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Unspecified);
        }

        internal static bool ToBool(string s)
        {
            return !String.IsNullOrEmpty(s) && XmlConvert.ToBoolean(s);
        }

        internal static T ToEnum<T>(string s, T absent) where T : struct
        {
            return String.IsNullOrEmpty(s) ? absent : (T)Enum.Parse(typeof(T), s);
        }

        /// <summary>
        /// Builds one object per item element of the container, for example columns/column.
        /// </summary>
        internal static T[] ReadItems<T>(XmlElement e, string container, string item, Func<XmlElement, T> read)
        {
            var list = new List<T>();
            var parent = Child(e, container);
            if (parent != null)
                foreach (XmlNode node in parent.ChildNodes)
                    if (node is XmlElement child && child.Name == item)
                        list.Add(read(child));
            return list.ToArray();
        }

        /// <summary>
        /// Writes the container with one item element per object; an empty list writes nothing.
        /// </summary>
        internal static void AddItems<T>(XmlElement e, string container, string item, T[] list, Action<T, XmlElement> write)
        {
            if (list.Length == 0)
                return;
            var parent = Add(e, container);
            foreach (var obj in list)
                write(obj, Add(parent, item));
        }

        internal static XmlElement Add(XmlElement e, string name)
        {
            var child = e.OwnerDocument.CreateElement(name);
            e.AppendChild(child);
            return child;
        }

        internal static void Add(XmlElement e, string name, string value)
        {
            if (!String.IsNullOrEmpty(value))
                Add(e, name).InnerText = value;
        }

        internal static void Add(XmlElement e, string name, decimal value)
        {
            if (value != 0)
                Add(e, name, value.ToString(CultureInfo.InvariantCulture));
        }

        internal static void Add(XmlElement e, string name, DateTime value)
        {
            if (value != DateTime.MinValue)
                Add(e, name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.Unspecified));
        }

        internal static void SetAttribute(XmlElement e, string name, decimal value)
        {
            if (value != 0)
                e.SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
        }

        internal static void SetAttribute(XmlElement e, string name, bool value)
        {
            if (value)
                e.SetAttribute(name, "true");
        }

        /// <summary>
        /// Drops an element that nothing was written into, such as statistics of a new object.
        /// </summary>
        internal static void RemoveIfEmpty(XmlElement e)
        {
            if (!e.HasChildNodes && !e.HasAttributes)
                e.ParentNode.RemoveChild(e);
        }

        /// <summary>
        /// The environment node that a database, table, column or index node names. An empty name
        /// is the unnamed node of a simple environment, which has no environment node.
        /// </summary>
        internal static LanridorEnvironmentNode FindNode(LanridorEnvironment env, string name)
        {
            if (String.IsNullOrEmpty(name))
                return null;
            foreach (var node in env.Nodes)
                if (name.Equals(node.Name))
                    return node;
            throw new Exception(String.Format("Unknown node {0}", name));
        }
    }
}
