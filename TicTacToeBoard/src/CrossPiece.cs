namespace TicTacToeBoard
{
  /// <summary>
  /// Implementation of an X-class piece.
  /// </summary>
  public class CrossPiece : TTTPieceBase
  {
    /// <summary>
    /// The singleton version of this class.
    /// </summary>
    public static CrossPiece SingleX { get { return s_x; } }

    /// <summary>
    /// An instance version of the <see cref="SingleX"/> property.
    /// </summary>
    public override TTTPieceBase Singleton { get { return SingleX; } }

    /// <summary>
    /// Yes for objects of this class.
    /// </summary>
    /// <see cref="TTTPieceBase.IsX"/>
    public override bool IsX { get { return true; } }

    /// <summary>
    /// X pieces are opposite to O pieces.
    /// </summary>
    public override TTTPieceBase Opposite { get { return NoughtPiece.SingleO; } }

    // Prevent the C# compiler from emitting a default constructor.
    private CrossPiece()
    {
    }

    // Create the one and only X instance
    private static CrossPiece s_x = new CrossPiece();
  }
}
