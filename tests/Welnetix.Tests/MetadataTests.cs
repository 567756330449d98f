/*
 * Tests the LanridorEnvironment model on one fixed environment XML. It covers loading with
 * reference resolution, writing back identical XML, producing create statements, formatting SQL,
 * adding tables, rejecting bad input, deleting tables together with what refers to them, and
 * refusing to overwrite. Load parses a string into a new environment. Canonical reduces XML to its
 * root element's outer XML so that files are compared without their declaration or indentation.
 * Each instance creates its own temporary directory and deletes it, with its contents, in Dispose.
 */
using System;
using System.IO;
using System.Xml;
using Welnetix.Library;
using Welnetix.Metadata;
using Xunit;

namespace Welnetix.Tests
{
    public class MetadataTests : IDisposable
    {
        // Two databases; CUSTOMER has a primary key, an index in a single-table index group and
        // statistics, ORDERS a foreign key to CUSTOMER. Written in the order the library writes.
        const string Xml = @"<?xml version='1.0' encoding='utf-8'?>
<environment>
  <databases>
    <database>
      <name>SALES</name>
      <nodes>
        <node type='file'><physical>data</physical><indexMaintenance>WELNETIX</indexMaintenance></node>
      </nodes>
      <indexGroups>
        <indexGroup>
          <name>G1</name>
          <ownerTableName>CUSTOMER</ownerTableName>
          <indexGroupIndexes>
            <indexGroupIndex><name>NAME</name><tableName>CUSTOMER</tableName></indexGroupIndex>
          </indexGroupIndexes>
        </indexGroup>
      </indexGroups>
      <tables>
        <table number='1' recordLength='24'>
          <name>CUSTOMER</name>
          <statistics><cardinality>3</cardinality><dateBuilt>2024-05-01T10:00:00</dateBuilt></statistics>
          <nodes>
            <node><physical>customer.csv</physical><indexMaintenance>WELNETIX</indexMaintenance><dataCaching>DYNAMIC</dataCaching></node>
          </nodes>
          <indexes>
            <index type='Welnetix'>
              <name>NAME</name>
              <welnetixSettings caseInsensitive='true'><options>Bitmap</options><groupName>G1</groupName></welnetixSettings>
              <components><indexComponent><name>NAME</name></indexComponent></components>
            </index>
          </indexes>
          <constraints>
            <constraint type='PRIMARY'><name>PK</name><constraintColumns><constraintColumn><name>ID</name></constraintColumn></constraintColumns></constraint>
          </constraints>
          <columns>
            <column><name>ID</name><datatype>INT32</datatype><length>4</length></column>
            <column><name>NAME</name><datatype>CHARACTER</datatype><length>20</length></column>
          </columns>
        </table>
        <table number='2' recordLength='8'>
          <name>ORDERS</name>
          <nodes>
            <node><physical>orders.csv</physical><indexMaintenance>WELNETIX</indexMaintenance></node>
          </nodes>
          <constraints>
            <constraint type='Foreign'>
              <name>FK</name>
              <constraintColumns><constraintColumn><name>CUST_ID</name></constraintColumn></constraintColumns>
              <referenceTableName>CUSTOMER</referenceTableName>
              <referenceConstraintName>PK</referenceConstraintName>
            </constraint>
          </constraints>
          <columns>
            <column><name>ORDER_ID</name><datatype>INT32</datatype><length>4</length></column>
            <column><name>CUST_ID</name><datatype>INT32</datatype><length>4</length></column>
          </columns>
        </table>
      </tables>
    </database>
    <database>
      <name>ARCHIVE</name>
      <nodes>
        <node type='file'><indexMaintenance>WELNETIX</indexMaintenance></node>
      </nodes>
      <tables>
        <table recordLength='10'>
          <name>OLD</name>
          <nodes><node><physical>old.csv</physical><indexMaintenance>WELNETIX</indexMaintenance></node></nodes>
          <columns><column><name>TEXT</name><datatype>VARCHAR</datatype><length>10</length></column></columns>
        </table>
      </tables>
    </database>
  </databases>
</environment>";

        /// <summary>
        /// The GUID's "N" form (32 hex digits, no dashes) makes the directory unique per test
        /// instance.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "MetadataTests_" + Guid.NewGuid().ToString("N"));

        public MetadataTests() { Directory.CreateDirectory(_dir); }
        public void Dispose() { Directory.Delete(_dir, true); }

