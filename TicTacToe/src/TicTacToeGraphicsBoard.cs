/*
 * Joins a logical tic-tac-toe board to a 3 by 3 square-board display that shows X and O images.
 * Each query and change locks the logical board. Board clicks and painting run on the UI thread,
 * while the game's SetMove can run on the search thread. Adding a move updates the logical board
 * and places an image square. Painting draws a line through a completed win.
 */
namespace TicTacToe
{
  #region Using

  using System.Drawing;
  using System.Windows.Forms;
  using GameHelpers;
  using GameGraphicsHelpers.Panels;
  using TicTacToeBoard;

  #endregion

  // A tictactoe graphics board
  public class TicTacToeGraphicsBoard : GameSquareBoard
  {
    #region Member Variables

    private TTTBoardBase m_board;

    #endregion

    #region Properties

    // Returns the board
    public virtual TTTBoardBase Board
    {
      get
      {
        // Only the read of the field is inside the lock; callers get the board object itself,
        // which StartThinking then clones.
        lock(m_board)
        {
          return m_board;
        }
      }
    }

    // Finds the best move
    public virtual TTTMoveBase FindBestMove(TTTBailOut tbo)
    {
      lock(m_board)
      {
        return m_board.FindBestMove(tbo);
      }
    }

    // Returns whether the board is empty
    public virtual bool IsEmpty
    {
      get
      {
        lock(m_board)
        {
          return m_board.IsEmpty;
        }
      }
    }

    // Returns the current player
    public virtual TTTPieceBase CurrentPlayer
    {
      get
      {
        lock(m_board)
        {
          return m_board.CurrentPlayer;
        }
      }
    }

    // Returns true if the game is over
    public virtual bool GameOver
    {
      get
      {
        lock(m_board)
        {
          return m_board.GameOver;
        }
      }
    }

    // Returns the winner
    public virtual TTTPieceBase Winner
    {
      get
      {
        lock(m_board)
        {
          return m_board.Winner;
        }
      }
    }

    // Returns the list of moves that won the game
    public virtual MoveList WinningMoves
    {
      get
      {
        lock(m_board)
        {
          return m_board.WinningMoves;
        }
      }
    }

    #endregion

    #region Constructors

    // Constructs a graphic tictactoe board
    public TicTacToeGraphicsBoard()
    {
      // The same object stays in this field for the board's whole life, because Clear empties it
      // in place, so every lock here targets one object.
      m_board = new TTTBoard();
      ImagePath = System.IO.Path.Combine(Paths.CurrentDirectory(), "Images", "TicTacToe", "TicTacToe.gif");
      Rows = 3;
      Columns = 3;
    }

    #endregion

    #region Operations

    // Returns the square index at row and column
    public virtual int Square(int row, int column)
    {
      lock(m_board)
      {
        return m_board.Square(row, column);
      }
    }

    // Adds a move
    protected virtual void Add(TTTMoveBase move)
    {
      GameSquarePiece square = new GameSquarePiece();
      lock(m_board)
      {
        // Row and column are read in the same lock as the move, so they match the position just
        // changed.
        m_board += move;
        square.Row = m_board.Row(move.Square.Square);
        square.Column = m_board.Column(move.Square.Square);
      }
      // A piece that is neither X nor O gets no image path.
      if (move.Piece.IsX)
      {
        square.ImagePath = System.IO.Path.Combine(Paths.CurrentDirectory(), "Images", "TicTacToe", "x.gif");
      }
      else if (move.Piece.IsO)
      {
        square.ImagePath = System.IO.Path.Combine(Paths.CurrentDirectory(), "Images", "TicTacToe", "o.gif");
      }
      base.Add(square);
    }

    // Adds a move
    public static TicTacToeGraphicsBoard operator +(TicTacToeGraphicsBoard board, 
      TTTMoveBase move)
    {
      // Changes the board in place and returns the same instance, so `m_board += move` keeps the
      // same object.
      board.Add(move); 
      return board;
    }  
  
    // Returns whether a move is illegal
    public virtual bool Illegal(TTTMoveBase move)
    {
      lock(m_board)
      {
        return m_board.Illegal(move);
      }
    }

    // Returns whether a move is legal
    public virtual bool Legal(TTTMoveBase move)
    {
      lock(m_board)
      {
        return m_board.Legal(move);
      }
    }

    // Clears the board
    public TicTacToeGraphicsBoard Clear()
    {
      lock(m_board)
      {
        // The logical position is emptied first, then the base clears the drawn pieces.
        m_board.Clear();
      }
      base.Clear();
      return this;
    }

    // Paints the graphicsboard
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      lock(m_board)
      {
        MoveList winningMoves = m_board.WinningMoves;
        // A line is drawn only when the winning list holds exactly Columns (3) moves; its first
        // and third entries are taken as the line's ends.
        if (winningMoves.Count == Columns)
        {
          Rectangle board = BoardRectangle;
          TTTMoveBase start = winningMoves[0];
          TTTMoveBase last = winningMoves[2];
          int startrow = m_board.Row(start.Square.Square);
          int startcol = m_board.Column(start.Square.Square);
          int lastrow = m_board.Row(last.Square.Square);
          int lastcol = m_board.Column(last.Square.Square);
          // Half a cell's width, used on both axes to reach a cell's centre; for a board 300 wide,
          // offset is 50, so column 0 gives x = X+50 and column 2 gives x = X+250.
          int offset = (int) (board.Width / (2f * Columns));          
          int x1 = (int)((float)startcol / Columns * board.Width) + 
            board.X + offset;
          int y1 = (int)((float)startrow / Rows * board.Height) + 
            board.Y + offset;
          int x2 = (int)((float)lastcol / Columns * board.Width) + board.X + offset;
          int y2 = (int)((float)lastrow / Rows * board.Height) + board.Y + offset;
          e.Graphics.DrawLine(Pens.Black, x1, y1, x2, y2);
        }
      }
    }

    #endregion
  }
}
