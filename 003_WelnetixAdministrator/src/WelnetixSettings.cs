/*
 * Keeps the administrator's settings as XML in odxadmin.xml under a Welnetix folder in the user's
 * Personal (Documents) folder. The stored data covers window placement, the hosts with their
 * files, environments and queries, and the query and export folders. Read tries the current
 * format, then an older one whose hosts are migrated, and otherwise falls back to empty defaults,
 * so a missing or unreadable file does not throw. The directory setters write the file immediately
 * when the value changes. AddHost, AddEnvironmentFile and AddQuery only change the in-memory
 * lists, so Write must be called to keep those changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Welnetix.Administrator
{
    [Serializable]
    [XmlType(TypeName = "VellaRaSettings")]
    public class WelnetixSettings
    {
        private static string FileName
        {
            // On Windows this gives, for example, Documents\Welnetix\odxadmin.xml.
            get { return string.Format("{0}{1}{2}", MainDirectory, Path.DirectorySeparatorChar, "odxadmin.xml"); }
        }

        private static string MainDirectory
        {
            get
            {
                // Adds a trailing separator only if missing, so the folder becomes
                // Documents\Welnetix either way.
                string directory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (directory[directory.Length - 1] != Path.DirectorySeparatorChar)
                {
                    directory += Path.DirectorySeparatorChar;
                }
                return directory + "Welnetix";
            }          
        }

        public FormWindow WindowForm { get; set; }
        public List<Host> Hosts { get; set; }
        public string QueryDirectory { get; set; }
        public string ExportDirectory { get; set; }

        public WelnetixSettings()
        {
            Hosts = new List<Host>();
            WindowForm = new FormWindow();
        }

        public static WelnetixSettings Read()
        {
            WelnetixSettings set = null;
            try
            {
                using (StreamReader read = new StreamReader(FileName))
                {
                    XmlSerializer serial = new XmlSerializer(typeof(WelnetixSettings));
                    set = (WelnetixSettings)serial.Deserialize(read);
                }
            }
            catch (Exception)
            {
                // A file that fails to deserialize as the current type is reopened and read as
                // OldSettings, since the first reader is already disposed.
                try
                {
                    using (StreamReader read = new StreamReader(FileName))
                    {
                        XmlSerializer serial = new XmlSerializer(typeof(OldSettings));
                        OldSettings old = (OldSettings)serial.Deserialize(read);
                        set = new WelnetixSettings();
                        set.CopyOldSettings(old);
                    }
                }
                catch (Exception)
                {
                    // Failure of both attempts, including a missing file or an old file with no
                    // hosts, yields default settings with an empty host list.
                    set = new WelnetixSettings();
                }
            }
            return set;
        }

        public void Write()
        {
            // Errors in saving are passed through WelnetixStaticClass.Execute rather than thrown
            // to the caller.
            WelnetixStaticClass.Execute(this, () =>
            {
                FileInfo info = new FileInfo(FileName);
                // Creating the folder when the file is missing covers the first save, when the
                // Welnetix directory may not exist.
                if (!info.Exists)
                {
                    Directory.CreateDirectory(info.DirectoryName);
                }
                // Passing false overwrites any existing file instead of appending.
                using (StreamWriter write = new StreamWriter(info.FullName, false))
                {
                    XmlSerializer serial = new XmlSerializer(GetType());
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Registering an empty prefix with an empty namespace stops the serializer
                    // from writing the xsi and xsd declarations on the root element.
                    ns.Add("", "");
                    serial.Serialize(write, this, ns);
                }
            });
        }

        public string GetQueryDirectory()
        {
            return GetDirectory(QueryDirectory, "Queries");
        }

        public void SetQueryDirectory(string directory)
        {
            // The comparison uses the effective folder, so when QueryDirectory is empty, passing
            // the default Documents\Welnetix\Queries path leaves the property empty and writes
            // nothing; the call also creates that default folder.
            if (directory != GetQueryDirectory())
            {
                QueryDirectory = directory;
                Write();
            }          
        }

        public string GetExportDirectory()
        {
            return GetDirectory(ExportDirectory, "Exports");
        }

        public void SetExportDirectory(string directory)
        {
            // Same rule as SetQueryDirectory, with the Exports folder as the default.
            if (directory != GetExportDirectory())
            {
                ExportDirectory = directory;
                Write();
            }  
        }

        public void RestoreState(Form form)
        {
            WindowForm.RestoreState(form);
        }

        public void SaveState(Form form)
        {
            WindowForm.SaveState(form);
        }

        public string GetLocalHostName()
        {
            // Returns the name of the first host, or an empty string when there are none.
            if (Hosts.Count > 0)
            {
                return Hosts[0].Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Matches by exact, case-sensitive name and returns an existing host unchanged; otherwise
        /// appends a new one, so hosts added here keep unique names.
        /// </summary>
        public Host AddHost(string hostName)
        {
            Host set = null;
            foreach (var item in Hosts)
            {
                if (item.Name == hostName)
                {
                    set = item;
                    break;
                }
            }
            if (set == null)
            {
                set = new Host();
                set.Name = hostName;
                Hosts.Add(set);
            }
            return set;
        }

        internal void AddEnvironmentFile(Host host, WelnetixEnvFile lanridorEnvFile)
        {
            // FileID becomes Name and FileName becomes Location; environment files go to
            // Environments and all others go to Files, with no check for duplicates.
            File file = new File();
            file.Name = lanridorEnvFile.FileID;
            file.Location = lanridorEnvFile.FileName;
            if (lanridorEnvFile.IsEnvironmentFile)
            {
                host.Environments.Add(file);
            }
            else
            {
                host.Files.Add(file);
            }
        }

        internal void AddQuery(Host host, string filename)
        {
            File file = new File();
            // The file name serves as both Name and Location.
            file.Name = file.Location = filename;
            host.Queries.Add(file);
        }

        #region Helper Methods

        private string GetDirectory(string directory, string defaultDirectory)
        {
            // A null, empty or whitespace value falls back to a subfolder of the main directory,
            // which is created on every such call (CreateDirectory does nothing when it already
            // exists).
            if (string.IsNullOrWhiteSpace(directory))
            {
                directory = string.Format("{0}{1}{2}", MainDirectory, Path.DirectorySeparatorChar, defaultDirectory);
                Directory.CreateDirectory(directory);
            }
            return directory;
        }

        /// <summary>
        /// Takes over the old object's lists, then moves the queries of every later host onto the
        /// first host and clears them there. For three hosts with 2, 3 and 1 queries, host 0 ends
        /// with 6 and the others with 0, while files and environments stay in place.
        /// SplitterDistance is dropped.
        /// </summary>
        private void CopyOldSettings(OldSettings oldSettings)
        {
            WindowForm = oldSettings.WindowForm;
            Hosts = oldSettings.Hosts;
            QueryDirectory = oldSettings.QueryDirectory;
            ExportDirectory = oldSettings.ExportDirectory;

            Host host = Hosts[0];
            for (int i = 1; i < Hosts.Count; i++)
            {
                Host temp = Hosts[i];
                foreach (var file in temp.Queries)
                {
                    host.Queries.Add(file);
                }
                temp.Queries.Clear();
            }
        }

        #endregion

        #region Sub Classes

        /// <summary>
        /// Shape of the older settings file, used only by Read.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "LanridorAdminSettings")]
        public class OldSettings
        {
            public FormWindow WindowForm { get; set; }
            public List<Host> Hosts { get; set; }
            public int SplitterDistance { get; set; }
            public string QueryDirectory { get; set; }
            public string ExportDirectory { get; set; }

            public OldSettings()
            {
                Hosts = new List<Host>();
                WindowForm = new FormWindow();
                SplitterDistance = 300;
            }
        }

        public class FormWindow
        {
            public FormStartPosition Position { get; set; }
            public FormWindowState State { get; set; }
            public System.Drawing.Size Size { get; set; }
            public System.Drawing.Point Location { get; set; }
            /// <summary>
            /// Private, so the XML serializer skips it; it is true while RestoreState applies
            /// values, and a SaveState call made meanwhile, e.g. from a move or resize handler,
            /// changes nothing.
            /// </summary>
            private bool InProgress { get; set; }

            public FormWindow()
            {
                Position = FormStartPosition.WindowsDefaultLocation;
                State = FormWindowState.Normal;
                Size = System.Drawing.Size.Empty;
                Location = new System.Drawing.Point(0, 0);
            }

            public void RestoreState(Form form)
            {
                try
                {
                    InProgress = true;
                    // While Position still holds its default, Windows places and sizes the form,
                    // and only the window state is applied.
                    if (Position != FormStartPosition.WindowsDefaultLocation)
                    {
                        form.StartPosition = Position;
                        form.Location = Location;
                        // The stored size is raised to the form's minimum per dimension; e.g. a
                        // saved 300x200 with a minimum of 400x150 becomes 400x200.
                        System.Drawing.Size newSize = Size;
                        if (newSize.Width < form.MinimumSize.Width)
                        {
                            newSize.Width = form.MinimumSize.Width;
                        }
                        if (newSize.Height < form.MinimumSize.Height)
                        {
                            newSize.Height = form.MinimumSize.Height;
                        }
                        form.Size = newSize;
                    }
                    form.WindowState = State;
                }
                finally
                {
                    InProgress = false;
                }
            }

            public void SaveState(Form form)
            {
                if (!InProgress)
                {
                    // Bounds are recorded only in the Normal state, so a maximized or minimized
                    // form keeps its last normal bounds. Position becomes Manual once the bounds
                    // differ from those stored or the form leaves Normal, so RestoreState applies
                    // them next time.
                    State = form.WindowState;
                    if (State == FormWindowState.Normal)
                    {
                        if (Position != FormStartPosition.Manual)
                        {
                            if (!Location.Equals(form.Location) || !Size.Equals(form.Size))
                            {
                                Position = FormStartPosition.Manual;
                            }
                        }
                        Location = form.Location;
                        Size = form.Size;
                    }
                    else
                    {
                        Position = FormStartPosition.Manual;
                    }
                }
            }
        }

        /// <summary>
        /// The lists start empty, so the Add methods and the serializer can append to them
        /// directly.
        /// </summary>
        public class Host
        {
            public string Name { get; set; }
            public List<File> Files { get; set; }
            public List<File> Environments { get; set; }
            public List<File> Queries { get; set; }

            public Host()
            {
                Files = new List<File>();
                Environments = new List<File>();
                Queries = new List<File>();
            }
        }

        public class File
        {
            public string Name { get; set; }
            public string Location { get; set; }
        }

        #endregion
    }
}
