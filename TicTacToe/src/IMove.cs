namespace TicTacToe
{
  using TicTacToeBoard;

  // Simple interface to set the move of the board
  public interface IMove
  {
    /// <summary>
    /// Called from the search thread with the move it found; never called with null.
    /// </summary>
    void SetMove(TTTMoveBase move);
  }
}
