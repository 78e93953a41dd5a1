/*
 * Refresh arguments with no extra data, raised when the game culture changes.
 */
using GameInterfaces;

namespace GameGraphicsHelpers.Events
{
    public class GameMenuRefreshArgs : GameRefreshArgsBase
    {
        public GameMenuRefreshArgs() : base() {}
    }
}
