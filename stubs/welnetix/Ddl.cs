// Stands in for the Welnetix search engine server: it reads back the create statements that the
// library writes (LanridorEnvironment.CreateDDL, LanridorTable.CreateDDL) into a
// LanridorEnvironment. Read: create node, create database (its node clauses) and create table
// (the table's node clauses; each column with its datatype, its own index type and options,
// usage, format, default, physical and as; constraints with their references, indexes of one or
// more columns with their case, options and prejoin; the table's as); index groups are passed
// over.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Welnetix.Metadata;

namespace Welnetix.Stub
{
    class Token
    {
        public string Text;
        public bool Quoted;

        public bool Is(string text)
        {
            return !Quoted && String.Equals(Text, text, StringComparison.OrdinalIgnoreCase);
        }
    }

    static class Ddl
    {
        static List<Token> Tokenize(string text)
        {
            var tokens = new List<Token>();
            for (int i = 0; i < text.Length; )
            {
                var ch = text[i];
                if (Char.IsWhiteSpace(ch))
                    i++;
                else if (ch == '"')
                {
                    var end = text.IndexOf('"', i + 1);
                    if (end < 0)
                        end = text.Length;
                    tokens.Add(new Token { Text = text.Substring(i + 1, end - i - 1), Quoted = true });
                    i = end + 1;
                }
                else if ("(),;.".IndexOf(ch) >= 0)
                {
                    tokens.Add(new Token { Text = ch.ToString() });
                    i++;
                }
                else
                {
                    var start = i;
                    while (i < text.Length && !Char.IsWhiteSpace(text[i]) && "(),;.\"".IndexOf(text[i]) < 0)
                        i++;
                    tokens.Add(new Token { Text = text.Substring(start, i - start) });
                }
            }
            return tokens;
        }

        /// <summary>
        /// The environment the statements describe; file is the name of their "in" clause.
        /// </summary>
        public static LanridorEnvironment Environment(string ddl, out string file)
        {
            var env = new LanridorEnvironment();
            env.Initialize();
            file = null;
            var named = new HashSet<LanridorDatabase>();
            // References to tables, resolved once every table is read.
            var references = new List<Action>();
            foreach (var statement in Split(Tokenize(ddl), ";"))
            {
                var n = statement.Count;
                if (n > 2 && statement[n - 2].Is("in") && statement[n - 1].Quoted)
                {
                    file = file ?? statement[n - 1].Text;
                    statement.RemoveRange(n - 2, 2);
                }
                if (statement.Count > 3 && statement[0].Is("create") && statement[1].Is("node"))
                {
                    var node = env.AddNode();
                    node.Name = statement[2].Text;
                    LanridorEnvironmentNodeType type;
                    if (Parse(statement[3], out type))
                        node.Type = type;
                    if (statement.Count > 5 && statement[4].Is("connectionstring"))
                        node.ConnectionString = statement[5].Text;
                }
                else if (statement.Count > 2 && statement[0].Is("create") && statement[1].Is("database"))
                    Clauses(statement, 3, Database(env, named, statement[2].Text).Nodes, new LanridorTableNode[0]);
                else if (statement.Count > 2 && statement[0].Is("create") && statement[1].Is("table"))
                    Table(env, named, statement, references);
            }
            foreach (var reference in references)
                reference();
            return env;
        }

        static LanridorDatabase Database(LanridorEnvironment env, HashSet<LanridorDatabase> named, string name)
        {
            var db = env.Databases.FirstOrDefault(d => d.Name == name);
            if (db != null)
                return db;
            // The first database named takes the place of the one a new environment starts with.
            db = named.Count == 0 ? env.Databases[0] : env.AddDatabase();
            db.Name = name;
            named.Add(db);
            return db;
        }

        static void Table(LanridorEnvironment env, HashSet<LanridorDatabase> named, List<Token> statement, List<Action> references)
        {
            var p = 2;
            var db = env.Databases[0];
            var name = statement[p++].Text;
            if (p + 1 < statement.Count && statement[p].Text == ".")
            {
                db = Database(env, named, name);
                name = statement[p + 1].Text;
                p += 2;
            }
            var table = db.AddTable();
            table.Name = name;
            // No data_caching clause is the default caching.
            foreach (var node in table.Nodes)
                node.DataCaching = LanridorTableCachingType.DEFAULT;
            p = Clauses(statement, p, new LanridorDatabaseNode[0], table.Nodes);

            if (p < statement.Count && statement[p].Text == "(")
            {
                var end = Close(statement, p);
                LanridorIndexType type;
                foreach (var item in Split(statement.GetRange(p + 1, end - p - 1), ",").Where(item => item.Count > 1))
                    if (item[0].Quoted)
                        Column(table, item);
                    else if (item[0].Is("constraint"))
                        Constraint(table, item, references);
                    else if (Parse(item[0], out type) && item[1].Quoted)
                        Index(table, item, type, references);
                p = end + 1;
            }
            if (p + 1 < statement.Count && statement[p].Is("as"))
                table.As = statement[p + 1].Text;
        }

