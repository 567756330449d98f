// Stands in for the Welnetix search engine server: what it knows of files. An environment file
// (*.xml) is read from disk at each request; a data file (delimited text) has the environment of
// its one table, from its stored definition ("<file>.lanridor", written by the DELETE_LANRIDOR
// reconnect) or, without one, from the file itself. Environments are built and read with the
// library's LanridorEnvironment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Welnetix.Library;
using Welnetix.Metadata;

namespace Welnetix.Stub
{
    static class Files
    {
        public const int FILE_NOT_FOUND = 2785;

        public static string FullPath(string folder, string name)
        {
            return Path.GetFullPath(Path.Combine(folder, name.Trim().Trim('"')));
        }

        public static string Existing(string folder, string name)
        {
            var path = FullPath(folder, name);
            if (!File.Exists(path) && !Directory.Exists(path))
                throw new LanridorCommandException(FILE_NOT_FOUND, String.Format("[U2785] File \"{0}\" does not exist.", name));
            return path;
        }

        [DllImport("libc")]
        static extern IntPtr realpath(string path, IntPtr resolved);

        [DllImport("libc")]
        static extern void free(IntPtr pointer);

        /// <summary>
        /// The file's real path (links followed), the same for every name of one file and across
        /// restarts.
        /// </summary>
        public static string FileId(string path)
        {
            try
            {
                var real = realpath(path, IntPtr.Zero);
                if (real != IntPtr.Zero)
                {
                    var id = Marshal.PtrToStringAnsi(real);
                    free(real);
                    return id;
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            return path;
        }

        static bool IsEnvironmentFile(string file)
        {
            return file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
        }

        static string Definition(string dataFile)
        {
            return dataFile + ".lanridor";
        }

        public static void DeleteDefinition(string dataFile)
        {
            if (File.Exists(Definition(dataFile)))
                File.Delete(Definition(dataFile));
        }

        /// <summary>
        /// Stores a data file's definition from the "create table" text of LanridorTable.CreateDDL.
        /// </summary>
        public static void StoreDefinition(string dataFile, string ddl)
        {
            string target;
            var env = Ddl.Environment(ddl, out target);
            foreach (var node in env.Databases.SelectMany(db => db.Tables).SelectMany(t => t.Nodes).Where(n => String.IsNullOrEmpty(n.Physical)))
                node.Physical = dataFile;
            env.Write(Definition(dataFile), true);
        }

        public static void Drop(string file)
        {
            if (File.Exists(file))
                File.Delete(file);
            DeleteDefinition(file);
        }

        /// <summary>
        /// A remote save: the create statements of LanridorEnvironment.CreateDDL written as the
        /// environment file that their "in" clause names.
        /// </summary>
        public static string CreateEnvironment(string folder, string ddl)
        {
            string target;
            var env = Ddl.Environment(ddl, out target);
            if (target == null)
                throw new LanridorCommandException(0, "The create statements name no file (in \"file\").");
            var file = FullPath(folder, target);
            env.Write(file, true);
            return file;
        }

        static string RawXml(string file)
        {
            if (file == "welnetix")
                throw new LanridorCommandException(0, "The host connection has no environment.");
            if (IsEnvironmentFile(file))
                return File.ReadAllText(file);
            if (File.Exists(Definition(file)))
                return File.ReadAllText(Definition(file));
            return ToXml(Infer(file));
        }

        public static LanridorEnvironment Load(Connection c)
        {
            var env = new LanridorEnvironment();
            env.Initialize(RawXml(c.File));
            return env;
        }

        /// <summary>
        /// The connected file's environment XML, with the row counts of the tasks run on it.
        /// </summary>
        public static string XmlContent(Server server, Connection c)
        {
            var xml = RawXml(c.File);
            Dictionary<string, TaskDetail> statistics;
            lock (server.Sync)
                if (!server.Statistics.TryGetValue(c.File, out statistics))
                    return xml;
                else
                    statistics = new Dictionary<string, TaskDetail>(statistics);
            var env = new LanridorEnvironment();
            env.Initialize(xml);
            foreach (var db in env.Databases)
                foreach (var table in db.Tables)
                {
                    TaskDetail detail;
                    if (!statistics.TryGetValue(env.Databases.Length == 1 ? table.Name : db.Name + "." + table.Name, out detail))
                        continue;
                    table.Cardinality = (uint)detail.Rows;
                    table.DateBuilt = detail.Start;
                    table.BuildElapsed = (uint)(detail.Elapsed ?? 0);
                    foreach (var node in table.Nodes)
                    {
                        node.Cardinality = table.Cardinality;
                        node.DateBuilt = table.DateBuilt;
                        node.BuildElapsed = table.BuildElapsed;
                    }
                }
            return ToXml(env);
        }

        static string ToXml(LanridorEnvironment env)
        {
            var file = Path.GetTempFileName();
            try
            {
                env.Write(file, true);
                return File.ReadAllText(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The recommend helper ("$helper with recommend,…,recommend_tablelist='DB.TABLE'"): the
        /// connected file's environment, where a listed table that has no columns takes those of
        /// its data file. Not an optimiser: other tables come back as they are.
        /// </summary>
        public static string Recommend(Server server, Connection c, string tableList)
        {
            var env = new LanridorEnvironment();
            env.Initialize(XmlContent(server, c));
            foreach (var db in env.Databases)
                foreach (var table in db.Tables.Where(t => t.Columns.Length == 0 && tableList.Split(',').Any(name => Commands.Same(name, db.Name + "." + t.Name))))
                    Infer(table, TablePath(c, table));
            return ToXml(env);
        }

        /// <summary>
        /// The one table of a data file without a stored definition, named after the file.
        /// </summary>
        static LanridorEnvironment Infer(string dataFile)
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            var table = env.Databases[0].AddTable();
            table.Name = Path.GetFileNameWithoutExtension(dataFile);
            foreach (var node in table.Nodes)
                node.Physical = dataFile;
            Infer(table, dataFile);
            return env;
        }

        /// <summary>
        /// A table's columns from its data file: named by the first line when that holds no
        /// number (a header; else COL1, COL2, …), each character as wide as its widest value in
        /// the first 1000 lines; the delimiter and header go in the node options as the
        /// administrator writes them.
        /// </summary>
        static void Infer(LanridorTable table, string dataFile)
        {
            string[] names = null;
            var widths = new List<int>();
            var lines = File.ReadLines(dataFile).Where(l => l.Length > 0).Take(1000).ToList();
            if (lines.Count == 0)
                return;
            var delimiter = DataFile.Delimiter(lines[0]);
            var first = DataFile.Split(lines[0], delimiter);
            double number;
            var header = first.All(f => f.Trim().Length > 0 && !Double.TryParse(f, NumberStyles.Float, CultureInfo.InvariantCulture, out number));
            if (header)
            {
                names = first.Select(f => f.Trim()).ToArray();
                lines.RemoveAt(0);
            }
            else
                names = first.Select((f, i) => "COL" + (i + 1)).ToArray();
            foreach (var node in table.Nodes)
                node.Options = String.Format("DELIMITER='{0}'{1}", delimiter == '\t' ? "\\t" : delimiter.ToString(), header ? ",HEADER" : String.Empty);
            foreach (var fields in lines.Select(l => DataFile.Split(l, delimiter)))
                for (int i = 0; i < fields.Length; i++)
                {
                    while (widths.Count <= i)
                        widths.Add(1);
                    widths[i] = Math.Max(widths[i], fields[i].Length);
                }
            for (int i = 0; i < names.Length; i++)
            {
                var column = table.AddColumn();
                column.Name = names[i];
                column.Datatype.SetDatatype(new LanridorColumnDatatype(String.Format("character({0})", i < widths.Count ? widths[i] : 1)));
            }
        }

        /// <summary>
        /// A table's data file: its physical, relative to the connection's folder (the
        /// environment's own folder), or the connected data file itself.
        /// </summary>
        public static string TablePath(Connection c, LanridorTable table)
        {
            var physical = table.Nodes.Select(n => n.Physical).FirstOrDefault(p => !String.IsNullOrEmpty(p));
            if (physical == null)
            {
                if (IsEnvironmentFile(c.File))
                    throw new LanridorCommandException(FILE_NOT_FOUND, String.Format("[U2785] Table \"{0}\" names no data file.", table.Name));
                return c.File;
            }
            return Existing(c.Folder, physical);
        }

        /// <summary>
        /// The database test of the administrator ("$helper with test_databases[,connect] XML",
        /// LanridorEnvironment.CreateHelperCommand): what each database node names must be there:
        /// its folder or file and index directory, a DSN defined in odbc.ini, a FILEDSN file. An
        /// Oracle service can't be reached from the stand-in.
        /// </summary>
        public static Result Test(Connection c, string command)
        {
            var env = new LanridorEnvironment();
            env.Initialize(command.Substring(command.IndexOf('<')));
            foreach (var node in env.Databases.SelectMany(db => db.Nodes))
            {
                var physical = node.Physical ?? String.Empty;
                if (physical.StartsWith("DSN=", StringComparison.OrdinalIgnoreCase))
                {
                    if (!DataSources().Contains(physical.Substring(4), StringComparer.OrdinalIgnoreCase))
                        throw new LanridorCommandException(0, String.Format("ODBC data source \"{0}\" is not defined on this host.", physical.Substring(4)));
                }
                else if (physical.StartsWith("FILEDSN=", StringComparison.OrdinalIgnoreCase))
                    Existing(c.Folder, physical.Substring(8));
                else if (physical.StartsWith("SERVICE=", StringComparison.OrdinalIgnoreCase))
                    throw new LanridorCommandException(0, String.Format("Oracle service \"{0}\" can't be reached from the Welnetix stand-in.", physical.Substring(8)));
                else if (physical.Length > 0)
                    Existing(c.Folder, physical);
                if (!String.IsNullOrEmpty(node.IndexDirectory))
                    Existing(c.Folder, node.IndexDirectory);
            }
            return new Result("$RESULT", "I");
        }

        static IEnumerable<string> DataSources()
        {
            var home = Environment.GetEnvironmentVariable("HOME") ?? String.Empty;
            foreach (var ini in new[] { "/etc/odbc.ini", Path.Combine(home, ".odbc.ini") }.Where(File.Exists))
                foreach (var line in File.ReadAllLines(ini).Select(l => l.Trim()).Where(l => l.StartsWith("[") && l.EndsWith("]")))
                    yield return line.Substring(1, line.Length - 2);
        }
    }

    /// <summary>
    /// A data file: delimited text, one row a line, the delimiter the one of , tab | ; found most
    /// often in the first line; a value may be quoted with ".
    /// </summary>
    static class DataFile
    {
        public static char Delimiter(string line)
        {
            return ",\t|;".OrderByDescending(d => line.Count(ch => ch == d)).First();
        }

        public static string[] Split(string line, char delimiter)
        {
            var fields = new List<string>();
            var field = new System.Text.StringBuilder();
            var quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                var ch = line[i];
                if (ch == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (ch == '"')
                    quoted = !quoted;
                else if (ch == delimiter && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                    field.Append(ch);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// The rows of a table's data file, read as its node options say ("DELIMITER=',',HEADER",
        /// as the administrator writes them); without options the delimiter is the likeliest one
        /// and a first line that names the table's columns is not a row. A cancel of the
        /// connection stops the reading.
        /// </summary>
        public static IEnumerable<string[]> Rows(LanridorTable table, Connection c)
        {
            var options = table.Nodes.Select(n => n.Options).FirstOrDefault(o => !String.IsNullOrEmpty(o)) ?? String.Empty;
            var delimiter = Regex.Match(options, @"DELIMITER='(\\t|[^'])'", RegexOptions.IgnoreCase);
            var header = Regex.IsMatch(options, @"(^|,)\s*HEADER\s*(,|$)", RegexOptions.IgnoreCase);
            var columns = table.Columns.Select(col => col.Name).ToArray();
            using (var reader = new StreamReader(Files.TablePath(c, table)))
            {
                var separator = delimiter.Success ? (delimiter.Groups[1].Value == "\\t" ? '\t' : delimiter.Groups[1].Value[0]) : ',';
                var first = true;
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    c.CheckCancel();
                    if (line.Length == 0)
                        continue;
                    if (first)
                    {
                        first = false;
                        if (!delimiter.Success)
                        {
                            separator = Delimiter(line);
                            var names = Split(line, separator);
                            header = names.Length == columns.Length && names.Zip(columns, Commands.Same).All(same => same);
                        }
                        if (header)
                            continue;
                    }
                    yield return Split(line, separator);
                }
            }
        }
    }
}
