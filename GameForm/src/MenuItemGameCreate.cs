/*
 * A menu item tied to one game type. Its text comes from that type's static GameDisplayName
 * property, and NewGame asks GameBuilder for a game by the type's full name.
 */
using System;
using System.Reflection;
using GameInterfaces;
using System.Windows.Forms;

namespace GameForm
{
    public class MenuItemGameCreate
        : MenuItem
    {
        private Type m_gameType;
        public MenuItemGameCreate(Type t)
        {
            m_gameType = t;
            SetText();
        }

        public virtual IGame NewGame
        {
            get
            {
                return GameBuilder.GetGame(m_gameType.FullName);
            }
        }

        protected void SetText()
        {
            try
            {

                // If the property is missing, is not static, or throws, the exception is caught
                // and the item keeps its default text.
                PropertyInfo pi = m_gameType.GetProperty("GameDisplayName");
                MethodInfo mi = pi.GetGetMethod();
                // The null target works only for a static getter.
                object gameName = mi.Invoke(null, new object[0]);
                string s = gameName as string;
                if (s != null)
                    this.Text = s;
            }
            catch (Exception)
            {
            }
        }

    }
}
