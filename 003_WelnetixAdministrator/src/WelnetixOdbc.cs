using System;
using System.Net;

using Welnetix.Library;
using Welnetix.OmniSearch.Configuration;

namespace Welnetix.Administrator {
  /// <summary>
  /// Connection to a file on an engine server addressed by host and port; Dispose disconnects.
  /// </summary>
  public class WelnetixOdbc : OmniSearchOdbc, IDisposable {
    #region Support members
    String _fileName;
    String _hostName;
    #endregion

    #region Properties
    public String FileName { // Get or set
      // Get property
      get { return _fileName; }

      // Set property
      set {
        if (!String.IsNullOrWhiteSpace(value: value)) {
          // Relative paths are expanded only for a local host, so HostName must be set before
          // FileName for that to apply.
          _fileName = GetFullPath(path: value);
        } else {
          _fileName = value;
        }
      }
    }

    public String HostName { // Get or set
      // Get property
      get { return _hostName; }

      // Set property
      set {
        // An empty host means this machine, which is then marked local.
        if (String.IsNullOrWhiteSpace(value: value)) {
          _hostName = Dns.GetHostName();
          IsLocal = true;
        } else {
          _hostName = value;
          IsLocal = _hostName == Dns.GetHostName();
        }
      }
    }

    public Int32 Port { // Get or set
      get; // Get property
      set; // Set property
    }

    public Boolean IsLocal { // Get
      get; // Get property
      private set; // Set property
    }
    #endregion

    #region Public methods
    public WelnetixOdbc(String fileName, String hostName, Int32 port, String traceFile = null) {
      FileName = fileName;
      HostName = hostName;
      Port = port;
      ServerTraceFile = traceFile;
    }

    /// <summary>
    /// Copies the server settings of an existing connection for a different file. FileName is
    /// assigned after IsLocal here, so a relative name is expanded for a local source.
    /// </summary>
    public WelnetixOdbc(String fileName, WelnetixOdbc source) {
      HostName = source.HostName;
      IsLocal = source.IsLocal;
      FileName = fileName;
      Port = source.Port;
      ServerTraceFile = source.ServerTraceFile;
    }

    /// <summary>
    /// Drops any current connection first, so a reconnect always uses a freshly built connection
    /// string.
    /// </summary>
    public void PerformConnect() {
      // Disconnect connection...if exists.
      Disconnect();

      // Now, connect the connection...
      PerformCheckConnection();
    }

    public void Dispose() {
      Disconnect();
    }
    #endregion

    #region Connection methods
    public void PerformCheckConnection() {
      if (String.IsNullOrWhiteSpace(value: FileName)) throw new Exception("No file to connect to.");
      // Names in "[...]" form address an environment node rather than a file and are refused.
      if (FileName.EndsWith(value: "]") && FileName.Contains(value: "["))
        throw new Exception("Connecting to an environment node is not allowed.");

      try {
        RefreshConnectionString();
        Connect();
      } catch (Exception ex) {
        // Rethrows a clearer "not running" error for connection failures or timeouts; other errors
        // fall through to the original throw.
        CheckConnectException(ex: ex);
        throw;
      }
    }

    public void RefreshConnectionString() {
      // Builds "[host:port]file"; the file named "welnetix" gets extra options that turn off
      // monitoring and SETCWD.
      ConnectionString = String.Format("[{0}:{1}]{2}{3}", HostName, Port, FileName,
                                       FileName.Equals(value: "welnetix") ? "&$NO_MONITOR,SETCWD=OFF" : "");
    }
    #endregion

    #region Private methods
    String GetFullPath(String path) {
      if (IsLocal && WelnetixStaticClass.IsRelativePath(path: path)) path = new System.IO.DirectoryInfo(path: path).FullName;
      return path;
    }

    void CheckConnectException(Exception ex) {
      // Disconnect, if connected atm.
      this.Execute(action: delegate { Disconnect(); });

      // Check if the failure was that we couldn't connect.
      if (LanridorDL.IsException(ex: ex, lanridorError: LanridorDL.OACLI_MSG_CONNECTION_FAILED)
          || LanridorDL.IsException(ex: ex, lanridorError: LanridorDL.OACLI_MSG_TIMEOUT_OCCURRED))
        throw new Exception(message: String.Format("Welnetix is not running on {0} port {1}.", HostName, Port), innerException: ex);
    }
    #endregion
  }
}