        static void Column(LanridorTable table, List<Token> item)
        {
            var column = table.AddColumn();
            column.Name = item[0].Text;
            var p = 1;
            var datatype = new StringBuilder(item[p++].Text);
            if (p < item.Count && item[p].Text == "(")
            {
                var end = Close(item, p);
                datatype.Append(String.Concat(item.GetRange(p, end - p + 1).Select(t => t.Text)));
                p = end + 1;
            }
            column.Datatype.SetDatatype(new LanridorColumnDatatype(datatype.ToString()));

            LanridorIndexType type;
            if (p < item.Count && Parse(item[p], out type))
            {
                column.ChangeIndexType(type);
                var options = new List<LanridorIndexOptionType>();
                LanridorIndexOptionType option;
                for (p++; p < item.Count && Parse(item[p], out option); p++)
                    options.Add(option);
                if (column.Index != null)
                    column.Index.Options = options.ToArray();
            }
            for (; p + 1 < item.Count; p += 2)
            {
                var value = item[p + 1];
                LanridorColumnFormatType format;
                if (item[p].Is("usage"))
                    column.Usage = value.Text;
                else if (item[p].Is("default"))
                    column.Default = value.Text;
                else if (item[p].Is("physical"))
                    column.Physical = value.Text;
                else if (item[p].Is("as"))
                    column.PseudoColumn = value.Text;
                else if (item[p].Is("format") && Parse(value, out format))
                    column.Format = format;
            }
        }

        /// <summary>
        /// "constraint NAME TYPE ("COLUMN", …) [references "TABLE" [prejoin]]": only the table is
        /// named, so the reference is its first constraint that is not a foreign key, as
        /// LanridorConstraint.SetReferenceConstraint(null) picks one.
        /// </summary>
        static void Constraint(LanridorTable table, List<Token> item, List<Action> references)
        {
            var constraint = table.AddConstraint();
            constraint.Name = item[1].Text;
            LanridorConstraintType type;
            if (Parse(item[2], out type))
                constraint.Type = type;
            var end = Close(item, 3);
            constraint.Columns = new LanridorConstraintColumn[0];
            foreach (var part in Split(item.GetRange(4, end - 4), ","))
                constraint.AddColumn().Column = table.FindColumn(part[0].Text);
            if (end + 2 < item.Count && item[end + 1].Is("references"))
            {
                var parent = item[end + 2].Text;
                var prejoin = end + 3 < item.Count && item[end + 3].Is("prejoin");
                references.Add(() =>
                {
                    constraint.SetReferenceConstraint(table.Database.FindTable(parent).Constraints.First(c => c.Type != LanridorConstraintType.Foreign));
                    if (prejoin)
                        table.AddPrejoinedTable(parent);
                });
            }
        }

        /// <summary>
        /// "TYPE "NAME" ("COLUMN", substring("COLUMN" from N for N), …) [case] [options] [prejoin
        /// "TABLE"]"; a column's simple index, already made by its column, is the same index.
        /// </summary>
        static void Index(LanridorTable table, List<Token> item, LanridorIndexType type, List<Action> references)
        {
            var index = table.FindIndex(item[1].Text) ?? table.AddIndex(type);
            index.Name = item[1].Text;
            index.ChangeIndexType(type);
            var end = Close(item, 2);
            index.Components = new LanridorIndexComponent[0];
            foreach (var part in Split(item.GetRange(3, end - 3), ","))
            {
                var component = index.AddComponent();
                var substring = part[0].Is("substring");
                component.Column = table.FindColumn(part[substring ? 2 : 0].Text);
                if (substring)
                {
                    component.StartByte = Int32.Parse(part[4].Text);
                    component.Length = Int32.Parse(part[6].Text);
                }
            }
            var options = new List<LanridorIndexOptionType>();
            LanridorIndexOptionType option;
            for (var p = end + 1; p < item.Count; p++)
                if (item[p].Is("case_insensitive"))
                    index.CaseInsensitive = LanridorIndexCaseType.CaseInsensitive;
                else if (item[p].Is("case_sensitive"))
                    index.CaseInsensitive = LanridorIndexCaseType.CaseSensitive;
                else if (item[p].Is("prejoin") && p + 1 < item.Count && item[p + 1].Quoted)
                {
                    var owner = item[++p].Text;
                    references.Add(() => index.OwnerTable = table.Database.FindTable(owner));
                }
                else if (Parse(item[p], out option))
                    options.Add(option);
            index.Options = options.ToArray();
        }

