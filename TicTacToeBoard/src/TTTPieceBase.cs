using System.Collections;

namespace TicTacToeBoard
{
  /// <summary>
  /// Tic-Tac-Toe board pieces are easily represented with two bits.
  /// One bit is for emptiness and the other for the actual piece.
  /// The lack of an actual piece signifies an O.
  /// </summary>
  public abstract class TTTPieceBase
  {
    /// <summary>
    /// Return the singleton version of the derived classes.
    /// </summary>
    public abstract TTTPieceBase Singleton { get; }

    /// <summary>
    /// Return the opposite piece of the derived class.
    /// </summary>
    public abstract TTTPieceBase Opposite { get; }

    /// <summary>
    /// A convenience method for any comparisons.
    /// </summary>
    public virtual bool IsX { get { return false; } }

    /// <summary>
    /// A convenience method for any comparisons.
    /// </summary>
    public virtual bool IsO { get { return false; } }

    /// <summary>
    /// A convenience method for any comparisons.
    /// </summary>
    public virtual bool IsEmpty { get { return false; } }

    /// <summary>
    /// Determine if the Tic-Tac-Toe board is empty.
    /// </summary>
    /// <param name="ba">The board to be tested</param>
    /// <returns>true == empty, false otherwise</returns>
    public static bool Empty(BitArray ba)
    {
      // A placed piece always sets its occupied bit, so any set bit means some square holds a
      // piece.
      foreach(bool y in ba)
        if(y)
          return false;

      return true;
    }

    /// <summary>
    /// Determine if the Tic-Tac-Toe board is full.
    /// </summary>
    /// <param name="ba">The board to be tested</param>
    /// <returns>true == full, false otherwise</returns>
    public static bool Full(BitArray ba)
    {
      // Only every other index is meaningful,
      // So check the bit that marks an occupied square.
      for(int i = 1; i < ba.Length; i+=2)
        if(!ba[i])
          return false;

      return true;
    }

    /// <summary>
    /// Determine if the two squares have the same piece.
    /// </summary>
    /// <param name="ba">The board</param>
    /// <param name="squareOne">The first square.</param>
    /// <param name="squareTwo">The second square.</param>
    /// <returns>true == same piece, false otherwise.</returns>
    public static bool Equal(BitArray ba, int squareOne, int squareTwo)
    {
      // Square n uses bit 2n for X and bit 2n+1 for occupied; square 4 uses bits 8 and 9. Both
      // must match, so two empty squares also compare equal.
      return (ba[squareOne*2] == ba[squareTwo*2] &&
              ba[(squareOne*2)+1] == ba[(squareTwo*2)+1]);
    }

    /// <summary>
    /// A convenience method to determine if the square has a piece.
    /// </summary>
    /// <param name="ba">The board to test</param>
    /// <param name="index">The square to test</param>
    /// <returns>true == the square has a piece, false otherwise</returns>
    public static bool NotEmpty(BitArray ba, int index) 
    { return ba[(index*2)+1]; }

    /// <summary>
    /// A convenience method to determine if the square is empty.
    /// </summary>
    /// <param name="ba">The board to test</param>
    /// <param name="index">The square to test</param>
    /// <returns>true == the square has no piece, false otherwise</returns>
    public static bool Empty(BitArray ba, int index) 
    { return !NotEmpty(ba, index); }

    /// <summary>
    /// Get the piece at the index.
    /// </summary>
    /// <seealso cref="Empty"/>
    /// <param name="ba">The board to query</param>
    /// <param name="index">The square to query</param>
    /// <returns>The piece at the square in the board, if any.
    /// Otherwise, the empty singleton.</returns>
    public static TTTPieceBase Piece(BitArray ba, int index)
    {
      int realIndex = 2 * index;

      // The occupied bit is checked first, so the X bit of an empty square is never consulted.
      if(!ba[realIndex+1])
        // Empty partition
        return TicTacToeBoard.Empty.SingleEmpty;

      // With the occupied bit set, a set X bit means X and a clear one means O.
      return (ba[realIndex] ? (TTTPieceBase)CrossPiece.SingleX : NoughtPiece.SingleO);
    }

    /// <summary>
    /// Place the piece within the square.
    /// </summary>
    /// <param name="ba">The board to manipulate</param>
    /// <param name="piece">The piece to place at the square</param>
    /// <param name="index">The square to manipulate</param>
    public static void SetPiece(BitArray ba, TTTPieceBase piece, int index)
    {
      int realIndex = 2 * index;

      // Set the bits
      ba[realIndex]    = piece.IsX;
      // Writing the empty piece clears both bits, because IsX is false for it. That leaves the
      // square as a freshly cleared board has it.
      ba[realIndex+1]  = !piece.IsEmpty;
    }
  }
}
