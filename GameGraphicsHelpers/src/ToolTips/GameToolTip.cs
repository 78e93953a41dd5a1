using System.Windows.Forms;
using GameHelpers;

namespace GameGraphicsHelpers.ToolTips
{
    /// <summary>
    /// Concrete tooltip whose caption is retranslated from resources on refresh.
    /// </summary>
    public class GameToolTip : GameToolTipBase
    {
        public GameToolTip(
            i18nParams ip
            )
            : base(ip) { }
    } // End class GameToolTip definition.
} // End namespace GameGraphicsHelpers.ToolTips implementation.
