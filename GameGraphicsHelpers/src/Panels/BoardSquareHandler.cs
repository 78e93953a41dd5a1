using GameGraphicsHelpers.Events;

namespace GameGraphicsHelpers.Panels
{
    /// <summary>
    /// Defines any method that receives a click event from a GameSquareBoard object.
    /// </summary>
    /// <param name="sender">
    /// GameSquareBoard object that fired the event.
    /// </param>
    /// <param name="gbc">
    /// The row,column where the mouse up event occured.
    /// </param>
    public delegate void BoardSquareHandler(GameSquareBoard sender, GameBoardClick gbc);
}
