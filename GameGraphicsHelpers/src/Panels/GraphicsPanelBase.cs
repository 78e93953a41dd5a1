/*
 * A panel that acts as the game's graphics, message and culture provider at once, returning itself
 * from each of those accessors. It holds the current culture, and setting it raises the refresh
 * event with menu refresh arguments. Objects registered through AddRefresh receive that event, and
 * a refresh arriving through RefreshEventHandler is forwarded to them as well. It also keeps one
 * linked game: Add stores it, and SendMessage, CallAdd and CallRemove forward to it only while one
 * is set. Subclasses supply message handling and the main menu.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GameGraphicsHelpers.Events;
using GameInterfaces;

namespace GameGraphicsHelpers.Panels
{
    public abstract class GraphicsPanelBase : Panel, IExtendableGraphics, IGameGraphics, IGameMessage, IGameCulture
    {
        private IExtendableGame m_ieg;
        private Mutex m_iegMutex;
        private CultureInfo m_culture;
        private Mutex m_cultureLock;
        private event RefreshEventHandler GameRefresh;

        protected GraphicsPanelBase() 
        {
            m_ieg = null;
            m_iegMutex = new Mutex();
            // Starts with the invariant culture; no refresh is raised for this initial value.
            m_culture = CultureInfo.InvariantCulture;
            m_cultureLock = new Mutex();
        }

        public virtual IGameMessage GameMessage
        {
            get { return this; }
        }

        /// <summary>
        /// Subclasses decide how messages sent to this panel are shown.
        /// </summary>
        public abstract void Message(GameMessageBase gmb);

        public virtual IGameCulture GameCulture
        {
            get { return this; }
        }

        public virtual CultureInfo CurrentGameCulture
        {
            get
            {
                lock (m_cultureLock)
                {
                    return m_culture;
                }
            }
            set
            {
                lock (m_cultureLock)
                {
                    m_culture = value;
                    // Subscribers run while the culture lock is held; a subscriber that reads
                    // CurrentGameCulture does so on the same thread, and lock lets a thread take
                    // it again.
                    this.OnGameRefresh(this, new GameMenuRefreshArgs());
                }
            }
        }

        protected virtual void OnGameRefresh(IExtendableGame sender, GameRefreshArgsBase grab)
        {
            if (GameRefresh != null)
            {
                GameRefresh(sender, grab);
            }
        }

        protected void AddRefresh(IGameRefreshable igr)
        {
            GameRefresh += new RefreshEventHandler(igr.RefreshEventHandler);
        }

        public void RefreshEventHandler(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            OnGameRefresh(sender, g);
        }

        protected virtual void SendMessage(GameMessageBase gmb)
        {
            lock (m_iegMutex)
            {
                if (m_ieg != null)
                    m_ieg.GameMessage.Message(gmb);
            }
        }

        public virtual void Add(IExtendableGame ieg)
        {
            lock (m_iegMutex)
            {
                m_ieg = ieg;
            }
        }

        /// <summary>
        /// Passes the given game on to the linked game's own Add, or does nothing when no game is
        /// linked; the lock stays held during that call.
        /// </summary>
        protected virtual void CallAdd(IExtendableGame ieg)
        {
            lock (m_iegMutex)
            {
                if (m_ieg != null) m_ieg.Add(ieg);
            }
        }

        /// <summary>
        /// The argument is ignored: any call clears the linked game.
        /// </summary>
        public virtual void Remove(IExtendableGame ieg)
        {
            lock (m_iegMutex)
            {
                m_ieg = null;
            }
        }

        protected virtual void CallRemove(IExtendableGame ieg)
        {
            lock (m_iegMutex)
            {
                if (m_ieg != null) m_ieg.Remove(ieg);
            }
        }

        public virtual IGameGraphics GameGraphics
        {
            get { return this; }
        }

        public virtual Control GameControl
        {
            get { return this; }
        }
        public abstract MainMenu GameMenu { get; }
    } // End class GraphicsPanelBase definition.
} // End namespace GameGraphicsHelpers.Panels implementation.
