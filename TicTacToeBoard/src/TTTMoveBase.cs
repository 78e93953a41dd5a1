namespace TicTacToeBoard
{
	/// <summary>
	/// Implementation of a Tic-Tac-Toe Move for the board.  This class will
	/// be used internally in the production of other moves, and possibly
	/// by the client to get winning moves, and perhaps to redo moves.
	/// </summary>
	public abstract class TTTMoveBase
	{
    // The new piece to place.
    private TTTPieceBase   m_piece  = Empty.SingleEmpty; 

    // What square on the board in which to place the new piece.
    private TTTSquareBase  m_square = new TTTSquare();

    // How "worthy" is the move.  Good moves are higher values than poor ones.
    private TTTValueBase   m_value  = new TTTValue();

    /// <summary>
    /// Retrieve the value of the move.
    /// </summary>
    public virtual TTTValueBase Value
    {
      // The search overwrites this with its subtree's result; a new move starts with a default
      // TTTValue.
      get { return m_value; }
      set { m_value = value; }
    }

    /// <summary>
    /// Retrieve the square for the move.
    /// </summary>
    public virtual TTTSquareBase Square
    {
      // A new move's square is -1, which Legal rejects as out of range.
      get { return m_square; }
      set { m_square = value; }
    }

    /// <summary>
    /// Retrieve the piece for the move.
    /// </summary>
    public virtual TTTPieceBase Piece
    {
      // A new move's piece is the empty piece, which Legal also rejects.
      get { return m_piece; }
      set { m_piece = value; }
    }
  }
}
