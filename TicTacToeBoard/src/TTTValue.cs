namespace TicTacToeBoard
{
  /// <summary>
  /// A way to track a move's worthiness.  In the simple version
  /// implemented with the Tic-Tac-Toe program, only the winning
  /// property will ever be true.
  /// </summary>
  public class TTTValue:TTTValueBase
  {
    /// <summary>
    /// Allow the user to create a brand new, original TTTValue.
    /// </summary>
    public TTTValue()
    {
    }

    /// <summary>
    /// Allow the user to create a TTTValue with terms of Enumerator, a 
    /// value that indicates whether there's a forced winning path of moves,
    /// and how soon the win is being indicated.
    /// </summary>
    /// <param name="v">An enumerator indicating the worth of the move</param>
    /// <param name="winning">Whether there's a forced winning path</param>
    /// <param name="depth">How soon the result is reached</param>
    public TTTValue(TTTValueBase.Value v, bool winning, int depth) 
      : base(v, winning, depth) 
    {
    }
  }
}
