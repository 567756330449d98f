/*
 * Represents one environment file on a host, with the ODBC connection that carries the file name
 * and host name. OpenContent or RefreshContent parse the file's XML into Content, and
 * InitializeContent creates a blank Content instead; most members dereference Content, so one of
 * these must run first. SaveChanges stores a cloned snapshot in OriginalContent, and MergeIndexes
 * later compares the current single table against it. SaveContent writes locally or sends create
 * statements to the host, and can also produce a companion SQL file. FileID is read lazily from
 * the host and cleared whenever FileName changes.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
   internal class WelnetixEnvFile
   {
      /// <summary>
      /// Raised only by SetModifiedFlag, and only when IsModified actually changes value.
      /// </summary>
      public event EventHandler ModifiedChanged;

      public static int GetPort(string hostName = null)
      {
         // Default passed to GetWelnetixPort; any host other than the local one keeps it
         // unchanged.
         int port = 7555;
         // The host name is compared case-sensitively with the local DNS name, so only null or an
         // exact match asks the host for a port.
         if(hostName == null || hostName == System.Net.Dns.GetHostName())
         {
            {
               port = WelnetixHost.GetWelnetixPort(port);
            }
         }
         return port;
      }

      /// <summary>
      /// The name is stored in Odbc, not in this class. Changing it drops the cached FileID so the
      /// next read asks the host again, while assigning the same value keeps the cache.
      /// </summary>
      public  string        FileName                { get { return Odbc.FileName; }
                                                      set
                                                      {
                                                         if(Odbc.FileName != value)
                                                         {
                                                            Odbc.FileName = value;
                                                            FileID = null;
                                                         }
                                                      }}
      public  WelnetixHost     Host                  { get { return _host; }
                                                      set
                                                      {
                                                         _host = value;
                                                         // Odbc must already exist, which is why both
                                                         // constructors create Odbc before assigning Host; a
                                                         // null host throws here.
                                                         Odbc.HostName = _host.Name;
                                                      }}
      public  WelnetixOdbc     Odbc                  { get; private set; }
      public  string        Name                    { get { return WelnetixStaticClass.GetShortFilename(FileName); } }
      public  string        Directory               { get { 
                                                               // Splits at the last slash or backslash, so
                                                               // "C:\data\env.xml" gives "C:\data" and a bare
                                                               // "env.xml" gives an empty string.
                                                               var index = FileName.LastIndexOfAny(new char[] { '/', '\\' }); 
                                                               if(index != -1) { return FileName.Substring(0, index); }
                                                               return string.Empty;
                                                            } }
      /// <summary>
      /// For host "srv" and file "/a/env.xml" this gives "[srv]/a/env.xml".
      /// </summary>
      public  string        ConnectionString        { get { return string.Format("[{0}]{1}", Host.Name, FileName); } }
      /// <summary>
      /// The cached ID is fetched through WelnetixStaticClass.Execute only while it is null or
      /// whitespace. If the host returns an empty ID, every read queries the host again.
      /// </summary>
      public  string        FileID                  { get { if(string.IsNullOrWhiteSpace(_fileID)) { WelnetixStaticClass.Execute(this, () => { _fileID = Host.GetFileID(FileName); }); } return _fileID; }
                                                      private set
                                                      {
                                                         _fileID = value;
                                                      }}
      public  int           EnvironmentID           { get; private set; }
      public  LanridorEnvironment   Content               { get; private set; }
      public  bool          IsOpened                { get { return Content != null; } }
      public  STATUS        Status                  { get; set; }
      public  bool          IsNewFile               { get; set; }
      public  bool          IsModified              { get; private set; }
      public  bool          HasLanridorFile              { get; set; }
      /// <summary>
      /// Returns a refusal message for the four busy statuses and null, meaning closing is allowed,
      /// for every other status.
      /// </summary>
      public  string        CanClose                { get { switch(Status)
                                                            {
                                                               case STATUS.INDEXING:   return "Unable to close, indexing is in progress.";
                                                               case STATUS.SAMPLING:   return "Unable to close, sampling is in progress.";
                                                               case STATUS.QUERYING:   return "Unable to close, query is in progress.";
                                                               case STATUS.EXPORTING:  return "Unable to close, export is in progress.";
                                                            }
                                                            return null;
                                                         }}
      /// <summary>
      /// Only the first database is checked for tables, so a second database with tables does not
      /// make this false.
      /// </summary>
      public  bool            IsEmpty                 { get { return Content == null || Content.Databases.Length == 0 || Content.Databases[0].Tables.Length == 0; } }
      public  bool            IsSimpleEnvironment     {
                                                         get
                                                         {
                                                            // Content must not be null here. Grid environments
                                                            // and those with other than exactly one database
                                                            // count as advanced.
                                                            if(Content.IsGrid) { return false; }
                                                            if(Content.Databases.Length != 1) { return false; }
                                                            if(Host.IsStaterLicense) { }
                                                            return true;
                                                         }}
      /// <summary>
      /// Both tables are fetched from the host on every read, keyed by EnvironmentID, which only
      /// OpenContent sets and is 0 until then.
      /// </summary>
      public  DataTable OpenConnections { get { return Host.GetOpenConnections(EnvironmentID); } }
      public  DataTable OpenStatements { get { return Host.GetOpenStatements(EnvironmentID); } }
      public  int           ViewMode                { get; set; }
      public  LanridorTable      UpdateTable             { get; set; }
      public  bool          AdvancedMode            { get; set; }
      public  WelnetixTaskUpdate UpdateTask          { get; set; }
      public  bool          IsEnvironmentFile       { get; set; }
      /// <summary>
      /// Snapshot taken by SaveChanges; MergeIndexes uses it as the baseline.
      /// </summary>
      private LanridorEnvironment   OriginalContent         { get; set; }
      //--------------------
      public   WelnetixEnvFile(WelnetixHost host, string fileName, string fileID, bool isEnvironmentFile)
      {
         Odbc = new WelnetixOdbc(fileName, host.Name, GetPort(host.Name), null);
         Host = host;
         FileID = fileID;
         Content = OriginalContent = null;
         IsModified = IsNewFile = false;
         HasLanridorFile = false;
         ViewMode = 0;
         AdvancedMode = false;
         IsEnvironmentFile = isEnvironmentFile;
      }
      /// <summary>
      /// Shares the source's Host and copies its FileID, which may make the source query the host.
      /// Content, OriginalContent and the status flags are not copied.
      /// </summary>
      public   WelnetixEnvFile(WelnetixEnvFile source)
      {
         Odbc = new WelnetixOdbc(source.FileName, source.Host.Name, GetPort(source.Host.Name), null);
         Host = source.Host;
         FileID = source.FileID;
         Content = null;
         IsModified = IsNewFile = false;
         HasLanridorFile = false;
         ViewMode = 0;
         AdvancedMode = false;
         IsEnvironmentFile = source.IsEnvironmentFile;
      }
      /// <summary>
      /// A blank environment counts as both new and modified until saved.
      /// </summary>
      public   void                 InitializeContent() { Content = new LanridorEnvironment(); Content.Initialize(); IsModified = IsNewFile = true; HasLanridorFile = false; AdvancedMode = false; }
      /// <summary>
      /// The new connection is built from this one's settings with another file name and is already
      /// connected when returned.
      /// </summary>
      public   WelnetixOdbc             GetWelnetixOdbc(string filename) { var result = new WelnetixOdbc(filename, Odbc); result.PerformConnect(); return result; }
      /// <summary>
      /// The license check runs after parsing, so a grid or multi-database environment throws on
      /// starter or small business licenses. A single database holding a single table is snapshot
      /// at once, giving MergeIndexes a baseline. Any failure clears Content before rethrowing, so
      /// IsOpened stays false.
      /// </summary>
      public   void                 OpenContent() { try { Odbc.PerformCheckConnection();
                                                         Content = new LanridorEnvironment();
                                                         Content.Initialize(Odbc.XmlContent);
                                                         if(!IsSimpleEnvironment)
                                                         {
                                                            if(Host.IsStaterLicense || Host.IsSmallBusinessLicense) { throw new Exception("The feature used in this environment file requires an Welnetix Enterprise Edition."); }
                                                         }
                                                         AdvancedMode = !IsSimpleEnvironment;
                                                         EnvironmentID = Odbc.ExecuteNonQuery("$ENVIRONMENTID");
                                                         if(Content.Databases.Length == 1 && Content.Databases[0].Tables.Length == 1) { SaveChanges(); }
                                                      } catch(Exception) { Content = null; throw; } }
      /// <summary>
      /// Reloads Content without the license check, without refreshing EnvironmentID and without
      /// touching OriginalContent or the modified flag.
      /// </summary>
      public   void                 RefreshContent() { Odbc.PerformCheckConnection();
                                                         Content = new LanridorEnvironment();
                                                         Content.Initialize(Odbc.XmlContent);
                                                         AdvancedMode = !IsSimpleEnvironment; }
      /// <summary>
      /// A local host writes the XML directly, and a remote host gets the concatenated create
      /// statements for FileName. The modified flag is cleared in both cases before any SQL file is
      /// handled.
      /// </summary>
      public   void                 SaveContent(bool createSql, bool overwrite) { if(Host.IsLocal) { Content.Write(FileName, overwrite); } 
                                                                                  else { Host.CreateEnvironment(GenerateCreateStmt(FileName)); }
                                                                                  SetModifiedFlag(false);
                                                                                  if(createSql && FileName.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
                                                                                  {
                                                                                     // Replaces the last three characters, so "env.xml"
                                                                                     // becomes "env.sql" and "ENV.XML" becomes "ENV.sql".
                                                                                     var filename = FileName.Substring(0, FileName.Length - 3) + "sql";
                                                                                     // Options string handed to FormatSql for every
                                                                                     // statement.
                                                                                     var lineLength = "PAGEWIDTH=80 TERMINATOR=';'";
                                                                                     // An empty file ID from the host means the SQL file
                                                                                     // does not exist, so the user is asked to create it.
                                                                                     // Otherwise the user is asked to overwrite it, and
                                                                                     // declining either prompt sets filename to null and
                                                                                     // skips writing.
                                                                                     if(string.IsNullOrWhiteSpace(Host.GetFileID(filename)))
                                                                                     {
                                                                                        if(!WelnetixMessageBox.Confirm("Create SQL File", "Would you like to create \"{0}\"?\nIt will contain the create statements for this environment file.", filename)) { filename = null; }
                                                                                     }
                                                                                     else
                                                                                     {
                                                                                        if(!WelnetixMessageBox.Confirm("Update SQL File", "\"{0}\" exists.\nDo you want to update this file?", filename)) { filename = null; }
                                                                                     }
                                                                                     if(filename != null)
                                                                                     {
                                                                                        if(Host.IsLocal)
                                                                                        {
                                                                                           // Local output writes each formatted statement with
                                                                                           // "\n" turned into "\r\n" and a blank line after it.
                                                                                           // The remote branch below joins the formatted
                                                                                           // statements with no separator and sends them with
                                                                                           // Host.SaveFile.
                                                                                           using(var file = new StreamWriter(filename, false))
                                                                                           {
                                                                                              foreach(var text in Content.CreateDDL(Name))
                                                                                              {
                                                                                                 file.WriteLine(Library.LanridorDL.FormatSql(text, lineLength).Replace("\n", "\r\n"));
                                                                                                 file.WriteLine();
                                                                                              }
                                                                                              file.Close();
                                                                                           }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                           var builder = new StringBuilder();
                                                                                           foreach(var text in Content.CreateDDL(Name))
                                                                                           {
                                                                                              builder.Append(Library.LanridorDL.FormatSql(text, lineLength));
                                                                                           }
                                                                                           Host.SaveFile(filename, builder.ToString());
                                                                                        }
                                                    }
                                                                                  }
                                                                                }
      /// <summary>
      /// Writes a copy beside the file with "~" prefixed, for example "/data/env.xml" gives
      /// "/data/~env.xml", and returns that path. The modified flag is left unchanged.
      /// </summary>
      public   string               SaveToTempFile() { var file = new FileInfo(FileName); var result = string.Format("{0}/~{1}", file.DirectoryName, file.Name); 
                                                         if(Host.IsLocal) { Content.Write(result, true); } else { Host.CreateEnvironment(GenerateCreateStmt(result)); } return result; }
      /// <summary>
      /// FileName is assigned before FileID because the FileName setter clears FileID. Content is
      /// the same object as the source's, not a copy, and must be non-null because
      /// IsSimpleEnvironment reads it.
      /// </summary>
      public   void                 CopyFile(WelnetixEnvFile source) { FileName = source.FileName; Host = source.Host; FileID = source.FileID; Content = source.Content; AdvancedMode = !IsSimpleEnvironment; }
      /// <summary>
      /// The content must be non-null for the same reason as in CopyFile.
      /// </summary>
      public   void                 CopyContent(LanridorEnvironment content) { Content = content; AdvancedMode = !IsSimpleEnvironment; }
      /// <summary>
      /// Clearing the flag may raise ModifiedChanged before the connection is closed.
      /// </summary>
      public   void                 CloseContent() { Content = null; SetModifiedFlag(false); Odbc.Disconnect(); }
      /// <summary>
      /// Files are compared by the IDs the host resolves, so two spellings of one path match when
      /// the host returns the same ID.
      /// </summary>
      public   bool                 IsSameFilename(WelnetixHost host, string filename) { return Host.IsSameHost(host) && WelnetixStaticClass.SameString(FileID, Host.GetFileID(filename)); }
      public   bool                 IsSameFile(WelnetixEnvFile envFile) { return IsSameFileID(envFile.Host, envFile.FileID); }
      public   bool                 IsSameFileID(WelnetixHost host, string fileID) { return Host.IsSameHost(host) && WelnetixStaticClass.SameString(FileID, fileID); }
      /// <summary>
      /// With relative set, an absolute dir is cut below the environment file's folder. Each
      /// ancestor is walked until its parent has the same host file ID as that folder. For FileName
      /// "/cfg/env.xml" and dir "/cfg/data/x" this gives "data/x", and a dir outside "/cfg" is
      /// returned unchanged. Without relative, a relative dir is joined to the folder and
      /// normalized, so "../logs" gives "/logs".
      /// </summary>
      public   string               FormatDirectoryName(string dir, bool relative)
      {
         var isRelative = WelnetixStaticClass.IsRelativePath(dir);
         if(relative)
         {
            if(!isRelative)
            {
               var tmpDir = new DirectoryInfo(FileName);
               var confDir = Host.GetFileID(tmpDir.Parent.FullName);
               for(var qualifier = new DirectoryInfo(dir); qualifier.Parent != null; qualifier = qualifier.Parent)
               {
                  if(WelnetixStaticClass.SameString(confDir, Host.GetFileID(qualifier.Parent.FullName)))
                  {
                     dir = dir.Substring(qualifier.Parent.FullName.Length + 1);
                     break;
                  }
               }
            }
         }
         else
         {
            if(isRelative)
            {
               var confDir = new DirectoryInfo(FileName);
               dir = string.Format("{0}{1}{2}", confDir.Parent.FullName, Path.DirectorySeparatorChar, dir);
               confDir = new DirectoryInfo(dir);
               dir = confDir.FullName;
            }
         }
         return dir;
      }
      /// <summary>
      /// Works like FormatDirectoryName, but the walk starts at the file itself and the prefix is
      /// cut from its folder. For FileName "/cfg/env.xml", "/cfg/sub/t.dat" gives "sub" plus the
      /// separator plus "t.dat", and "/cfg/t.dat" leaves an empty folder and gives "t.dat". When no
      /// ancestor matches, the full folder is kept and the path is rebuilt unchanged.
      /// </summary>
      public   string               FormatFilename(string filename, bool relative)
      {
         var isRelative = WelnetixStaticClass.IsRelativePath(filename);
         if(relative)
         {
            if(!isRelative)
            {
               var tmpFile = new FileInfo(filename);
               var dir = tmpFile.DirectoryName;
               var confDir = new DirectoryInfo(FileName);
               var confID = Host.GetFileID(confDir.Parent.FullName);
               for(var qualifier = new DirectoryInfo(filename); qualifier.Parent != null; qualifier = qualifier.Parent)
               {
                  if(WelnetixStaticClass.SameString(confID, Host.GetFileID(qualifier.Parent.FullName)))
                  {
                     dir = dir.Substring(qualifier.Parent.FullName.Length).TrimStart(Path.DirectorySeparatorChar);
                     break;
                  }
               }
               if(string.IsNullOrWhiteSpace(dir))
               {
                  filename = tmpFile.Name;
               }
               else
               {
                  filename = string.Format("{0}{1}{2}", dir, Path.DirectorySeparatorChar, tmpFile.Name);
               }
            }
         }
         else
         {
            if(isRelative)
            {
               var confDir = new FileInfo(FileName);
               filename = string.Format("{0}{1}{2}", confDir.DirectoryName, Path.DirectorySeparatorChar, filename);
               confDir = new FileInfo(filename);
               filename = confDir.FullName;
            }
         }
         return filename;
      }
      public   void                 SetModifiedFlag(bool modified) { if(IsModified != modified) { IsModified = modified; if(ModifiedChanged != null) { ModifiedChanged(this, EventArgs.Empty); } } }
      /// <summary>
      /// Also marks the file as no longer new and as having a Lanridor file, and clears the
      /// modified flag through SetModifiedFlag.
      /// </summary>
      public   void                 SaveChanges() { OriginalContent = new LanridorEnvironment(); OriginalContent.CloneContent(Content); SetModifiedFlag(false); IsNewFile = false; HasLanridorFile = true; }
      /// <summary>
      /// Compares the only table of Content with the first table of OriginalContent, column by
      /// column by position. A changed name, datatype type or length, an added column or a
      /// different column count makes the result true. For a column that is unchanged and whose old
      /// column has a simple index, the old index type is copied onto the new column. Content with
      /// other than one table returns true at once.
      /// </summary>
      public   bool                 MergeIndexes()
      {
         if(OriginalContent == null) { return Content == null || Content.Databases != null || Content.Databases[0].Tables != null; }
         if(Content == null || Content.Databases == null || Content.Databases[0].Tables == null || Content.Databases[0].Tables.Length != 1) { return true; }
         var newTable = Content.Databases[0].Tables[0];
         var oldTable = OriginalContent.Databases[0].Tables[0];
         // Removed columns are caught only here, because the loop below runs over the new columns.
         // For example, going from 4 columns to 3 gives true.
         var newFile = (newTable.Columns.Length != oldTable.Columns.Length);
         for(var i = 0; i < newTable.Columns.Length; i++)
         {
            if(i < oldTable.Columns.Length)
            {
               var oldColumn = oldTable.Columns[i];
               var newColumn = newTable.Columns[i];
               if(oldColumn.Name != newColumn.Name ||
                  oldColumn.Datatype.Type != newColumn.Datatype.Type ||
                  oldColumn.Datatype.Length != newColumn.Datatype.Length)
               {                              // Primary index not allowed to change.
                  newFile = true;
               }
               else
               {
                  if(oldColumn.hasSimpleIndex) // User changed an index type
                  {
                     newColumn.ChangeIndexType(oldColumn.Index);
                  }
               }
            }
            else
            {
               newFile = true;
            }
         }
         return newFile;
      }
      //--------------------
      public   enum  STATUS { READY, INDEXING, SAMPLING, QUERYING, EXPORTING, RUNNING_OMNISEARCH, SYNCHRONIZED, NOT_RUNNING }
      //--------------------
      private  string   _fileID;
      private  WelnetixHost _host;
      //********************
      private  string   GenerateCreateStmt(string filename) { var builder = new System.Text.StringBuilder();
                                                              foreach(var statement in Content.CreateDDL(filename)) { builder.Append(statement.Replace("\n", "")); }
                                                              return builder.ToString(); }
   }
}
