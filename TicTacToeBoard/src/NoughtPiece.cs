namespace TicTacToeBoard
{
  /// <summary>
  /// Implementation of an O-class piece.
  /// </summary>
  public class NoughtPiece : TTTPieceBase
  {
    /// <summary>
    /// The singleton version of this class.
    /// </summary>
    public static NoughtPiece SingleO { get { return s_o; } }

    /// <summary>
    /// An instance version of the <see cref="SingleO"/> property.
    /// </summary>
    public override TTTPieceBase Singleton { get { return SingleO; } }

    /// <summary>
    /// Yes for objects of this class.
    /// </summary>
    /// <see cref="TTTPieceBase.IsO"/>
    public override bool IsO { get { return  true; } }

    /// <summary>
    /// O pieces are opposite to X pieces.
    /// </summary>
    public override TTTPieceBase Opposite { get { return CrossPiece.SingleX; } }

    // Prevent the C# compiler from emitting a default constructor.
    private NoughtPiece()
    {
    }

    // Create the one and only O instance
    private static NoughtPiece s_o = new NoughtPiece();
  }
}
