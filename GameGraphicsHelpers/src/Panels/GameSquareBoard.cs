using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using GameInterfaces;

using GameGraphicsHelpers.Events;


namespace GameGraphicsHelpers.Panels
{
  /// <summary>
  /// A board of rows by columns squares that draws its image and pieces and reports clicked squares.
  /// </summary>
  public class GameSquareBoard : GameBoardBase
  {
    private int m_rows;
    private int m_columns;
    private int m_border;
    private Image m_mainBoardImage;
    private ArrayList m_pieces;
    public event BoardSquareHandler BoardClick;

    /// <summary>
    /// Called whenever a game square is clicked.
    /// </summary>
    /// <param name="gbc">
    /// Essentially, the arguments for the event.
    /// In this case, to what square on the board was clicked.
    /// </param>
    protected virtual void OnBoardClick(GameSquareBoard sender, GameBoardClick gbc)
    {
      // With no subscribers a click is dropped silently.
      if (this.BoardClick != null)
        BoardClick(sender, gbc);
    }

    /// <summary>
    /// Adds a piece to the game.
    /// </summary>
    /// <param name="gsp">
    /// The game piece to add.
    /// </param>
    public virtual void Add(
      GameSquarePiece gsp
      )
    {
      lock (m_pieces)
      {
        m_pieces.Add(gsp);
      }
      this.Invalidate();
    }

    /// <summary>
    /// The current border count, in pixels.
    /// </summary>
    public virtual int Border
    {
      get { return m_border; }
      set { m_border = value; }
    }

    /// <summary>
    /// The path to the picture to draw.
    /// </summary>
    public virtual string ImagePath
    {
      set
      {
        try
        {
          // A path that cannot be loaded leaves the previous image in place; with no image at all
          // OnPaint draws nothing. A replaced image is disposed, which frees its file.
          Image previous = m_mainBoardImage;
          m_mainBoardImage = new Bitmap(value);
          if (previous != null) previous.Dispose();
          this.Invalidate();
        }
        catch (Exception) { }
      }
    }

    /// <summary>
    /// Virtual property to retrieve the current rows of the game board.
    /// </summary>
    public virtual int Rows
    {
      get { return m_rows; }
      // Rows or Columns of zero or less disables clicks and piece drawing.
      set { m_rows = value; }
    }

    /// <summary>
    /// Virtual property to retrieve the current columns of the game board.
    /// </summary>
    public virtual int Columns
    {
      get { return m_columns; }
      set { m_columns = value; }
    }


    /// <summary>
    /// Removes all GameSquarePieces from the internal list.
    /// </summary>
    /// <returns></returns>
    public virtual GameSquareBoard Clear()
    {
      lock (m_pieces)
      {
        m_pieces.Clear();
      }
      this.Invalidate();
      return this;
    }

    /// <summary>
    /// Called whenever we need to draw.
    /// </summary>
    /// <param name="g">
    /// The graphics object to use for painting.
    /// </param>
    protected void DrawPieces(Graphics g)
    {
      // Pieces are placed inside the same centred square the board image is drawn into, so they
      // line up with the squares.
      Rectangle board = BoardRectangle;
      lock (m_pieces)
      {
        foreach (GameSquarePiece gsp in m_pieces)
        {
          Image img = gsp.PieceImage;
          if (img == null) continue;
          Rectangle dest = PieceRectangle(board, gsp);
          Rectangle source = new Rectangle(
            0
            , 0
            , img.Width
            , img.Height
            );
          g.DrawImage(img, dest, source, GraphicsUnit.Pixel);
        }
      }
    }

    /// <summary>
    /// Maps a piece's row and column to pixels inside the board, inset by the piece border.
    /// Example: a 400-pixel board with 8 columns and border 5 puts column 3 at x+155, 40 pixels
    /// wide.
    /// </summary>
    private Rectangle PieceRectangle(
      Rectangle board
      ,GameSquarePiece piece 
      )
    {
      int row = piece.Row;
      int column = piece.Column;


      // Guards against dividing by zero before rows and columns are set.
      if (Rows == 0 || Columns == 0) return new Rectangle();

      // Multiplies before dividing so integer rounding does not build up across rows.
      int top = (board.Y + piece.Border) + ((board.Height * row) / Rows);
      int left = (board.X + piece.Border) + ((board.Width * column) / Columns);
      int width = board.Width / Columns - 2 * piece.Border ;
      int height = board.Height / Rows - 2 * piece.Border ;

      return new Rectangle(left, top, width, height);
    }

    /// <summary>
    /// This rectangle holds the main board image.
    /// </summary>
    protected virtual Rectangle BoardRectangle
    {
      get
      {
        // Uses the shorter client side so the board stays square and centred. Example: a 500x400
        // client with border 5 gives a 390 square at (55,5).
        int size = ClientSize.Width > ClientSize.Height ? ClientSize.Height : ClientSize.Width;
        size -= 2*m_border;
        return new Rectangle((ClientSize.Width-size)/2, (ClientSize.Height-size)/2, size, size);
      }
    }

    /// <summary>
    /// Called whenever it is time to paint.
    /// </summary>
    /// <param name="e">
    /// Provides a graphics object to use for drawing.
    /// </param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Without a board image neither the board nor any pieces are painted.
      if (m_mainBoardImage == null) return;

      Graphics g = e.Graphics;

      // Clearing first wipes pieces from earlier paints.
      g.Clear(this.BackColor);

      Rectangle dest = BoardRectangle;
      Rectangle source = new Rectangle(
        0
        , 0
        , m_mainBoardImage.Width
        , m_mainBoardImage.Height
        );
      g.DrawImage(m_mainBoardImage, dest, source, GraphicsUnit.Pixel);
      DrawPieces(g);
    } // End OnPaint definition.

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      // Clicks are ignored until the board has at least one row and one column.
      if (Rows < 1 || Columns < 1) return;
      Rectangle boardRect = BoardRectangle;
      int x = e.X - boardRect.X;
      int y = e.Y - boardRect.Y;
      int rows = Rows;
      int cols = Columns;
      int squareRow = -1;
      int squareColumn = -1;
      for (int i = 0; i < cols; i++)
      {
        // Square edges are found as PieceRectangle finds them, multiplying before dividing, so a
        // click matches the square drawn under it; clicks outside the board match none.
        if (x >= (boardRect.Width * i) / cols && x < (boardRect.Width * (i + 1)) / cols)
        {
          squareColumn = i;
          break;
        }
      }
      for (int i = 0; i < rows; i++)
      {
        if (y >= (boardRect.Height * i) / rows && y < (boardRect.Height * (i + 1)) / rows)
        {
          squareRow = i;
          break;
        }
      }
      if (squareRow > -1 && squareColumn > -1)
      {
        OnBoardClick(this, new GameBoardClick(squareRow, squareColumn));
      }
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    public GameSquareBoard()
    {
      m_rows = 0;
      m_columns = 0;
      m_border = 5;
      m_mainBoardImage = null;
      m_pieces = new ArrayList();
    }

  } // end class GameSquareBoard implementation.
} // end namespace GameGraphicsHelpers.Panels implementation.
