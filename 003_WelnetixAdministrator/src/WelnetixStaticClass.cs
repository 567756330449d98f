/*
 * Static helpers for the administrator UI: extension methods that marshal work onto a control's UI
 * thread or swallow an exception, plus formatters and parsers for times, dates, counts and byte
 * sizes, and path helpers. IsRelativePath is used by WelnetixOdbc when it expands a local file
 * name, and Execute lets its connect-failure handler disconnect without hiding the original
 * exception. The methods hold no shared state, so they can be called in any order.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Welnetix.OmniSearch.Configuration;

namespace Welnetix.Administrator {
  static class WelnetixStaticClass {
    #region Logger
    public static void TraceOutput(this Object obj, String format, params Object[] args) {
      var frame = new StackFrame(1, true);
      var fileInfo = frame.GetFileName() == null ? null : new FileInfo(frame.GetFileName());
    }

    public static void TraceStack(this Object obj) {
      TraceOutput(obj: obj, format: Environment.StackTrace);
    }
    #endregion

    public static void ExecInUIThread(this Control ctl, Action action) {
      // Invoke blocks until the action has run on the UI thread, so the caller sees its effects
      // once this returns.
      if (ctl.InvokeRequired) {
        ctl.Invoke(method: new MethodInvoker(() => {
          action();
        }));
      } else action();
    }

    public static void PrintInUIThread(this Control ctl, String format, params Object[] parms) {
      if (ctl.InvokeRequired) {
        ctl.Invoke(method: new MethodInvoker(() => {
          // The nested call runs on the UI thread, where InvokeRequired is false, so it drops to
          // the else branch and sets Text.
          ctl.PrintInUIThread(format: format, parms: parms);
        }));
      } else ctl.Text = parms.Length == 0 ? format : String.Format(format: format, args: parms);
    }

    public static CreateParams SetDoubleBuffered(this Object obj, CreateParams cp) {
      // The flag is ORed into the existing extended style, so other bits already in cp are kept.
      cp.ExStyle |= 0x02000000;
      return cp;
    }

    public static String GetLanridorOdbcMessage(this Exception ex) {
      return OmniSearchOdbc.GetLanridorOdbcMessage(ex: ex);
    }

    /// <summary>
    /// Runs the action and returns the exception it threw, or null on success; the exception is
    /// never rethrown.
    /// </summary>
    public static Exception Execute(this Object obj, Action action) {
      Exception result = null;
      try {
        action();
      } catch (Exception e) {
        result = e;
      }

      return result;
    }

    /// <summary>
    /// Lowercases everything, then uppercases each letter or digit that follows a non-alphanumeric
    /// character or starts the string, e.g. "HELLO-world foo" becomes "Hello-World Foo".
    /// </summary>
    public static String ToProper(this String buffer) {
      var chars = buffer.ToLower().ToCharArray();
      var newWord = true;
      for (var position = 0; position < chars.Length; position++) {
        if (Char.IsLetterOrDigit(c: chars[position])) {
          if (newWord) {
            chars[position] = Char.ToUpper(c: chars[position]);
            newWord = false;
          }
        } else newWord = true;
      }
      return new String(value: chars);
    }

    #region Format time
    /// <summary>
    /// Hours are shown only when non-zero: 90 seconds gives "1:30", 3725 seconds gives "1:02:05".
    /// </summary>
    public static String FormatTime(TimeSpan ts) {
      return ts.Hours == 0 ? String.Format("{0}:{1:00}", ts.Minutes, ts.Seconds)
               : String.Format("{0}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
    }

    public static String FormatDate(DateTime time, Boolean shortFormat, Boolean utc) {
      // DateTime.MinValue stands for "no value" and formats as an empty string.
      if (time == DateTime.MinValue) return String.Empty;

      if (utc) time = TimeZoneInfo.ConvertTimeFromUtc(dateTime: time, destinationTimeZone: TimeZoneInfo.Local);
      // The am/pm designator is appended lowercased with no space, giving a time such as "3:05pm".
      return String.Format(format: "{0}{1}", arg0: shortFormat ? time.ToString("MM/dd/yyyy h:mm") : time.ToString("MMM d, yyyy h:mm"),
                           arg1: time.ToString("tt").ToLower());
    }

    public static String FormatDate(String time, Boolean shortFormat, Boolean utc) {
      // Text that does not start with a digit is returned unchanged.
      if (!Char.IsDigit(c: time[0])) return time;

      time = time.Substring(0, length: time.Length - 1); // remove absolute (at the end)
      if (String.IsNullOrWhiteSpace(value: time)) return String.Empty;

      // Reads fixed positions: year at 0-3, month at 5-6, day at 8-9, hour at 11-12, minute at
      // 14-15 and second at 17-18; separator characters are skipped, not checked.
      return FormatDate(time: new DateTime(year: Int32.Parse(s: time.Substring(0, 4)), month: Int32.Parse(s: time.Substring(5, 2)),
                                           day: Int32.Parse(s: time.Substring(8, 2)), hour: Int32.Parse(s: time.Substring(11, 2)),
                                           minute: Int32.Parse(s: time.Substring(14, 2)), second: Int32.Parse(s: time.Substring(17, 2))),
                        shortFormat: shortFormat, utc: utc);
    }
    #endregion

    #region Format values
    public static String FormatElapsed(TimeSpan span) {
      return FormatElapsed(value: span.TotalSeconds, longFormat: false);
    }

    public static String FormatElapsed(Double value, Boolean longFormat = false) {
      if (longFormat) {
        // Long form names each non-zero unit: 3725 seconds gives "1 hour 2 minutes 5.0 sec"; whole
        // seconds are shown with one decimal place.
        var span = new TimeSpan(ticks: (Int64) (value * TimeSpan.TicksPerSecond));
        var sb = new StringBuilder();
        if (span.Days == 1)
          sb.Append(value: "1 day ");
        else if (span.Days > 1) sb.Append(value: span.Days + " days ");
        if (span.Hours == 1)
          sb.Append(value: "1 hour ");
        else if (span.Hours > 1) sb.Append(value: span.Hours + " hours ");
        if (span.Minutes == 1)
          sb.Append(value: "1 minute ");
        else if (span.Minutes > 1) sb.Append(value: span.Minutes + " minutes ");
        if (span.Seconds > 0) sb.Append(value: String.Format("{0:N1} sec", span.Seconds));

        return sb.ToString();
      }
      // Short form reuses FormatTime after turning the seconds into ticks.
      return FormatTime(ts: new TimeSpan(ticks: (Int64) (value * TimeSpan.TicksPerSecond)));
    }

    public static String FormatNumber(Int64 value) {
      // Values below one million keep their full digits with thousands separators.
      if (value < 1000000) return String.Format(format: "{0:N0}", arg0: value);

      String number, type;
      if (value < 1000000000) {
        number = String.Format(format: "{0:N1}", arg0: value / 1000000.0f);
        type = "million";
      } else {
        number = String.Format(format: "{0:N1}", arg0: value / 1000000000.0f);
        type = "billion";
      }
      // Strips a zero tenth: 2,000,000 gives "2.0", then "2.", then "2 million"; 1,500,000 stays
      // "1.5 million".
      number = number.TrimEnd('0').TrimEnd('.');
      return String.Format(format: "{0} {1}", arg0: number, arg1: type);
    }

    public static String FormatBytes(UInt64 value, Boolean bwz = false) {
      // With bwz set, zero yields null instead of "0".
      if (value == 0 && bwz) return null;
      if (value < 1024) return String.Format(format: "{0:N0}", arg0: value);
      // Integer division truncates, so 1536 bytes shows as "1 KB".
      if (value < 1048576) return String.Format(format: "{0:N0} KB", arg0: value / 1024);
      if (value < 1073741824) return String.Format(format: "{0:N0} MB", arg0: value / 1048576);
      return String.Format(format: "{0:N0} GB", arg0: value / 1073741824);
    }

    public static Int64 ParseNumber(String value) {
      Int64 number = 0;
      if (value.EndsWith(value: "million")) {
        // Eight characters are removed: the word plus its leading space, so "1.5 million" leaves
        // "1.5", giving 1500000.
        value = value.Substring(0, length: value.Length - 8);
        Single buffer;
        if (Single.TryParse(s: value, result: out buffer)) number = Convert.ToInt64(value: buffer * 1000000.0f);
      } else if (value.EndsWith(value: "billion")) {
        value = value.Substring(0, length: value.Length - 8);
        Single buffer;
        if (Single.TryParse(s: value, result: out buffer)) number = Convert.ToInt64(value: buffer * 1000000000.0f);
      } else Int64.TryParse(s: value, style: NumberStyles.AllowThousands, provider: CultureInfo.InvariantCulture, result: out number);

      return number;
    }
    #endregion

    #region File Name Functions
    public static Boolean SameString(String a, String b) {
      // Two blank or null strings are never equal here; otherwise the comparison is
      // case-sensitive.
      return !String.IsNullOrWhiteSpace(value: a) && !String.IsNullOrWhiteSpace(value: b) && a.Equals(value: b);
    }

    public static String GetExtension(String filename) {
      // Only three-character extensions are found: "a.txt" gives "txt", while "a.json" gives null.
      return String.IsNullOrWhiteSpace(value: filename) || filename.Length < 4 ? null
               : filename[filename.Length - 4] == '.' ? filename.Substring(startIndex: filename.Length - 3) : null;
    }

    public static String GetShortFilename(String filename) {
      Char[] separators = {'/', '\\'};
      var slash = String.IsNullOrWhiteSpace(value: filename) ? -1 : filename.LastIndexOfAny(anyOf: separators);

      // Keeps the text after the last forward or back slash; a name with no slash is returned as
      // is.
      return slash == -1 ? filename : filename.Substring(startIndex: slash + 1);
    }

    public static String GetDirectory(String path) {
      var result = String.Empty;
      if (!String.IsNullOrWhiteSpace(value: path)) {
        Char[] separators = {'/', '\\'};
        var slash = path.LastIndexOfAny(anyOf: separators);
        // Returns an empty string, not null, when the path has no slash.
        if (slash != -1) result = path.Substring(0, length: slash);
      }
      return result;
    }

    public static Boolean IsRelativePath(String path) {
      if (!String.IsNullOrWhiteSpace(value: path)) {
        // A path starting with a slash has no drive letter, so it counts as relative, as do blank
        // paths.
        if (path[0] == '/' || path[0] == '\\') return true;
        if (path.Length > 1 && path[1] == ':') return false;
      }
      return true;
    }

    public static String PromptForIndexDirectory(String initialDirectory, String indexDirectory) {
      String fullPath = null;
      if (!String.IsNullOrWhiteSpace(value: indexDirectory)) {
        var directory = new DirectoryInfo(path: indexDirectory);
        // An existing directory is preselected directly; otherwise the name is resolved under
        // initialDirectory.
        if (directory.Exists) {
          fullPath = directory.FullName;
        } else {
          fullPath = String.Format("{0}{1}{2}", initialDirectory, Path.DirectorySeparatorChar, indexDirectory);
          directory = new DirectoryInfo(path: fullPath);

          fullPath = directory.FullName;
        }
      }

      // Show browse dialog.
      String result = null;
      using (var dlg = new FolderBrowserDialog()) {
        dlg.SelectedPath = fullPath;
        dlg.ShowNewFolderButton = true;
        dlg.Description = "Please select a folder below:";
        // Cancelling the dialog returns indexDirectory unchanged.
        result = dlg.ShowDialog(owner: Form.ActiveForm) == DialogResult.OK ? dlg.SelectedPath : indexDirectory;
      }
      return result;
    }
    #endregion
  }
}