        static LanridorEnvironment Load(string xml)
        {
            var env = new LanridorEnvironment();
            env.Initialize(xml);
            return env;
        }

        static string Canonical(string xml)
        {
            // XmlDocument drops insignificant whitespace by default, so indentation differences
            // vanish from the comparison.
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement.OuterXml;
        }

        [Fact]
        public void LoadResolvesReferences()
        {
            var env = Load(Xml);

            Assert.Equal(2, env.Databases.Length);
            var sales = env.Databases[0];
            var customer = sales.FindTable("CUSTOMER");
            var orders = sales.FindTable("ORDERS");
            var fk = orders.Constraints[0];
            // The reference table and constraint names resolve to CUSTOMER's PK object, and the PK
            // lists the FK back as its only foreign reference.
            Assert.Same(customer.Constraints[0], fk.PrimaryReference);
            Assert.Same(fk, Assert.Single(customer.Constraints[0].ForeignReferences));
            Assert.Same(orders.Columns[1], fk.Columns[0].Column);
            // CUSTOMER counts as referenced because of the foreign key in ORDERS.
            Assert.True(customer.isReferenced);

            var name = customer.Columns[1];
            Assert.Same(customer.Indexes[0], name.Index);
            Assert.True(name.hasSimpleIndex);
            Assert.Equal(LanridorIndexCaseType.CaseInsensitive, name.Index.CaseInsensitive);
            // The index's groupName G1 resolves to the database's group, and the table lists that
            // group as its own.
            Assert.Same(sales.IndexGroups[0], name.Index.IndexGroup);
            Assert.Same(sales.IndexGroups[0], Assert.Single(customer.IndexGroups));
            Assert.Empty(sales.MultiTableIndexGroups);
            // ID is an INT32 of length 4, so NAME starts at byte 4.
            Assert.Equal(4, name.Offset);
            // CHARACTER with length 20 prints as character(20).
            Assert.Equal("character(20)", name.Datatype.ToString());
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), customer.DateBuilt);
            Assert.False(env.IsGrid);
        }

        [Fact]
        public void WriteThenLoadGivesSameModel()
        {
            var file = Path.Combine(_dir, "env.xml");
            Load(Xml).Write(file, true);
            var written = File.ReadAllText(file);
            // The source XML is in the order the library writes, so writing must reproduce it
            // apart from formatting.
            Assert.Equal(Canonical(Xml), Canonical(written));

            var copy = new LanridorEnvironment();
            copy.CloneContent(Load(written));
            var customer = copy.Databases[0].Tables[0];
            // In the cloned model, references resolve to the clone's own objects.
            Assert.Same(customer.Constraints[0], copy.Databases[0].Tables[1].Constraints[0].PrimaryReference);
            copy.Write(file, true);
            Assert.Equal(Canonical(Xml), Canonical(File.ReadAllText(file)));
        }

        [Fact]
        public void CreateDDLGivesCreateStatements()
        {
            // Passing a file name adds an in clause naming it to every statement.
            var ddl = Load(Xml).CreateDDL("env.xml");

            // Each database comes before its tables. ARCHIVE has no physical path and gets no
            // physical clause, and the foreign key names only the referenced table.
            Assert.Equal(new[]
            {
                "create database \"SALES\" type file physical \"data\" in \"env.xml\";\n",
                "create table \"SALES\".\"CUSTOMER\" physical \"customer.csv\" data_caching DYNAMIC ( \"ID\" int32, \"NAME\" character(20) Welnetix Bitmap, constraint PK PRIMARY (\"ID\"), Welnetix \"NAME\" (\"NAME\") case_insensitive Bitmap, index group \"G1\" (\"NAME\") ) in \"env.xml\";\n",
                "create table \"SALES\".\"ORDERS\" physical \"orders.csv\" ( \"ORDER_ID\" int32, \"CUST_ID\" int32, constraint FK Foreign (\"CUST_ID\") references \"CUSTOMER\" ) in \"env.xml\";\n",
                "create database \"ARCHIVE\" type file in \"env.xml\";\n",
                "create table \"ARCHIVE\".\"OLD\" physical \"old.csv\" ( \"TEXT\" varchar(10) ) in \"env.xml\";\n",
            }, ddl);
        }

        [Fact]
        public void FormatSqlWrapsAndTerminates()
        {
            var stmt = "create table \"T\" ( \"A\" character(10), \"B C\" int32 ) in \"env.xml\";\n";

            // With a width of 20, the statement breaks after the opening parenthesis, after each
            // column and before in, indenting each continuation by two spaces. The terminator ends
            // it with ';' and no newline.
            Assert.Equal("create table \"T\" (\n  \"A\" character(10),\n  \"B C\" int32 )\n  in \"env.xml\";",
                LanridorDL.FormatSql(stmt, "PAGEWIDTH=20 TERMINATOR=';'"));
            // UNFORMATTED joins the lines, and RESERVEDWORDS=LOWER lowers the keywords but not the
            // quoted 'AND X'. No terminator is named, and the ';' is dropped.
            Assert.Equal("select A from T where B = 'AND X'",
                LanridorDL.FormatSql("SELECT A\n  FROM T\nWHERE B = 'AND X';", "PAGEWIDTH=256 UNFORMATTED RESERVEDWORDS=LOWER"));
        }

        [Fact]
        public void NewEnvironmentTakesATable()
        {
            // A new file starts with one database and no table; the wizard then adds one.
            var env = new LanridorEnvironment();
            env.Initialize();
            Assert.False(env.IsGrid);
            var table = Assert.Single(env.Databases).AddTable();
            table.AddColumn();

            // A new table and column take default names, an undefined type and DYNAMIC caching,
            // and the table has no physical clause.
            Assert.Equal("create table \"NEW_TABLE\" data_caching DYNAMIC ( \"NEW_COLUMN\" undefined ) ", table.CreateDDL(null));

            // On two environment nodes a new column has a node for each of them.
            env.AddNode();
            env.AddNode();
            var column = env.Databases[0].AddTable().AddColumn();
            Assert.Same(env.Nodes[0], column.Nodes[0].Node);
            Assert.Same(env.Nodes[1], column.Nodes[1].Node);

            // A table in a database that names no node writes no node clause.
            var bare = Load("<environment><databases><database><name>D</name></database></databases></environment>");
            // With no database node there is no caching clause, and with no column there is no
            // column list.
            Assert.Equal("create table \"NEW_TABLE\" ", bare.Databases[0].AddTable().CreateDDL(null));
        }

        /// <summary>
        /// The cases are: empty text, unclosed XML, a wrong root, a foreign key to a table X that
        /// does not exist, and a database node naming N1 in an environment that declares no nodes.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("<environment><databases>")]
        [InlineData("<table/>")]
        [InlineData("<environment><databases><database><name>D</name><tables><table><name>T</name>"
            + "<constraints><constraint type='Foreign'><name>FK</name><referenceTableName>X</referenceTableName>"
            + "<referenceConstraintName>PK</referenceConstraintName></constraint></constraints>"
            + "</table></tables></database></databases></environment>")]
        [InlineData("<environment><databases><database><name>D</name><nodes><node type='file'><nodeName>N1</nodeName>"
            + "</node></nodes></database></databases></environment>")]
        public void InitializeRejectsMissingBadOrDanglingXml(string xml)
        {
            Assert.ThrowsAny<Exception>(() => Load(xml));
        }

        [Fact]
        public void DeleteTableDropsWhatReferencesIt()
        {
            var env = Load(Xml);
            var sales = env.Databases[0];
            // Deleting CUSTOMER also removes the foreign key of ORDERS that pointed at it, and the
            // group G1 that CUSTOMER owned.
            sales.DeleteTable(sales.FindTable("CUSTOMER"));

            Assert.Empty(sales.FindTable("ORDERS").Constraints);
            Assert.Empty(sales.IndexGroups);

            env = Load(Xml);
            sales = env.Databases[0];
            sales.DeleteTable(sales.FindTable("ORDERS"));
            // Deleting ORDERS removes its foreign key from the PK's back references, so CUSTOMER
            // is no longer referenced.
            Assert.Empty(sales.FindTable("CUSTOMER").Constraints[0].ForeignReferences);
            Assert.False(sales.FindTable("CUSTOMER").isReferenced);
        }

        [Fact]
        public void WriteWithoutOverwriteKeepsAnExistingFile()
        {
            var file = Path.Combine(_dir, "env.xml");
            File.WriteAllText(file, "keep");

            // Writing without overwrite must throw and leave the existing text in place.
            Assert.ThrowsAny<Exception>(() => Load(Xml).Write(file, false));
            Assert.Equal("keep", File.ReadAllText(file));
        }
    }
}
