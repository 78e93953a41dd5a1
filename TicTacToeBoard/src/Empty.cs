namespace TicTacToeBoard
{
  /// <summary>
  /// Implementation of an empty piece.
  /// </summary>
  public class Empty : TTTPieceBase
  {
    /// <summary>
    /// The singleton version of this class.
    /// </summary>
    public static Empty SingleEmpty { get { return s_empty; } }

    /// <summary>
    /// An instance version of the <see cref="SingleEmpty"/> property.
    /// </summary>
    public override TTTPieceBase Singleton { get { return SingleEmpty; } }

    /// <summary>
    /// Yes for objects of this class.
    /// </summary>
    /// <see cref="TTTPieceBase.IsEmpty"/>
    public override bool IsEmpty { get { return true; } }

    /// <summary>
    /// Empty pieces are opposite to themselves.
    /// </summary>
    public override TTTPieceBase Opposite { get { return SingleEmpty; } }

    // Prevent the C# compiler from emitting a default constructor.
    private Empty()
    {
    }

    // Create the one and only Empty instance
    private static Empty s_empty = new Empty();
  }
}
