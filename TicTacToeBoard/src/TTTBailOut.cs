namespace TicTacToeBoard
{
  /// <summary>
  /// Allow the Tic-Tac-Toe application to provide a way to stop the analysis
  /// of the current state of a board.
  /// </summary>
  public class TTTBailOut
  {
    private bool    b_continue;
    private object  b_continueLock;

    /// <summary>
    /// Control the operation of the Continue property.
    /// </summary>
    public virtual bool Continue 
    {
      get
      { 
        // Reads and writes share one lock, so a search thread polling the flag sees a value set
        // from another thread.
        lock(b_continueLock) 
        {
          return b_continue;
        } 
      }
      set
      { 
        lock(b_continueLock) 
        {
          b_continue = value;
        }
      }
    }

    /// <summary>
    /// Allow the user to create a new instance with the proper default values.
    /// </summary>
    public TTTBailOut()
    {
      // The flag starts true; setting Continue to false makes the search's next check throw and
      // unwind.
      b_continue = true;
      b_continueLock = new object();
    }
  }
}
