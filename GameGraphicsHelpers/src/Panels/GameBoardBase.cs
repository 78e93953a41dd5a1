/*
 * Common panel base for game boards, adding nothing beyond the constructor.
 */
using System.Windows.Forms;

namespace GameGraphicsHelpers.Panels
{
    public abstract class GameBoardBase : Panel
    {
        protected GameBoardBase() : base() { }
    }
}
