using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Welnetix.OmniSearch.Windows
{
    /// <summary>
    /// The modal "working" window: ExecuteSync runs an action on a worker thread while the window
    /// shows the message, and returns when the action has ended. An exception of the action is
    /// kept in Exception, not thrown. Cancel is offered when someone listens to CancelRequested.
    /// </summary>
    public class OmniSearchStatus : Form
    {
        private readonly Label _message;
        private readonly Button _cancel;
        private Action _action;
        private bool _done;

        public event EventHandler CancelRequested;

        public Exception Exception { get; private set; }

        public OmniSearchStatus()
        {
            Text = "Welnetix";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            _message = new Label { Location = new Point(12, 12), Size = new Size(336, 36), Text = "Please wait ..." };
            var progress = new ProgressBar { Location = new Point(12, 52), Size = new Size(336, 16), Style = ProgressBarStyle.Marquee };
            _cancel = new Button { Location = new Point(273, 76), Size = new Size(75, 23), Text = "Cancel", Visible = false };
            _cancel.Click += (s, e) =>
            {
                _cancel.Enabled = false;
                CancelRequested?.Invoke(this, EventArgs.Empty);
            };
            Controls.AddRange(new Control[] { _message, progress, _cancel });
        }

        /// <summary>
        /// May be called from the running action's thread.
        /// </summary>
        public void SetMessage(string format, params object[] args)
        {
            string text = args.Length == 0 ? format : string.Format(format, args);
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _message.Text = text));
            }
            else
            {
                _message.Text = text;
            }
        }

        public void ExecuteSync(Action a)
        {
            _action = a;
            _done = false;
            Exception = null;
            _cancel.Visible = CancelRequested != null;
            _cancel.Enabled = true;
            ShowDialog();
        }

        /// <summary>
        /// The worker starts once the window is up, so its end can always close the window.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var worker = new Thread(() =>
            {
                try
                {
                    _action();
                }
                catch (Exception ex)
                {
                    Exception = ex;
                }
                BeginInvoke((MethodInvoker)(() =>
                {
                    _done = true;
                    Close();
                }));
            }) { IsBackground = true };
            worker.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The window stays until the action has ended.
            e.Cancel = !_done;
            base.OnFormClosing(e);
        }
    }
}
