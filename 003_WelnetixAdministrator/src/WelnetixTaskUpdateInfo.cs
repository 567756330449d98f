/*
 * Holds the progress state of one update task as a three-level tree. A task holds nodes, each node
 * holds its databases, and each database holds its tables, with back references from tables to
 * databases and from databases to nodes. Every level carries row and kwd counts, the grid and row
 * it is shown in, and selected, spinner and done flags. Nodes and databases also keep start and
 * stop times, while tables keep only a start time.
 */
using System;
using System.Collections.Generic;

using Welnetix.Metadata;

namespace Welnetix.Administrator
{
  internal class WelnetixTaskUpdateInfo
  {
    public string task;
    public string command;
    public int taskID;
    public string time;
    public string elapsed;
    public int maxThreads = 1;

    public List<NodeInfo> nodes = new List<NodeInfo>();

    public override string ToString()
    {
      // Gives the time text, or an empty string while time is still null.
      return time != null ? time : String.Empty;
    }

    internal class NodeInfo
    {
      public LanridorEnvironmentNode lanridorNode;
      public WelnetixDataGridView dgv;
      public System.Windows.Forms.DataGridViewRow row;

      public DateTime start;
      public long rowCount;
      public long kwdCount;
      public DateTime stop;
      public bool selected;
      public bool spinner;
      public bool done;

      public List<DatabaseInfo> databases;

      public NodeInfo(LanridorEnvironmentNode node)
      {
        lanridorNode = node;
        // DateTime.MinValue marks start and stop as not yet set, and the database list starts
        // empty so entries can be added at once.
        start = DateTime.MinValue;
        stop = DateTime.MinValue;
        databases = new List<DatabaseInfo>();
      }
    }

    internal class DatabaseInfo
    {
      public NodeInfo nodeInfo;
      public LanridorDatabase lanridorDatabase;
      public WelnetixDataGridView dgv;
      public System.Windows.Forms.DataGridViewRow row;

      public DateTime start;
      public long rowCount;
      public long kwdCount;
      public DateTime stop;
      public bool selected;
      public bool spinner;
      public bool done;

      public List<TableInfo> tables;

      public DatabaseInfo(NodeInfo node, LanridorDatabase db)
      {
        nodeInfo = node;
        lanridorDatabase = db;
        start = DateTime.MinValue;
        stop = DateTime.MinValue;
        tables = new List<TableInfo>();
      }
    }

    internal class TableInfo
    {
      public DatabaseInfo dbInfo;
      public LanridorTable lanridorTable;
      public DateTime start;
      public long rowCount;
      public long kwdCount;
      public WelnetixDataGridView dgv;
      public System.Windows.Forms.DataGridViewRow row;
      public bool selected;
      public bool spinner;
      public bool done;

      public TableInfo(DatabaseInfo db, LanridorTable tbl)
      {
        dbInfo = db;
        lanridorTable = tbl;
        // Only start is reset because a table entry has no stop time, and its counts begin at
        // zero.
        start = DateTime.MinValue;
      }
    }
  }
}