        /// <summary>
        /// Reads the node clauses (LanridorDatabaseNode.CreateDDL, LanridorTableNode.CreateDDL) from
        /// p up to "(", "as" or the end into the database nodes or the table nodes: into every one
        /// until a "node" clause names one; returns where it stopped.
        /// </summary>
        static int Clauses(List<Token> statement, int p, LanridorDatabaseNode[] dbNodes, LanridorTableNode[] tableNodes)
        {
            var dbTargets = dbNodes;
            var tableTargets = tableNodes;
            for (; p < statement.Count && statement[p].Text != "(" && !statement[p].Is("as"); p++)
            {
                var key = statement[p].Quoted ? String.Empty : statement[p].Text.ToLowerInvariant();
                var value = p + 1 < statement.Count ? statement[p + 1] : new Token { Text = String.Empty };
                if (key == "partition" || key == "unindexed")
                {
                    foreach (var node in tableTargets)
                        if (key == "partition")
                            node.Partition = true;
                        else
                            node.Unindexed = true;
                    continue;
                }
                if (key.Length == 0)
                    continue;
                p++;
                if (key == "node")
                {
                    dbTargets = dbNodes.Where(n => n.Node != null && n.Node.Name == value.Text).ToArray();
                    tableTargets = tableNodes.Where(n => n.Node != null && n.Node.Name == value.Text).ToArray();
                }
                LanridorDatabaseType dbType;
                LanridorDatabaseSubType subType;
                LanridorIndexMaintenanceType maintenance;
                LanridorTableCachingType caching;
                foreach (var dbNode in dbTargets)
                {
                    if (key == "type" && Parse(value, out dbType))
                        dbNode.DatabaseType = dbType;
                    else if (key == "subtype" && Parse(value, out subType))
                        dbNode.DatabaseSubType = subType;
                    else if (key == "physical")
                        dbNode.Physical = value.Text;
                    else if (key == "dsn" || key == "filedsn")
                        dbNode.Physical = key.ToUpperInvariant() + "=" + value.Text;
                    else if (key == "user")
                        dbNode.User = value.Text;
                    else if (key == "password")
                        dbNode.Password = value.Text;
                    else if (key == "version")
                        dbNode.Version = value.Text;
                    else if (key == "index_directory")
                        dbNode.IndexDirectory = value.Text;
                    else if (key == "index_maintenance" && Parse(value, out maintenance))
                        dbNode.IndexMaintenance = maintenance;
                }
                foreach (var node in tableTargets)
                {
                    if (key == "options")
                        node.Options = value.Text;
                    else if (key == "physical")
                        node.Physical = value.Text;
                    else if (key == "autofilter")
                        node.AutoFilter = value.Text;
                    else if (key == "partition_by")
                        node.PartitionBy = value.Text;
                    else if (key == "data_caching" && Parse(value, out caching))
                        node.DataCaching = caching;
                    else if (key == "index_maintenance" && Parse(value, out maintenance))
                        node.IndexMaintenance = maintenance;
                }
            }
            return p;
        }

        static bool Parse<T>(Token token, out T value) where T : struct
        {
            value = default(T);
            return !token.Quoted && token.Text.Length > 0 && Char.IsLetter(token.Text[0]) && Enum.TryParse(token.Text, true, out value);
        }

        /// <summary>
        /// The index of the ")" that closes the "(" at open.
        /// </summary>
        static int Close(List<Token> tokens, int open)
        {
            var depth = 0;
            for (int i = open; i < tokens.Count; i++)
            {
                if (tokens[i].Text == "(" && !tokens[i].Quoted)
                    depth++;
                else if (tokens[i].Text == ")" && !tokens[i].Quoted && --depth == 0)
                    return i;
            }
            return tokens.Count - 1;
        }

        /// <summary>
        /// Splits at each separator outside brackets.
        /// </summary>
        static IEnumerable<List<Token>> Split(List<Token> tokens, string separator)
        {
            var part = new List<Token>();
            var depth = 0;
            foreach (var token in tokens)
            {
                if (!token.Quoted && token.Text == "(")
                    depth++;
                else if (!token.Quoted && token.Text == ")")
                    depth--;
                if (depth == 0 && !token.Quoted && token.Text == separator)
                {
                    if (part.Count > 0)
                        yield return part;
                    part = new List<Token>();
                }
                else
                    part.Add(token);
            }
            if (part.Count > 0)
                yield return part;
        }
    }
}
