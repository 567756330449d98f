/*
 * Runs the welnetix server as a hidden child process and keeps a hidden form that owns a tray icon
 * with Show and Terminate entries. Start launches the process and builds the tray and log form,
 * either on the calling thread under Mono or on a background thread with its own message loop. It
 * then begins reading the child's standard output. Output lines that arrive before the form exists
 * are buffered in _lines under _lock, and Initialize hands them to the form; later lines go
 * straight to it. Stop launches a second instance with -shutdown and polls the first process's ID
 * until it exits or Cancel is called.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Welnetix.Administrator.Properties;

namespace Welnetix.Administrator
{
    class WelnetixApp : Form
    {
        #region Private Fields

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// _form and _lines are shared between the output-reading thread and the thread that runs
        /// Initialize; _lock guards both until _form is set.
        /// </summary>
        NotifyIcon _trayIcon;
        WelnetixAppForm _form;
        int _port;
        object _lock;
        List<string> _lines;
        /// <summary>
        /// Process ID of the server, 0 until Start has launched it; Stop treats 0 as nothing to
        /// stop.
        /// </summary>
        int _id;
        /// <summary>
        /// Once true, Stop returns at once without launching another shutdown.
        /// </summary>
        bool _stopped;
        bool _cancelled;

        #endregion

        #region Public Interface

        public WelnetixApp(int port)
        {
            _port = port;
            _lines = new List<string>();
            _lock = new Object();
        }

        /// <summary>
        /// Returns false after showing the error if any step fails. Output reading starts last,
        /// after the tray and form have been built or handed to their thread.
        /// </summary>
        public bool Start()
        {
            try
            {
                Process p = new Process();
                p.StartInfo = GetWelnetixStartInfo();
                // Redirecting standard output requires UseShellExecute to be false.
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.OutputDataReceived += new DataReceivedEventHandler(OnOutputDataReceived);
                p.Start();
                _id = p.Id;
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // Under Mono a second message loop would read the main loop's X events: the
                    // tray is made hidden on the calling UI thread, whose loop pumps it.
                    Initialize();
                    CreateHandle();
                }
                else
                {
                    // Background thread, so this message loop does not keep the program alive once
                    // the foreground threads end.
                    Thread uiThread = new Thread(() => { Initialize(); Application.Run(this); })
                        { IsBackground = true };
                    uiThread.Start();
                }
                // Lines can arrive before the background thread has run Initialize, which is why
                // OnOutputDataReceived buffers them.
                p.BeginOutputReadLine();
            }
            catch (Exception ex)
            {
                WelnetixMessageBox.Error(ex);
                return false;
            }
            return true;
        }

        public bool Stop()
        {
            // Never started, already stopped or already disposed all count as stopped, returning
            // true.
            if (IsDisposed || _id == 0 || _stopped)
                return _stopped = true;
            ProcessStartInfo psi = GetWelnetixStartInfo();
            // The shutdown instance gets the same -port argument, so it addresses the server this
            // object launched.
            psi.Arguments += " -shutdown";
            Process p = new Process();
            p.StartInfo = psi;
            p.Start();
            try
            {
                // Polls every 100 ms and pumps messages so the calling thread's windows stay
                // responsive; Cancel ends the wait, and Stop then returns false.
                while (!_stopped && !_cancelled)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    if (Process.GetProcessById(_id).HasExited)
                    {
                        _stopped = true;
                    }
                }
            }
            catch (Exception)
            {
                // GetProcessById throws once no process has that ID, which is taken as the server
                // having exited.
                _stopped = true;
            }
            // Close runs on the form's own thread through Invoke.
            this.Invoke(new MethodInvoker(() => { Close(); }));
            return _stopped;
        }

        public void Cancel()
        {
            _cancelled = true;
        }

        #endregion

        #region Protected Overrides

        /// <summary>
        /// Keeps this host form hidden and out of the taskbar; the visible window is the separate
        /// WelnetixAppForm.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Visible = false;
            ShowInTaskbar = false;
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_trayIcon != null)
                    _trayIcon.Dispose();
                if (_form != null && !_form.IsDisposed)
                    _form.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Once _form is set, lines go straight to it without locking. Before that, the check is
        /// repeated under _lock because Initialize may assign _form and drain _lines in between,
        /// and a line added after the drain would never be shown.
        /// </summary>
        void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (_form == null)
            {
                lock (_lock)
                {
                    if (_form == null)
                    {
                        _lines.Add(e.Data);
                    }
                    else
                    {
                        _form.AddLine(e.Data);
                    }
                }
            }
            else
            {
                _form.AddLine(e.Data);
            }
        }

        void Initialize()
        {
            // Creating the form and draining the buffer under one lock keeps the earlier lines
            // ahead of later ones in the form.
            lock (_lock)
            {
                _form = new WelnetixAppForm(this);
                foreach (string s in _lines)
                {
                    _form.AddLine(s);
                }
                _lines.Clear();
            }
            _trayIcon = new NotifyIcon();
            // Tooltip shows the name and the port on two lines, e.g. Port: 7888 on the second.
            _trayIcon.Text = string.Format("Welnetix\nPort: {0}", _port);
            _trayIcon.Icon = Resources.odxnet;
            _trayIcon.ContextMenu = new ContextMenu();
            _trayIcon.ContextMenu.MenuItems.Add("Show", new EventHandler(OnShowClicked));
            _trayIcon.ContextMenu.MenuItems.Add("-");
            _trayIcon.ContextMenu.MenuItems.Add("Terminate", new EventHandler((s, a) => { Stop(); }));
            _trayIcon.Visible = true;
        }

        /// <summary>
        /// A disposed form is replaced by a new one. A visible form is brought to the front;
        /// otherwise ShowDialog opens it and blocks this handler until it closes.
        /// </summary>
        void OnShowClicked(object sender, EventArgs e)
        {
            if (_form.IsDisposed)
            {
                _form = new WelnetixAppForm(this);
            }
            if (_form.Visible)
            {
                SetForegroundWindow(_form.Handle);
            }
            else
            {
                _form.ShowDialog();
            }
        }

        ProcessStartInfo GetWelnetixStartInfo()
        {
            string home = Environment.GetEnvironmentVariable("WELNETIX_HOME");
            // With WELNETIX_HOME unset, the executable is looked up by name alone, so it must be
            // on the search path.
            string fname = (home != null) ? System.IO.Path.Combine(home, "bin", "welnetix.exe") : "welnetix.exe";
            // Arguments carry only the port, e.g. -port=7888; Stop appends -shutdown to a fresh
            // copy of this start info.
            return new ProcessStartInfo(fname)
            {
                Arguments = string.Format("-port={0}", _port),
                WindowStyle = ProcessWindowStyle.Hidden
            };
        }

        #endregion
    }
}
