namespace TicTacToeBoard
{
	/// <summary>
	/// Implement a Tic-Tac-Toe square abstractly.  In this way morphing
	/// a TTT board is easy by the sizes.
	/// </summary>
	public abstract class TTTSquareBase
	{
    // Where the piece must be placed.
    private int   m_square;

    /// <summary>
    /// A convenience method to get the square.
    /// </summary>
    /// <seealso cref="TTTSquare.Square"/>
    public virtual int Square
    {
      get { return m_square; }
    }

    /// <summary>
    /// A constructor for brand new, uninitialized squares.
    /// </summary>
    protected TTTSquareBase()
    {
      // A value of -1 marks a square that was never set; the board's range check treats it as
      // illegal.
      m_square = -1;
    }
    
    /// <summary>
    /// Allow the user to create a square with it.
    /// </summary>
    protected TTTSquareBase(int square)
    {
      // No range check is done here; the board validates the number in Legal.
      m_square = square;
    }
	}
}
