/*
 * A menu item whose text is the resource string for its i18nParams in the game's current culture;
 * the text is set at construction and reloaded on each refresh. Items form a tree: Add nests a
 * child and subscribes it to this item's refresh event. OnGameRefresh first passes the refresh
 * down to the children and then resets this item's own text. SetText is virtual, so a subclass can
 * supply text other than the resource string.
 */
using System.Windows.Forms;

using System.Resources;

using GameInterfaces;
using GameHelpers;

namespace GameGraphicsHelpers.Menus
{
    public abstract class MenuItemGameBase : MenuItem, IGameRefreshable
    {
        private i18nParams m_params;
        private IExtendableGame m_ieg;

        private event RefreshEventHandler GameRefresh;

        protected IExtendableGame Game
        {
            get { return m_ieg; }
        }
        public virtual i18nParams Params
        {
            get { return m_params; }
        }

        protected MenuItemGameBase(
            i18nParams ip
            , IExtendableGame ieg
            )
            : base()
        {
            m_params = ip;
            m_ieg = ieg;
            // Reads the culture through the passed game, which the item also keeps so subclasses
            // can reach it through Game.
            Text = ResourceLoader.GetString(ip, ieg.GameCulture.CurrentGameCulture);
        }

        public virtual void Add(MenuItemGameBase migb)
        {
            MenuItems.Add(migb);
            GameRefresh += new RefreshEventHandler(migb.RefreshEventHandler);
        }

        public virtual void OnGameRefresh(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            if (GameRefresh != null)
            {
                GameRefresh(sender, g);
            }
            SetText(sender);
        }

        public virtual void RefreshEventHandler(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            OnGameRefresh(sender, g);
        }

        protected virtual void SetText(IExtendableGame ieg)
        {
            Text = ResourceLoader.GetString(m_params, ieg.GameCulture.CurrentGameCulture);
        }
    } // End class MenuItemGameBase definition.
} // End namespace GameGraphicsHelpers.Menus implementation.
