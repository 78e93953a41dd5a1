/*
 * Drives a class named System.Windows.Forms.ToolTip through ClassProxy, calling its SetToolTip by
 * name with Invoke, so that the caption follows the game culture. SetToolTip records the control
 * and sets its caption directly. Each later refresh looks up the resource string for the stored
 * params in the sender's current culture and applies it to that same control.
 */
using System.Text;
using GameHelpers;
using GameInterfaces;
using System.Windows.Forms;

namespace GameGraphicsHelpers.ToolTips
{
    public abstract class GameToolTipBase : ClassProxy, IGameRefreshable
    {
        private static string s_className = "System.Windows.Forms.ToolTip";
        private Control m_control;
        private i18nParams m_params;

        protected GameToolTipBase(
            i18nParams ip
            )
            : base(ClassProxy.SystemWindowsForms, s_className)
        {
            // A refresh relies on SetToolTip having run first, since it reuses this control.
            m_control = null;
            m_params = ip;
        }

        public virtual void OnGameRefresh(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            string caption = ResourceLoader.GetString(m_params, sender.GameCulture.CurrentGameCulture);
            Invoke("SetToolTip", m_control, caption);
        }

        public virtual void RefreshEventHandler(
            IExtendableGame sender
            , GameRefreshArgsBase g
            )
        {
            OnGameRefresh(sender, g);
        }

        public virtual void SetToolTip(Control control, string caption)
        {
            m_control = control;
            Invoke("SetToolTip", control, caption);
        }
    } // End class GameToolTipBase definition.
} // End namespace GameGraphicsHelpers.ToolTips implementation.
