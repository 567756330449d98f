/*
 * Wraps a System.Timers.Timer that raises the Timer event on each tick, passing a running total
 * formatted by WelnetixStaticClass.FormatTime. The total is not read from a clock; it grows by the
 * set interval on every tick, so it equals ticks times interval. Start, and any set of Interval,
 * resets the total to zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
  [ToolboxItem(false)]
  internal class WelnetixTimer : IDisposable
  {
    System.Timers.Timer _elapsedTimer;
    TimeSpan            _totalElapsed;
    TimerEventArgs      _arg;
    TimeSpan            _interval;
    bool                _disposed;

    public double TotalSeconds
    {
      get { return _totalElapsed.TotalSeconds; }
    }

    public int Interval
    {
      set
      {
        // The value is in seconds: 5 gives a 5000 ms timer and a 5 s step, and the timer restarts
        // from zero.
        _elapsedTimer.Interval = value * 1000;
        _interval = TimeSpan.FromSeconds(value);
        Start();
      }
    }

    public event EventHandler<TimerEventArgs> Timer;

    public WelnetixTimer(Form form)
    {
      _elapsedTimer = new System.Timers.Timer {Interval = 1000};
      _elapsedTimer.Elapsed += elapsedTimer_Elapsed;
      _totalElapsed = TimeSpan.FromMilliseconds(0);
      _interval = TimeSpan.FromMilliseconds(1000);

      _arg = new TimerEventArgs();
    }

    public void Start()
    {
      _totalElapsed = TimeSpan.FromMilliseconds(0);
      _elapsedTimer.Enabled = true;
    }

    public void Stop()
    {
      _elapsedTimer.Enabled = false;
    }

    private void elapsedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      if (Timer != null)
      {
        // The total only grows while a handler is attached, and the same event argument object is
        // reused on every tick.
        _arg.Time = WelnetixStaticClass.FormatTime(_totalElapsed = _totalElapsed.Add(_interval));
        Timer(this, _arg);
      }
    }

    public void Dispose()
    {
      // The flag makes a second Dispose call do nothing.
      if (!_disposed)
      {
        _elapsedTimer.Dispose();
        _disposed = true;
      }
    }

    internal class TimerEventArgs : EventArgs
    {
      string _time;
      public string Time { get { return _time; } set { _time = value; } }
    }
  }
}
