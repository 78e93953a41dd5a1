namespace TicTacToeBoard
{
  /// <summary>
  /// The main class upon which the user will create moves
  /// against a Tic-Tac-Toe board.  This means that the client
  /// will never interact directly with the <see cref="TTTBoardBase"/>.Square
  /// method, but instead with the typesafe <see cref="TTTSquare"/>.Square
  /// property.
  /// </summary>
  public class TTTSquare:TTTSquareBase
  {
    /// <summary>
    /// Allow the user to create a square.
    /// </summary>
    public TTTSquare()
    {
    }

    /// <summary>
    /// Allow the user to create a square
    /// </summary>
    /// <param name="square">The square number to create</param>
    public TTTSquare(int square):base(square)
    {
    }
  }
}
