/*
 * Empty abstract base for game pieces, with only a protected constructor.
 */
namespace GameGraphicsHelpers.Panels
{
    public abstract class GamePieceBase
    {
        protected GamePieceBase() : base() { }
    }
}
