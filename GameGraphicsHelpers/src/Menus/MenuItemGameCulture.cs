/*
 * A menu item standing for one culture. Its text is the culture's name rather than a resource
 * string, and clicking it sets that culture as the game's current culture.
 */
using System;
using System.Globalization;

using GameHelpers;
using GameInterfaces;

namespace GameGraphicsHelpers.Menus
{
    public class MenuItemGameCulture : MenuItemGame
    {
        private CultureInfo m_ci;

        public virtual CultureInfo Culture
        {
            get { return m_ci; }
        }

        public MenuItemGameCulture(
            CultureInfo ci
            , IExtendableGame ieg
            )
            : base(new i18nParams("",""), ieg)
        {
            m_ci = ci;
            this.Click += new EventHandler(CultureClick);
            // Replaces the text the base constructor loaded with the culture name.
            SetText(ieg);
        }

        protected override void SetText(IExtendableGame ieg)
        {
            Text = m_ci.Name;
        }

        private void CultureClick(object sender, EventArgs e)
        {
            Game.GameCulture.CurrentGameCulture = m_ci;
        }
    }
} // End namespace implementation.
