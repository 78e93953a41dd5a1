/*
 * Builds a top-level menu whose items follow the game culture. Add with a list of cultures puts
 * one culture item per culture under the given submenu and tracks them here, so that a click
 * disables the chosen culture and re-enables the rest. Add with a single item puts it on the menu
 * bar and subscribes it to this menu's refresh event. A refresh received through
 * RefreshEventHandler is then passed to every subscribed item, and each item passes it on to its
 * own children.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using GameHelpers;
using GameInterfaces;

namespace GameGraphicsHelpers.Menus
{
    /// <summary>
    /// Base class for any main menu class.
    /// </summary>
    public abstract class MainMenuGameBase : MainMenu, IGameRefreshable
    {
        /// <summary>
        /// This array list is used to keep track of the culture menu items.
        /// </summary>
        private ArrayList m_cultureList;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected MainMenuGameBase() : base()
        {
            m_cultureList = new ArrayList();
        }

        public virtual void Add(
            CultureInfo[] cil
            , MenuItemGameBase root
            , IExtendableGame ieg
            )
        {
            foreach (CultureInfo ci in cil)
            {
                MenuItemGameCulture x = new MenuItemGameCulture(ci, ieg);
                root.Add(x);
                lock (m_cultureList)
                {
                    m_cultureList.Add(x);
                }
                // The culture named "en" starts disabled, which marks it as the chosen one before
                // any click.
                if (ci.Name == "en") x.Enabled = false;
                x.Click += new EventHandler(CultureClick);
            }
        }

        private void CultureClick(object sender, EventArgs e)
        {
            MenuItemGameCulture sent = sender as MenuItemGameCulture;
            if (sent == null) return;
            sent.Enabled = false;

            // Re-enables every tracked culture item whose culture name differs from the clicked
            // one; items with that same name stay disabled.
            lock (m_cultureList)
            {
                foreach (MenuItemGameCulture x in m_cultureList)
                    if (x.Culture.Name != sent.Culture.Name) x.Enabled = true;
            }
        }

        public void Add(MenuItemGameBase migb)
        {
            MenuItems.Add(migb);
            GameRefresh += new RefreshEventHandler(migb.RefreshEventHandler);
        }

        private event RefreshEventHandler GameRefresh;

        public virtual void OnGameRefresh(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            if (GameRefresh != null)
            {
                GameRefresh(sender, g);
            }
        }

        public virtual void RefreshEventHandler(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            OnGameRefresh(sender, g);
        }
    } // End class MainMenuGameBase definition.
} // End namespace GameGraphicsHelpers.Menus implementation.
