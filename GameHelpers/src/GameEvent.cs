namespace GameHelpers {
    using System.Resources;
    using System.Threading;

    /// <summary>
    /// Like a manual reset event, but using .NET event structures
    /// I would have used an enum '|' on an EventWaitHandle, but that
    /// isnt implemented on the windows mobile platform.
    /// </summary>
    public class GameEvent {

        /// <summary>
        /// Default constructor, initializes to false
        /// </summary>
        public GameEvent() {
            // m_state mirrors the event so that State and the bool conversion can be read without
            // a kernel wait.
            m_state = false;
            m_stateLock = new object();
            m_event = new ManualResetEvent(false);
        }

        /// <summary>
        /// Creates a GameEvent, initialized to initialState
        /// </summary>
        /// <param name="initialState">Initial state of event</param>
        public GameEvent(bool initialState) {
            m_state = initialState;
            m_stateLock = new object();
            m_event = new ManualResetEvent(initialState);
        }

        /// <summary>
        /// Set the event to true - all waiters will be released
        /// </summary>
        public virtual bool Set() {
            // The flag and the handle change under one lock, so a concurrent Reset cannot leave
            // them in opposite states.
            lock (m_stateLock) {
                // Set the state, in case a thread just polls us
                m_state = true;
                return m_event.Set();
            }
        }

        /// <summary>
        /// Reset the event to false - waiters will block for a while
        /// Use this to get waiters to hault and wait on restart
        /// </summary>
        public virtual bool Reset() {
            lock (m_stateLock) {
                // Set the state, in case a thread just polls us
                m_state = false;
                return m_event.Reset();
            }
        }

        /// <summary>
        /// Block until the event has been set, or return immediately
        /// if its already set.
        /// </summary>
        /// <returns>True once the event is set</returns>
        public virtual bool WaitOne() {

            // Avoid the overhead of waiting if we can
            if (this.State)
                return true;

            // Blocks with no timeout until Set is called.
            return m_event.WaitOne();
        }

        /// <summary>
        /// Get the current state of the event
        /// </summary>
        protected virtual bool State
        {
            get { lock (m_stateLock) { return m_state; } }
        }

        /// <summary>
        /// Implicit type convertor.  Allows:
        ///     void DoSomething(GameEvent ge) { bool b = ge; ... }
        /// </summary>
        public static implicit operator bool(GameEvent ge) {
            // A null GameEvent throws here rather than converting to false.
            return ge.State;
        }

        // Members
        private bool m_state;
        private object m_stateLock;
        private ManualResetEvent m_event;
    }

}
