/*
 * Holds the in-memory metadata for table columns, constraints with their columns, and index
 * components. Each class reads or writes its own XML element through a single UpdateData(save,
 * element) method built on LanridorXml helpers. Loading happens in two passes: the XmlElement
 * constructors read values and keep names, and UpdateReferences later turns those names into
 * object links such as constraint columns, referenced constraints and a column's indexes. Each
 * CreateDDL appends a text definition fragment ending in ", " to a StringBuilder shared with its
 * caller. Other methods keep cross-links consistent as indexes, foreign references and nodes
 * change, and CheckReferences throws with a list when a column or constraint is still referenced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Welnetix.Metadata
{
   public partial class LanridorColumn
   {
      public static int MAXSIZE_NAME = 64;
      /// <summary>
      /// Placeholder name given to every column made by the public constructor until the caller
      /// renames it.
      /// </summary>
      public static string NEW_COLUMN = "NEW_COLUMN";

      /// <summary>
      /// Owning table, used to reach the table's indexes and constraints, the database and its
      /// environment nodes.
      /// </summary>
      public LanridorTable Table;

      /// <summary>
      /// Read from and written to the "number" attribute; columns made by the public constructor
      /// start at 0.
      /// </summary>
      public UInt32 Number;

      public LanridorColumnType Type;
      public Boolean NotNull;

      public String Name;
      public String Physical;

      public LanridorColumnDatatype Datatype;

      public Int32 Offset;

      public String Usage;

      public LanridorColumnFormatType Format;

      public String PseudoColumn;

      public String Default;

      public UInt32 Cardinality;

      /// <summary>
      /// Per-node data for this column. A new column gets one entry per environment node at the
      /// same position. A loaded column gets one entry per "node" item in XML order, with its node
      /// found by name.
      /// </summary>
      public LanridorColumnNode[] Nodes;

      /// <summary>
      /// The table index that is this column's own index: the first table index whose
      /// IsColumnIndexed accepts this column, set by UpdateReferences. It is null after loading or
      /// creation until then, or when no index matches.
      /// </summary>
      public LanridorIndex Index;
      /// <summary>
      /// Every table index with at least one component whose column name equals this column's Name,
      /// in table order and listed once each. It is never null: constructors and UpdateData set an
      /// empty array.
      /// </summary>
      public LanridorIndex[] Indexes;

      /// <summary>
      /// New columns set these three to null. UpdateData neither reads nor writes them.
      /// </summary>
      public String WelnetixStrategy;
      public String QuickTextStrategy;
      public String FullTextStrategy;

      /// <summary> True when the column was defined with a type and length </summary>
      private Boolean m_typePresent;

      /// <summary> True when the column was defined with a format </summary>
      private Boolean m_formatPresent;

      /// <summary> True if this column has a simple index </summary>
      public Boolean hasSimpleIndex
      {
         // An index only counts as simple when it exists, reports IsColumnIndex, and is neither
         // Custom nor NATIVE. A Custom index held in Index therefore still leads the
         // ChangeIndexType methods to add a new index.
         get { return (Index != null && Index.IsColumnIndex && Index.Type != LanridorIndexType.Custom && Index.Type != LanridorIndexType.NATIVE); }
      }

      /// <summary>
      /// Constructs a new column
      /// </summary>
      /// <param name="tbl">LanridorTable this column is part of</param>
      internal unsafe LanridorColumn( LanridorTable tbl, XmlElement col )
      {
         // Table must be assigned before UpdateData, because reading the nodes looks up node names
         // in Table.Database.Environment.
         Table = tbl;
         // After loading, Index is null and Indexes is empty until UpdateReferences runs against
         // the table's indexes.
         UpdateData( false, col );
      }

      /// <summary>
      /// Constructs a column used as a base for finding a column
      /// </summary>
      internal LanridorColumn()
      {
      }

      /// <summary>
      /// Creates a new column
      /// </summary>
      /// <param name="tbl">LanridorTable this column is part of</param>
      public LanridorColumn( LanridorTable tbl )
      {
         Table = tbl;
         Number = 0;

         // New columns do not become part of the table definition until the table changes are saved
         m_typePresent = false;
         Type = LanridorColumnType.NATIVE;
         NotNull = false;
         Name = NEW_COLUMN;
         Physical = String.Empty;
         Datatype = new LanridorColumnDatatype( this, LanridorColumnDatatypeType.Undefined, 0 );

         Usage = String.Empty;
         m_formatPresent = false;
         Format = LanridorColumnFormatType.empty;

         PseudoColumn = String.Empty;
         Default = String.Empty;
         Cardinality = 0;

         // The array is sized from the environment's node count, so the table must already be
         // linked to a database with an environment.
         Nodes = new LanridorColumnNode[Table.Database.Environment.Nodes.Length];
         for ( Int32 ii = 0; ii < Nodes.Length; ii++ )
         {
            // Each slot refers to the environment node of the same position.
            LanridorColumnNode node = new LanridorColumnNode( this, Table.Database.Environment.Nodes[ii] );
            Nodes[ii] = node;
         }

         // New columns do not have indexes
         Index = null;
         // An empty array rather than null, so the loops in CheckReferences and the copy in
         // AddIndex need no null check.
         Indexes = new LanridorIndex[0];

         WelnetixStrategy = null;
         QuickTextStrategy = null;
         FullTextStrategy = null;
      }

      public override string ToString()
      {
         return Name;
      }

      /// <summary>
      /// Changes the type of this column's index (including non-index)
      /// </summary>
      /// <param name="source">Index whose type this column's index takes</param>
      /// <returns>True if changes were made</returns>
      public Boolean ChangeIndexType( LanridorIndex source )
      {
         // Without a simple index, a new index of type None is created first and linked to this
         // column. The result is whatever the index's own ChangeIndexType(source) returns, so
         // creating the index does not by itself make the result true.
         if ( !hasSimpleIndex )
         {
            // Create the index
            Index = Table.AddIndex( this, LanridorIndexType.None );
            // The index takes the column's name, which is how the other overload later finds it
            // with Table.FindIndex(Name) in order to delete it.
            Index.Name = Name;
            Index.Components[0].Column = this;
         }

         return Index.ChangeIndexType( source );
      }

      /// <summary>
      /// Returns true only when an index was deleted, newly created, or changed in place. Asking
      /// for None on a column without a simple index returns false and changes nothing.
      /// </summary>
      public Boolean ChangeIndexType( LanridorIndexType indexType )
      {
         Boolean ret = false;
         if ( indexType == LanridorIndexType.None )
         {
            if ( hasSimpleIndex )
            {
               // Deletion looks the index up by the column's name rather than using Index. If no
               // index carries that name, nothing is deleted and the result stays false.
               LanridorIndex index = Table.FindIndex( Name );
               if ( index != null )
               {
                  Table.DeleteIndex( index );
                  ret = true;
               }
            }
         }
         else
         {
            if ( hasSimpleIndex )
            {
               // An existing simple index keeps its identity and only changes type, with the
               // result taken from the index.
               ret = Index.ChangeIndexType( indexType );
            }
            else
            {
               // Without a simple index, a new one of the requested type is created, named after
               // the column, and pointed at it. This path always reports a change.
               Index = Table.AddIndex( this, indexType );
               Index.Name = Name;
               Index.Components[0].Column = this;
               ret = true;
            }
         }

         return ret;
      }

      /// <summary>
      /// Runs three checks in order: table constraints naming this column, multi-table index groups
      /// containing the column's own index, and other indexes using the column. It throws on the
      /// first check that finds anything and lists each name on its own indented line. It returns
      /// quietly when nothing refers to the column. The shared StringBuilder is always empty at the
      /// start of each check, because any check that fills it throws.
      /// </summary>
      public void CheckReferences()
      {
         StringBuilder sb = new StringBuilder();

         // Verify this column is not used in a table constraint
         LanridorConstraint[] constraints = Table.Constraints;
         for ( Int32 cc = 0; cc < constraints.Length; cc++ )
         {
            LanridorConstraint constraint = constraints[cc];
            LanridorConstraintColumn[] columns = constraint.Columns;
            for ( Int32 ii = 0; ii < columns.Length; ii++ )
            {
               // Columns are matched by name. The break lists each constraint once, even if it
               // names the column several times.
               if ( columns[ii].Column.Name.Equals( Name ) )
               {
                  sb.Append( "\n  " );
                  sb.Append( constraint.Name );
                  break;
               }
            }
         }
         if ( sb.Length != 0 )
         {
            String name = Name;
            String list = sb.ToString();
            throw new Exception( String.Format( "Unable to delete column {0}.\nIt is part of the following constraint(s):{1}", name, list ) );
         }

         // Verify this column is not used as part of an index
         if ( Index != null )
         {
            // Verify this index is not being used in an index group
            LanridorIndexGroup[] indexgroups = Table.Database.MultiTableIndexGroups;
            // Index groups are matched by the own index's name, across every table of the
            // database.
            for ( Int32 ii = 0; ii < indexgroups.Length; ii++ )
            {
               LanridorIndexGroup indexgroup = indexgroups[ii];
               LanridorIndexGroupIndex[] gindexes = indexgroup.Indexes;
               for ( Int32 gg = 0; gg < gindexes.Length; gg++ )
               {
                  if ( gindexes[gg].Index.Name.Equals( Index.Name ) )
                  {
                     sb.Append( "\n  " );
                     sb.Append( indexgroup.Name );
                     break;
                  }
               }
            }
            if ( sb.Length != 0 )
            {
               String list = sb.ToString();
               String name = Name;
               throw new Exception( String.Format( "Unable to delete column {0}\nIt is part of the following index group(s):{1}", name, list ) );
            }

            // Any index in Indexes other than the column's own index blocks the check, because the
            // own index is skipped. For example, Indexes = {A (own), B} gives a message listing
            // only B.
            LanridorIndex[] indexes = Indexes;
            for ( Int32 ii = 0; ii < indexes.Length; ii++ )
            {
               LanridorIndex index = indexes[ii];
               // Skip this index since it is only used with this column
               if ( !index.Name.Equals( Index.Name ) )
               {
                  sb.Append( "\n  " );
                  sb.Append( index.Name );
               }
            }

            if ( sb.Length != 0 )
            {
               String list = sb.ToString();
               String name = Name;
               throw new Exception( String.Format( "Unable to delete column {0}\nIt is part of the following index:{1}", name, list ) );
            }

            // The return skips the final block, which only applies when the column has no own
            // index.
            return;
         }

         // With no own index, every entry in Indexes blocks the check.
         LanridorIndex[] indexesRef = Indexes;
         if ( indexesRef.Length != 0 )
         {
            for ( Int32 ii = 0; ii < indexesRef.Length; ii++ )
            {
               LanridorIndex index = indexesRef[ii];
               sb.Append( "\n  " );
               sb.Append( index.Name );
            }

            String list = sb.ToString();
            String name = Name;
            throw new Exception( String.Format( "Unable to delete column {0}\nIt is part of the following index:{1}", name, list ) );
         }
      }

      /// <summary>
      /// Builds a fragment such as `"CITY" &lt;datatype&gt; default "X", `, where the datatype text
      /// comes from Datatype's ToString. Optional clauses follow in a fixed order: index type and
      /// options, usage, format, default, physical, and as. The trailing ", " is left for the
      /// caller to handle.
      /// </summary>
      internal void CreateDDL( StringBuilder sb )
      {
         sb.Append( String.Format( "\"{0}\" {1}", Name, Datatype ) );

         if ( hasSimpleIndex )
         {
            sb.Append( " " );
            // The index type and each option are appended through ToString, so the enum member
            // names appear in the text.
            sb.Append( Index.Type );

            LanridorIndexOptionType[] options = Index.Options;
            for ( Int32 ii = 0; ii < options.Length; ii++ )
            {
               LanridorIndexOptionType option = options[ii];
               sb.Append( " " );
               sb.Append( option );
            }
         }

         if ( !String.IsNullOrEmpty( Usage ) )
         {
            sb.Append( String.Format( " usage \"{0}\"", Usage ) );
         }

         // The format clause is written only when Format differs from empty, the value a column
         // without a format reads back as.
         if ( Format != LanridorColumnFormatType.empty )
         {
            sb.Append( " format " );
            sb.Append( Format );
         }

         if ( !String.IsNullOrEmpty( Default ) )
         {
            sb.Append( String.Format( " default \"{0}\"", Default ) );
         }

         if ( !String.IsNullOrEmpty( Physical ) )
         {
            sb.Append( String.Format( " physical \"{0}\"", Physical ) );
         }

         if ( !String.IsNullOrEmpty( PseudoColumn ) )
         {
            sb.Append( String.Format( " as \"{0}\"", PseudoColumn ) );
         }

         sb.Append( ", " );
      }

      /// <summary>
      /// Must run after the table's indexes and their components have columns resolved. Index is
      /// set to the first index accepting this column, and that index's Column is pointed back
      /// here. Indexes is then built in two scans, count and fill, so the array has the exact size.
      /// </summary>
      internal void UpdateReferences()
      {
         Index = null;
         LanridorIndex[] indexes = Table.Indexes;
         for ( Int32 ii = 0; ii < indexes.Length; ii++ )
         {
            LanridorIndex index = indexes[ii];
            if ( index.IsColumnIndexed( this ) )
            {
               Index = index;
               index.Column = this;
               break;
            }
         }

         // Calc the size of Indexes array
         Int32 iSize = 0;
         LanridorIndex[] indexes2 = Table.Indexes;
         for ( Int32 ii = 0; ii < indexes2.Length; ii++ )
         {
            LanridorIndexComponent[] icomps = indexes2[ii].Components;
            for ( Int32 cc = 0; cc < icomps.Length; cc++ )
            {
               LanridorIndexComponent icomp = icomps[cc];
               // Columns are matched by name, and the break counts an index once even when it has
               // several components on this column. For example, components (A, substring of A)
               // count once for A.
               if ( icomp.Column.Name.Equals( Name ) )
               {
                  iSize++;
                  break;
               }
            }
         }

         // Set up Indexes
         Indexes = new LanridorIndex[iSize];
         if ( Indexes.Length > 0 )
         {
            Int32 iii = 0;
            LanridorIndex[] indexes1 = Table.Indexes;
            for ( Int32 ii = 0; ii < indexes1.Length; ii++ )
            {
               LanridorIndex index = indexes1[ii];
               LanridorIndexComponent[] icomps = index.Components;
               for ( Int32 cc = 0; cc < icomps.Length; cc++ )
               {
                  LanridorIndexComponent icomp = icomps[cc];
                  if ( icomp.Column.Name.Equals( Name ) )
                  {
                     Indexes[iii] = index;
                     iii++;
                     break;
                  }
               }

               // Both scans use the same name test, so the fill loop can stop as soon as iSize
               // entries are placed.
               if ( iii == iSize )
               {
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Zero nodes changes nothing. With exactly one node, the slot is kept and its Node is
      /// cleared without comparing names. With more nodes, every entry whose node name equals
      /// envNode.Name is dropped and the array is replaced.
      /// </summary>
      internal void DeleteNode( LanridorEnvironmentNode envNode )
      {
         // Check for common case
         LanridorColumnNode[] nodes = Nodes;
         if ( nodes.Length == 0 )
         {
            // There is nothing to set
         }
         else if ( nodes.Length == 1 )
         {
            // Just reset this node
            nodes[0].Node = null;
         }
         else
         {
            List<LanridorColumnNode> newnodes = new List<LanridorColumnNode>();
            LanridorColumnNode[] cnodes = Nodes;
            for ( Int32 ii = 0; ii < cnodes.Length; ii++ )
            {
               LanridorColumnNode cnode = cnodes[ii];
               if ( !cnode.Node.Name.Equals( envNode.Name ) )
                  newnodes.Add( cnode );
            }
            Nodes = newnodes.ToArray();
         }
      }

      /// <summary>
      /// Appends the index at the end by copying into an array one longer. No check for an existing
      /// entry with the same name is made here.
      /// </summary>
      internal void AddIndex( LanridorIndex index )
      {
         // Update Indexes
         LanridorIndex[] newindexes = new LanridorIndex[Indexes.Length + 1];
         for ( Int32 ii = 0; ii < Indexes.Length; ii++ )
         {
            newindexes[ii] = Indexes[ii];
         }
         newindexes[newindexes.Length - 1] = index;
         Indexes = newindexes;
      }

      /// <summary>
      /// Clears Index when its name matches. It then drops every entry in Indexes with the same
      /// name, replacing the array only when something was removed.
      /// </summary>
      internal void DeleteIndex( LanridorIndex index )
      {
         if ( Index != null )
         {
            if ( Index.Name.Equals( index.Name ) )
               Index = null;
         }

         List<LanridorIndex> newindexes = new List<LanridorIndex>();
         LanridorIndex[] indexes = Indexes;
         for ( Int32 ii = 0; ii < indexes.Length; ii++ )
         {
            LanridorIndex index1 = indexes[ii];

            // Skip this one
            if ( !index1.Name.Equals( index.Name ) )
               newindexes.Add( index1 );
         }
         if ( newindexes.Count != Indexes.Length )
            Indexes = newindexes.ToArray();
      }

      /// <summary>
      /// Reads or writes the column element. The column's indexes are found later by
      /// UpdateReferences.
      /// </summary>
      internal void UpdateData( Boolean save, XmlElement e )
      {
         if ( save )
         {
            LanridorXml.SetAttribute( e, "number", Number );
            // An absent type or format reads back as the value a new column has.
            if ( m_typePresent || Type != LanridorColumnType.NATIVE )
            {
               // Because m_typePresent remembers an attribute that was in the source, a type
               // attribute read as NATIVE is written back rather than dropped on re-save.
               e.SetAttribute( "type", Type.ToString() );
            }
            LanridorXml.SetAttribute( e, "notNull", NotNull );
            LanridorXml.Add( e, "name", Name );
            LanridorXml.Add( e, "physical", Physical );
            // The datatype is stored as two child elements, type name and length. On reading, an
            // unparsed type falls back to Undefined.
            LanridorXml.Add( e, "datatype", Datatype.Type.ToString() );
            LanridorXml.Add( e, "length", Datatype.Length.ToString() );
            LanridorXml.Add( e, "usage", Usage );
            if ( m_formatPresent || Format != LanridorColumnFormatType.empty )
            {
               LanridorXml.Add( e, "format", Format.ToString() );
            }
            LanridorXml.Add( e, "pseudoColumn", PseudoColumn );
            LanridorXml.Add( e, "default", Default );
            // Cardinality is written inside a "statistics" child, the same place the read path
            // looks for it. RemoveIfEmpty is then applied to that child.
            XmlElement stats = LanridorXml.Add( e, "statistics" );
            LanridorXml.Add( stats, "cardinality", Cardinality );
            LanridorXml.RemoveIfEmpty( stats );
            // Each node is written as a "node" item under "nodes". Its nodeName is null when its
            // Node was cleared, as DeleteNode does for a single node. cardinalityType is omitted
            // when UNKNOWN, the fallback on reading, so that value survives a round trip.
            LanridorXml.AddItems( e, "nodes", "node", Nodes, ( node, x ) =>
            {
               LanridorXml.Add( x, "nodeName", node.Node == null ? null : node.Node.Name );
               XmlElement nodeStats = LanridorXml.Add( x, "statistics" );
               LanridorXml.Add( nodeStats, "cardinality", node.Cardinality );
               if ( node.CardinalityType != LanridorCardinalityType.UNKNOWN )
               {
                  LanridorXml.Add( nodeStats, "cardinalityType", node.CardinalityType.ToString() );
               }
               LanridorXml.RemoveIfEmpty( nodeStats );
            } );
            return;
         }

         // The read path fills every field from the element, using the fallbacks passed to ToEnum
         // for type, datatype and format.
         Number = (UInt32)LanridorXml.ToNumber( e.GetAttribute( "number" ) );
         // Presence is recorded separately from the value, so saving can tell an explicit NATIVE
         // from an absent type.
         m_typePresent = e.HasAttribute( "type" );
         Type = LanridorXml.ToEnum( e.GetAttribute( "type" ), LanridorColumnType.NATIVE );
         NotNull = LanridorXml.ToBool( e.GetAttribute( "notNull" ) );
         Name = LanridorXml.GetString( e, "name" );
         Physical = LanridorXml.GetString( e, "physical" );
         Datatype = new LanridorColumnDatatype( this, LanridorXml.ToEnum( LanridorXml.GetString( e, "datatype" ), LanridorColumnDatatypeType.Undefined ), (Int32)LanridorXml.GetNumber( e, "length" ) );
         Usage = LanridorXml.GetString( e, "usage" );
         // Format presence is tested through a child element while type presence uses an
         // attribute, matching how each is written.
         m_formatPresent = LanridorXml.Child( e, "format" ) != null;
         Format = LanridorXml.ToEnum( LanridorXml.GetString( e, "format" ), LanridorColumnFormatType.empty );
         PseudoColumn = LanridorXml.GetString( e, "pseudoColumn" );
         Default = LanridorXml.GetString( e, "default" );
         Cardinality = (UInt32)LanridorXml.GetNumber( LanridorXml.Child( e, "statistics" ), "cardinality" );
         // Node names are looked up in Table.Database.Environment, which is why the constructor
         // sets Table before calling here.
         Nodes = LanridorXml.ReadItems( e, "nodes", "node", x =>
         {
            XmlElement nodeStatistics = LanridorXml.Child( x, "statistics" );
            return new LanridorColumnNode
            {
               Column = this,
               Node = LanridorXml.FindNode( Table.Database.Environment, LanridorXml.GetString( x, "nodeName" ) ),
               Cardinality = (UInt32)LanridorXml.GetNumber( nodeStatistics, "cardinality" ),
               CardinalityType = LanridorXml.ToEnum( LanridorXml.GetString( nodeStatistics, "cardinalityType" ), LanridorCardinalityType.UNKNOWN )
            };
         } );
         // Index links are reset here, and UpdateReferences fills them once the table's indexes
         // are loaded.
         Index = null;
         Indexes = new LanridorIndex[0];
      }
   }

   public partial class LanridorConstraintColumn
   {
      public LanridorConstraint Constraint;

      public UInt32 Number;

      /// <summary>
      /// Resolved column object. After loading from XML it stays null until UpdateReferences, and
      /// ToString needs it to be set.
      /// </summary>
      public LanridorColumn Column;

      /// <summary>
      /// Column name as read from XML, kept only until UpdateReferences resolves it.
      /// </summary>
      private String m_name;

      public override string ToString()
      {
         return Column.Name;
      }


      /// <summary>
      /// Constructs a new column
      /// </summary>
      /// <param name="constr">LanridorConstraint this column is part of</param>
      internal unsafe LanridorConstraintColumn( LanridorConstraint constr, XmlElement col )
      {
         Constraint = constr;
         UpdateData( false, col );
      }

      /// <summary>
      /// Links the column object directly, so this instance does not go through name resolution.
      /// </summary>
      internal LanridorConstraintColumn( LanridorConstraint constr, LanridorColumn column )
      {
         // New columns do not become part of the table definition until the table changes are saved
         Constraint = constr;
         Number = 0;
         Column = column;
      }

      /// <summary>
      /// Constructs a column used as a base for finding a column
      /// </summary>
      internal LanridorConstraintColumn()
      {
      }

      internal void UpdateReferences()
      {
         // Resolves the stored name against the constraint's table, so that table's columns must
         // already be loaded. It throws "Unknown column" when no column matches.
         Column = Constraint.Table.FindColumn( m_name );
         if ( Column == null )
            throw new Exception( String.Format( "Unknown column {0}", m_name ) );
      }

      internal void UpdateData( Boolean save, XmlElement e )
      {
         if ( save )
         {
            LanridorXml.SetAttribute( e, "number", Number );
            // The current Column.Name is written, not the name that was read, so a renamed column
            // is saved under its new name.
            LanridorXml.Add( e, "name", Column.Name );
            return;
         }

         // Only the number and the name are read, and Column stays null until UpdateReferences.
         Number = (UInt32)LanridorXml.ToNumber( e.GetAttribute( "number" ) );
         m_name = LanridorXml.GetString( e, "name" );
      }
   }

   public partial class LanridorConstraint
   {
      /// <summary>
      /// Placeholder name given to every constraint made by the table-only constructor.
      /// </summary>
      public static String NEW_CONSTRAINT = "NEW_CONSTRAINT";

      public LanridorTable Table;

      public UInt32 Number;

      public LanridorConstraintType Type;

      public String Name;

      public LanridorConstraintColumn[] Columns;

      /// <summary>
      /// PrimaryReference is the constraint this one references. ForeignReferences holds the
      /// constraints in other tables that reference this one.
      /// </summary>
      public LanridorConstraint PrimaryReference;
      public LanridorConstraint[] ForeignReferences;

      public LanridorPrejoinedTable PrejoinedTable;

      /// <summary>
      /// Referenced table and constraint names read from XML, held until UpdateReferences resolves
      /// them.
      /// </summary>
      private String m_referenceTableName;
      private String m_referenceConstraintName;

      /// <summary>
      /// Joins the column names with ", ". For columns A and B the loop builds "A, B, " and the
      /// last two characters are cut, giving "A, B". No columns gives an empty string, and a single
      /// column returns its name directly.
      /// </summary>
      public String ColumnNames
      {
         get
         {
            LanridorConstraintColumn[] columns = Columns;
            if ( columns.Length == 1 )
            {
               return columns[0].Column.Name;
            }

            StringBuilder sb = new StringBuilder();
            foreach ( LanridorConstraintColumn column in columns )
            {
               sb.Append( String.Format( "{0}, ", column.Column.Name ) );
            }
            if ( sb.Length != 0 )
            {
               sb.Length -= 2;
            }

            return sb.ToString();
         }
      }

      public override string ToString()
      {
         return Name;
      }

      /// <summary>
      /// The new constraint column always starts pointing at the table's first column, so the table
      /// needs at least one column. It is appended at the end and returned for the caller to
      /// repoint.
      /// </summary>
      public LanridorConstraintColumn AddColumn()
      {
         LanridorConstraintColumn newcolumn = new LanridorConstraintColumn( this, Table.Columns[0] );

         // Update columns
         LanridorConstraintColumn[] newcolumns = new LanridorConstraintColumn[Columns.Length + 1];
         for ( Int32 ii = 0; ii < Columns.Length; ii++ )
         {
            newcolumns[ii] = Columns[ii];
         }
         newcolumns[newcolumns.Length - 1] = newcolumn;
         Columns = newcolumns;

         return newcolumn;
      }

      /// <summary>
      /// Finds the entry by reference, not by name, and changes nothing when it is absent. For
      /// example, [a, b, c] with b gives pos 1 and the result [a, c].
      /// </summary>
      public void DeleteColumn( LanridorConstraintColumn column )
      {

         // determine position of component
         Int32 pos = -1;
         LanridorConstraintColumn[] columns = Columns;
         for ( Int32 ii = 0; ii < columns.Length; ii++ )
         {
            if ( columns[ii] == column )
            {
               pos = ii;
               break;
            }
         }

         // Column was found in list, remove from array
         if ( pos >= 0 )
         {
            // Build new array
            LanridorConstraintColumn[] newcolumns = new LanridorConstraintColumn[columns.Length - 1];
            Int32 newpos = 0;
            for ( Int32 ii = 0; ii < Columns.Length; ii++ )
            {
               // Skip the component being deleted
               if ( ii == pos )
                  continue;

               newcolumns[newpos] = Columns[ii];
               newpos++;
            }

            Columns = newcolumns;
         }
      }

      /// <summary>
      /// A null argument picks a default reference. That default is the first constraint that is
      /// not Foreign and has exactly one column, in the first other table (in Database.Tables
      /// order) that has constraints. If none is found, PrimaryReference stays null. A non-null
      /// argument becomes the reference and is told about this constraint through
      /// AddForeignReference.
      /// </summary>
      public void SetReferenceConstraint( LanridorConstraint constr )
      {
         if ( constr == null )
         {
            PrimaryReference = null;

            LanridorTable[] tables = Table.Database.Tables;
            foreach ( LanridorTable tbl in tables )
            {
               if ( tbl.Constraints.Length != 0 && !tbl.Name.Equals( Table.Name ) )
               {
                  //find primary constraint
                  LanridorConstraint[] constraints = tbl.Constraints;
                  foreach ( LanridorConstraint con in constraints )
                  {
                     if ( con.Type != LanridorConstraintType.Foreign && con.Columns.Length == 1 )
                     {
                        PrimaryReference = con;
                        break;
                     }
                  }

                  if ( PrimaryReference != null )
                  {
                     break;
                  }
               }
            }
         }
         else
         {
            PrimaryReference = constr;
            constr.AddForeignReference( this );
         }
      }

      /// <summary>
      /// Removes this constraint from the referenced constraint's ForeignReferences (matched by
      /// name) before clearing the link.
      /// </summary>
      public void DeleteReferenceConstraint()
      {
         LanridorConstraint constr = PrimaryReference;
         if ( constr != null )
         {
            constr.DeleteForeignReference( this );
            PrimaryReference = null;
         }
      }

      /// <summary>
      /// Collects each distinct table that owns a constraint in ForeignReferences and throws when
      /// there is any. The message starts with errorMessage and this constraint's name. Two
      /// referencing constraints in one table list that table once.
      /// </summary>
      public void CheckReferences( String errorMessage )
      {
         if ( ForeignReferences != null )
         {
            List<LanridorTable> tables = new List<LanridorTable>();
            LanridorConstraint[] foreigners = ForeignReferences;
            for ( Int32 ii = 0; ii < foreigners.Length; ii++ )
            {
               LanridorConstraint constr = foreigners[ii];
               if ( !tables.Contains( constr.Table ) )
               {
                  tables.Add( constr.Table );
               }
            }
            if ( tables.Count != 0 )
            {
               StringBuilder sb = new StringBuilder();
               sb.Append( String.Format( "{0} {1}.\nIt is referenced by the following table(s):", errorMessage, Name ) );
               foreach ( LanridorTable t in tables )
               {
                  sb.Append( "\n  " );
                  sb.Append( t.Name );
               }
               throw new Exception( sb.ToString() );
            }
         }
      }

      /// <summary>
      /// Constructs a new constraint
      /// </summary>
      /// <param name="tbl">LanridorTable this constraint is part of</param>
      internal LanridorConstraint( LanridorTable tbl )
      {
         // Requires the table to have at least one column, because the single constraint column
         // starts at Table.Columns[0].
         Table = tbl;
         Number = 0;

         // All new constraints are PRIMARY with the 1st column
         Type = LanridorConstraintType.PRIMARY;
         Name = LanridorConstraint.NEW_CONSTRAINT;

         Columns = new LanridorConstraintColumn[1];
         LanridorConstraintColumn column = new LanridorConstraintColumn( this, Table.Columns[0] );
         Columns[0] = column;

         PrimaryReference = null;
         PrejoinedTable = null;
         ForeignReferences = new LanridorConstraint[0];
      }

      /// <summary>
      /// Constructs a new constraint
      /// </summary>
      /// <param name="tbl">LanridorTable this constraint is part of</param>
      internal unsafe LanridorConstraint( LanridorTable tbl, XmlElement constr )
      {
         // The reference links are reset before reading, and UpdateReferences and
         // SetupForeignReferences fill them later.
         Table = tbl;
         PrimaryReference = null;
         PrejoinedTable = null;
         ForeignReferences = new LanridorConstraint[0];

         UpdateData( false, constr );
      }

      /// <summary>
      /// Constructs a constraint used as a base for finding a constraint
      /// </summary> 
      internal LanridorConstraint()
      {
      }

      /// <summary>
      /// Builds a fragment such as `constraint PK1 PRIMARY ("A", "B") references "T" prejoin, `.
      /// Cutting two characters removes the last ", " after the columns, which assumes at least one
      /// column. Only the referenced table's name is written, not the referenced constraint's name.
      /// </summary>
      internal void CreateDDL( StringBuilder sb )
      {
         sb.Append( String.Format( "constraint {0} {1} (", Name, Type ) );
         LanridorConstraintColumn[] constraints = Columns;
         for ( Int32 ii = 0; ii < constraints.Length; ii++ )
         {
            LanridorConstraintColumn constraint = constraints[ii];
            sb.Append( String.Format( "\"{0}\", ", constraint.Column.Name ) );
         }
         sb.Length -= 2;
         sb.Append( ")" );

         LanridorConstraint reference = PrimaryReference;
         if ( reference != null )
         {
            sb.Append( String.Format( " references \"{0}\"", reference.Table.Name ) );

            if ( PrejoinedTable != null )
            {
               sb.Append( " prejoin" );
            }
         }
         sb.Append( ", " );
      }

      /// <summary>
      /// A Foreign constraint needs both stored names, otherwise it throws. The referenced table
      /// and then its constraint are looked up, each throwing when missing. The referenced
      /// constraint's owning table only needs to exist, since constraints are read at construction.
      /// Other types have their links cleared. In all cases the constraint columns are resolved
      /// last.
      /// </summary>
      internal void UpdateReferences()
      {
         if ( Type == LanridorConstraintType.Foreign )
         {
            if ( !String.IsNullOrEmpty( m_referenceTableName ) && !String.IsNullOrEmpty( m_referenceConstraintName ) )
            {
               LanridorTable tbl = Table.Database.FindTable( m_referenceTableName );
               if ( tbl == null )
               {
                  throw new Exception( String.Format( "Unknown table {0}", m_referenceTableName ) );
               }

               LanridorConstraint constr = tbl.FindConstraint( m_referenceConstraintName );
               // PrimaryReference is assigned before the null check, so it is null when the
               // "Unknown reference" exception is thrown.
               PrimaryReference = constr;
               if ( constr == null )
               {
                  throw new Exception( String.Format( "Unknown reference {0}", m_referenceConstraintName ) );
               }

               // A prejoined table found under the referenced table's name is kept only when
               // UserRequested. It is then linked back to this constraint; otherwise
               // PrejoinedTable is cleared.
               LanridorPrejoinedTable prejoin = Table.FindPrejoinedTable( m_referenceTableName );
               PrejoinedTable = prejoin;
               if ( prejoin != null )
               {
                  if ( prejoin.UserRequested )
                  {
                     prejoin.Constraint = this;
                  }
                  else
                  {
                     PrejoinedTable = null;
                  }
               }
            }
            else
            {
               throw new Exception( "No reference constraint for FOREIGN constraint" );
            }
         }
         else
         {
            PrimaryReference = null;
            PrejoinedTable = null;
         }

         LanridorConstraintColumn[] columns = Columns;
         for ( Int32 ii = 0; ii < columns.Length; ii++ )
         {
            columns[ii].UpdateReferences();
         }
      }

      /// <summary>
      /// Rebuilds ForeignReferences from scratch, so it must run after every table's
      /// UpdateReferences has set PrimaryReference. Foreign constraints in other tables are matched
      /// by their referenced constraint's name alone.
      /// </summary>
      internal void SetupForeignReferences()
      {
         List<LanridorConstraint> refs = new List<LanridorConstraint>();

         // We need to look at all foreign constraints that reference this primary constraint
         LanridorTable[] tables = Table.Database.Tables;
         for ( Int32 ii = 0; ii < tables.Length; ii++ )
         {
            LanridorTable table = tables[ii];
            if ( table.Name.Equals( Table.Name ) )
            {
               continue;
            }

            LanridorConstraint[] constraints = table.Constraints;
            for ( Int32 cc = 0; cc < constraints.Length; cc++ )
            {
               LanridorConstraint constraint = constraints[cc];
               if ( constraint.Type == LanridorConstraintType.Foreign )
               {
                  LanridorConstraint pconstr = constraint.PrimaryReference;
                  if ( pconstr != null && pconstr.Name.Equals( Name ) )
                  {
                     refs.Add( constraint );
                  }
               }
            }
         }

         ForeignReferences = refs.ToArray();
      }

      /// <summary>
      /// Appends at the end by copying into an array one longer.
      /// </summary>
      internal void AddForeignReference( LanridorConstraint constr )
      {
         // Update ForeignReferences
         LanridorConstraint[] newconstraints = new LanridorConstraint[ForeignReferences.Length + 1];
         for ( Int32 ii = 0; ii < ForeignReferences.Length; ii++ )
         {
            newconstraints[ii] = ForeignReferences[ii];
         }
         newconstraints[newconstraints.Length - 1] = constr;
         ForeignReferences = newconstraints;
      }

      /// <summary>
      /// Drops every entry whose name equals that of constr and always replaces the array.
      /// </summary>
      internal void DeleteForeignReference( LanridorConstraint constr )
      {
         List<LanridorConstraint> newconstraints = new List<LanridorConstraint>();
         LanridorConstraint[] cnodes = ForeignReferences;
         for ( Int32 ii = 0; ii < cnodes.Length; ii++ )
         {
            LanridorConstraint cnode = cnodes[ii];
            if ( !cnode.Name.Equals( constr.Name ) )
               newconstraints.Add( cnode );
         }
         ForeignReferences = newconstraints.ToArray();
      }
      /// <summary>
      /// Keeps only entries whose owning table is still found in the database by name, replacing
      /// the array only when some were dropped.
      /// </summary>
      internal void FixForeignReferences()
      {
         List<LanridorConstraint> newconstraints = new List<LanridorConstraint>();

         LanridorConstraint[] cnodes = ForeignReferences;
         for ( Int32 ii = 0; ii < cnodes.Length; ii++ )
         {
            LanridorConstraint cnode = cnodes[ii];
            if ( Table.Database.FindTable( cnode.Table.Name ) != null )
               newconstraints.Add( cnode );
         }

         // If any were removed
         if ( newconstraints.Count != ForeignReferences.Length )
            ForeignReferences = newconstraints.ToArray();
      }

      /// <summary>
      /// Reads or writes the constraint element; a FOREIGN constraint names the table and the
      /// constraint it references, which UpdateReferences resolves.
      /// </summary>
      internal void UpdateData( Boolean save, XmlElement e )
      {
         if ( save )
         {
            LanridorXml.SetAttribute( e, "number", Number );
            // The type is always written as an attribute. The reference names are written only
            // when PrimaryReference is set, and the read path stores them in the fields
            // UpdateReferences uses.
            e.SetAttribute( "type", Type.ToString() );
            LanridorXml.Add( e, "name", Name );
            LanridorXml.AddItems( e, "constraintColumns", "constraintColumn", Columns, ( column, x ) => column.UpdateData( true, x ) );
            LanridorConstraint reference = PrimaryReference;
            if ( reference != null )
            {
               LanridorXml.Add( e, "referenceTableName", reference.Table.Name );
               LanridorXml.Add( e, "referenceConstraintName", reference.Name );
            }
            return;
         }

         Number = (UInt32)LanridorXml.ToNumber( e.GetAttribute( "number" ) );
         Type = LanridorXml.ToEnum( e.GetAttribute( "type" ), LanridorConstraintType.PRIMARY );
         Name = LanridorXml.GetString( e, "name" );
         // Each constraint column keeps only its name until UpdateReferences.
         Columns = LanridorXml.ReadItems( e, "constraintColumns", "constraintColumn", x => new LanridorConstraintColumn( this, x ) );
         m_referenceTableName = LanridorXml.GetString( e, "referenceTableName" );
         m_referenceConstraintName = LanridorXml.GetString( e, "referenceConstraintName" );
      }
   }

   public partial class LanridorIndexComponent
   {
      public LanridorIndex Index;

      public UInt32 Number;

      public LanridorColumn Column;

      /// <summary>
      /// StartByte and Length both zero means the whole column. Any other pair selects a substring
      /// of the column.
      /// </summary>
      public Int32 StartByte;

      public Int32 Length;

      /// <summary>
      /// Constructs a new index component
      /// </summary>
      /// <param name="idx">LanridorIndex this component is part of</param>
      internal unsafe LanridorIndexComponent( LanridorIndex idx, XmlElement comp )
      {
         Index = idx;
         UpdateData( false, comp );
      }

      internal LanridorIndexComponent( LanridorIndex idx, LanridorColumn column )
      {
         Index = idx;
         Number = 0;
         Column = column;
         StartByte = 0;
         Length = 0;
      }

      /// <summary>
      /// Constructs a index component used as a base for finding a index component
      /// </summary>
      internal LanridorIndexComponent()
      {
      }

      /// <summary>
      /// Only when both values are zero is the plain quoted name written. StartByte 3 and Length 5
      /// on CODE give `substring("CODE" from 3 for 5), `, and StartByte 0 with Length 5 still gives
      /// a substring from 0.
      /// </summary>
      internal void CreateDDL( StringBuilder sb )
      {
         Int32 len = Length;
         if ( len == 0 && StartByte == 0 )
         {
            sb.Append( String.Format( "\"{0}\", ", Column.Name ) );
         }
         else
         {
            sb.Append( String.Format( "substring(\"{0}\" from {1} for {2}), ", Column.Name, StartByte, len ) );
         }
      }

      /// <summary>
      /// Reads or writes the component element; the column is found by name in the index's table,
      /// whose columns are read first.
      /// </summary>
      internal void UpdateData( Boolean save, XmlElement e )
      {
         if ( save )
         {
            LanridorXml.SetAttribute( e, "number", Number );
            LanridorXml.SetAttribute( e, "startByte", StartByte );
            LanridorXml.SetAttribute( e, "length", Length );
            LanridorXml.Add( e, "name", Column.Name );
            return;
         }

         Number = (UInt32)LanridorXml.ToNumber( e.GetAttribute( "number" ) );
         StartByte = (Int32)LanridorXml.ToNumber( e.GetAttribute( "startByte" ) );
         Length = (Int32)LanridorXml.ToNumber( e.GetAttribute( "length" ) );
         String name = LanridorXml.GetString( e, "name" );
         // The column is resolved right away, unlike constraint columns, which wait for
         // UpdateReferences. It throws "Unknown column" when the name is not found.
         Column = Index.Table.FindColumn( name );
         if ( Column == null )
            throw new Exception( String.Format( "Unknown column {0}", name ) );
      }
   }
}
