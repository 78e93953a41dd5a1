namespace TicTacToeBoard
{
  /// <summary>
  /// Allow the Tic-Tac-Toe application to provide a way to stop the analysis
  /// of the current state of a board.
  /// </summary>
  public class TTTBailOut
  {
    private bool    m_continue;
    private object  m_continueLock;

    /// <summary>
    /// Control the operation of the Continue property.
    /// </summary>
    public virtual bool Continue 
    {
      get
      { 
        // Reads and writes share one lock, so a search thread polling the flag sees a value set
        // from another thread.
        lock(m_continueLock) 
        {
          return m_continue;
        } 
      }
      set
      { 
        lock(m_continueLock) 
        {
          m_continue = value;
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
      m_continue = true;
      m_continueLock = new object();
    }
  }
}
