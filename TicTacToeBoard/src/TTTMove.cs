namespace TicTacToeBoard
{
  /// <summary>
  /// Provide a way to represent a move that can
  /// determine a new board and a move.  This is the primary
  /// class with which the client ought to deal.  Because
  /// the board is public, even the MoveList approach can be
  /// circumvented.
  /// </summary>
  public class TTTMove : TTTMoveBase
  {
  }
}
