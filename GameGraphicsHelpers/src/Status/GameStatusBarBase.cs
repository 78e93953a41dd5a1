using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace GameGraphicsHelpers.Status
{
  public abstract class GameStatusBarBase : StatusBar
  {
      private Queue m_stringQueue;
      /// <summary>
      /// Pause in milliseconds between queued messages so each change is visible; the status text
      /// clears 2000 ms after the last one.
      /// </summary>
      private static int s_sleepTime = 100;
      private static int s_clearTimeOut = 2000;
      private System.Threading.Timer m_clearTimer;

      protected GameStatusBarBase() : base() 
      {
          m_stringQueue = new Queue();
          // Created stopped; StatusWriter arms it.
          m_clearTimer = new System.Threading.Timer(new TimerCallback(ClearWriter), null, Timeout.Infinite, Timeout.Infinite);
      }

    /// <summary>
    /// Runs on the UI thread through BeginInvoke, showing queued messages in order, and sleeps
    /// there between them.
    /// </summary>
    private void StatusWriter(object sender, EventArgs e)
    {
        lock (m_clearTimer)
        {
            // Stops any pending clear so it cannot wipe text while the queue is being shown.
            m_clearTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }
        lock(m_stringQueue)
    		while(m_stringQueue.Count > 0)
		{
			// Each change is painted at once, since this thread does not repaint while it sleeps.
			Text = "";
			Refresh();
			Thread.Sleep(s_sleepTime);
			Text = (string)m_stringQueue.Dequeue();
			Refresh();
		}

        lock (m_clearTimer)
        {
            m_clearTimer.Change(s_clearTimeOut, Timeout.Infinite);
        }
    } // End StatusWriter.

    /// <summary>
    /// The clear timer is disposed with the bar, so no pending clear reaches a disposed control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            lock (m_clearTimer)
            {
                m_clearTimer.Dispose();
            }
        base.Dispose(disposing);
    }

    private void ClearWriterHelper(object sender, EventArgs e)
    {
        this.Text = "";
    }

    private void ClearWriter(object state)
    {
        // The timer fires on a pool thread, so the text is changed through the UI thread.
        this.Invoke(new EventHandler(ClearWriterHelper));
    }

    /// <summary>
    /// BeginInvoke needs a created window handle; the queue is shown later on the UI thread, so a
    /// caller on another thread never waits for it.
    /// </summary>
    public virtual void Add(string s)
    {
        lock (m_stringQueue)
        {
            m_stringQueue.Enqueue(s);
        }
        this.BeginInvoke(new EventHandler(StatusWriter));
    }
  }
}
