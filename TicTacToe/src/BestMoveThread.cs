namespace TicTacToe
{
  #region Using

  using System;
  using System.Threading;
  using GameHelpers;
  using TicTacToeBoard;

  #endregion

  // Thread to find the best move for this board
  internal class BestMoveThread
  {
    #region Member Variables

    private TTTBoardBase m_board;
    private IMove m_im;
    private GameEvent m_notThinking;
    private TTTBailOut m_bailOut;

    #endregion

    #region Properties

    public virtual bool Thinking
    {
      get
      {
        return !m_notThinking;
      }
    }

    #endregion

    #region Constructors

    public BestMoveThread(TTTBoardBase board, IMove im)
    {
      // The worker searches its own copy, so the board it reads never changes under it while the
      // player's board is updated.
      m_board = (TTTBoardBase) board.Clone();
      m_im = im;
      m_notThinking = new GameEvent(true);
      m_bailOut = new TTTBailOut();
    }

    #endregion

    #region Operations

    // Stop thinking
    public virtual void StopThinking()
    {
      m_bailOut.Continue = false;
      // Blocks until the worker has set the event; returns at once when no search is running.
      m_notThinking.WaitOne();
    }

    // Start thinking
    public virtual void StartThinking(TTTBoardBase board)
    {
      m_bailOut.Continue = true;
      // Replaces the copy under the old copy's lock, so a search still holding that lock finishes
      // before the swap's effect matters.
      lock(m_board) m_board = (TTTBoardBase) board.Clone();
      // Cleared before the thread starts, so Thinking reads true and StopThinking waits from this
      // call on, even when the search throws.
      m_notThinking.Reset();
      Thread thread = new Thread(new ThreadStart(ReturnBestMove));
      thread.Start();
    }

    // Helper for the best move thread
    protected void ReturnBestMoveHelper()
    {
      TTTMoveBase move = null;
      lock(m_board)
      {
        move = m_board.FindBestMove(m_bailOut);
      }
      if (move != null)
      {
        m_im.SetMove(move);
      }
    }

    // Thread to find the best move
    protected void ReturnBestMove()
    {
      try
      {
        ReturnBestMoveHelper();
      }
      catch (Exception)
      {
      }
      // Always reached because every exception is swallowed above, so StopThinking never waits
      // forever.
      m_notThinking.Set();
    }

    #endregion
  }
}
