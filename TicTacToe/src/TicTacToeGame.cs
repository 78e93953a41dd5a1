/*
 * Hosts a tic-tac-toe board in a game panel and runs one human-versus-computer game on it. A board
 * click passes three checks in turn (search still running, game over, legal square); if all pass,
 * the player's move is applied and a copy of the position goes to a BestMoveThread. That thread
 * later calls back through IMove.SetMove, on its own thread, to play the computer's reply. The
 * menus start a new game as X or O, exit, pick a language when cultures exist, and show an about
 * box. Every path that abandons a game calls StopThinking first, so a late reply cannot land on a
 * cleared or removed board.
 */
namespace TicTacToe
{
  #region Using

  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Globalization;
  using GameInterfaces;
  using GameHelpers;
  using GameGraphicsHelpers.Panels;
  using GameGraphicsHelpers.Events;
  using GameGraphicsHelpers.Menus;
  using GameGraphicsHelpers.ToolTips;
  using TicTacToeBoard;

  #endregion

  public class TicTacToeGame : GraphicsPanelBase, IGame, IMove
  {
    #region Member Variables

    private TicTacToeGraphicsBoard m_board;
    /// <summary>
    /// Created once and reused; each StartThinking replaces its private copy of the position.
    /// </summary>
    private BestMoveThread m_bmt;
    private static string s_resource = "TicTacToe.TicTacToeResource";

    #endregion

    #region Properties

    public static string GameDisplayName
    {
      get
      {
        // Read with the invariant culture, unlike the other strings here, which follow
        // CurrentGameCulture.
        return ResourceLoader.GetString(new i18nParams(TicTacToeGame.s_resource,
          "TicTacToeLabel"), CultureInfo.InvariantCulture);
      }
    }

    #endregion

    #region Constructor

    public TicTacToeGame()
    {
      m_board = new TicTacToeGraphicsBoard();
      Controls.Add(m_board);
      m_board.BoardClick += new BoardSquareHandler(BoardSquareHandler);
      // Passes this panel as the IMove, so the search thread calls SetMove here when it finds a
      // move.
      m_bmt = new BestMoveThread(m_board.Board, this);

      GameToolTip toolTips = new GameToolTip(new i18nParams(s_resource,
        "TicTacToeLabel"));
      toolTips.SetToolTip(m_board, GameDisplayName);
      AddRefresh(toolTips);      
    }

    #endregion

    #region Operations

    // This does nothing for board games
    public override void Message(GameMessageBase gmb)
    {
    }

    // Just stop thinking
    public override void Remove(IExtendableGame ieg)
    {
      // Blocks until any running search has ended and handed over its move, so no SetMove arrives
      // after removal.
      m_bmt.StopThinking();
      SetDefaultCursor();
      base.Remove(ieg);
    }

    // Wait cursor helper
    private void SetWaitCursorHelper(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
    }

    // Sets the wait cursor
    protected virtual void SetWaitCursor()
    {
      // Invoke waits for the UI thread; it is called only from UI event handlers, where it runs at
      // once.
      this.Invoke(new EventHandler(SetWaitCursorHelper));
    }

    // Default cursor helper
    private void SetDefaultCursorHelper(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.Default;
    }

    // Sets the default cursor
    protected virtual void SetDefaultCursor()
    {
      // Posted without waiting, so the search thread never waits for a UI thread that may itself
      // be waiting in StopThinking.
      this.BeginInvoke(new EventHandler(SetDefaultCursorHelper));
    }

    #endregion

    #region Properties

    // Menu for the game
    public override MainMenu GameMenu
    {
      get
      {
        // Builds a new menu tree on every read of the property.
        MainMenuGame main = new MainMenuGame();
        MenuItemGame file = new MenuItemGame(new i18nParams(s_resource,
          "FileMenu"), this);
        main.Add(file);
        MenuItemGame newGame = new MenuItemGame(new i18nParams(s_resource,
          "NewMenu"), this);
        file.Add(newGame);
        MenuItemGame newX = new MenuItemGame(new i18nParams(s_resource,
          "NewXMenu"), this);
        newX.Click += new EventHandler(NewXClick);        
        newGame.Add(newX);
        MenuItemGame newO = new MenuItemGame(new i18nParams(s_resource,
          "NewOMenu"), this);
        newO.Click += new EventHandler(NewOClick);        
        newGame.Add(newO);
        MenuItemGame exit = new MenuItemGame(new i18nParams(s_resource,
          "ExitMenu"), this);
        exit.Click += new EventHandler(ExitClick);        
        file.Add(exit);
        CultureInfo[] cultures = CultureLoader.GetCultures("TicTacToe");
        // The tools menu is added only when at least one culture is found for the game.
        if (cultures.Length > 0)
        {
          MenuItemGame tools = new MenuItemGame(new i18nParams(s_resource,
            "ToolMenu"), this);
          main.Add(tools);
          main.Add(cultures, tools, this);
        }                
        MenuItemGame help = new MenuItemGame(new i18nParams(s_resource,
          "HelpMenu"), this);
        main.Add(help);
        MenuItemGame about = new MenuItemGame(new i18nParams(s_resource,
          "AboutMenu"), this);
        about.Click += new EventHandler(AboutClick);        
        help.Add(about);
        AddRefresh(main);
        return main;
      }
    }

    // About click
    private void AboutClick(object sender, EventArgs e)
    {
      string text = ResourceLoader.GetString(new i18nParams(s_resource,
        "TicTacToeLabel"), this.CurrentGameCulture);
      MessageBox.Show(text);
    }

    // New X Click
    private void NewXClick(object sender, EventArgs e)
    {
      // With the player as X, the computer does not move first, so no search is started after the
      // clear.
      m_bmt.StopThinking();
      SetDefaultCursor();
      m_board.Clear();
    }

    // New O Click
    private void NewOClick(object sender, EventArgs e)
    {
      m_bmt.StopThinking();
      m_board.Clear();
      // The player takes O, so the computer opens as X on the board just cleared.
      m_bmt.StartThinking(m_board.Board);
      SetWaitCursor();
    }    

    // Exit click
    private void ExitClick(object sender, EventArgs e)
    {
      string text = ResourceLoader.GetString(new i18nParams(s_resource, 
        "ReallyExit"), this.CurrentGameCulture);
      string caption = ResourceLoader.GetString(new i18nParams(s_resource, 
        "Warning"), this.CurrentGameCulture);
      // Button2 (No) is the default, so pressing Enter keeps the game open.
      DialogResult result = MessageBox.Show(text, caption, 
        MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
        MessageBoxDefaultButton.Button2);
      if (result != DialogResult.Yes)
      {
        return;
      }
      m_bmt.StopThinking();
      SetDefaultCursor();
      CallRemove(this);
    }

    // Fires when a client clicks on the board in the game
    private void BoardSquareHandler(GameSquareBoard sender, GameBoardClick gbc)
    {
      // Clicks made while the computer is searching are refused with the thinking message rather
      // than queued.
      if (m_bmt.Thinking)
      {
        SendMessage(new GameMessageString(ResourceLoader.GetString(
          new i18nParams(s_resource, "ImThinking"), this.CurrentGameCulture)));
      }
      else if (m_board.GameOver)
      {
        SetDefaultCursor();
        SendMessage(new GameMessageString(ResourceLoader.GetString(
          new i18nParams(s_resource, "GameOver"), this.CurrentGameCulture)));
      }
      else
      {
        TTTMove move = new TTTMove();
        move.Piece = m_board.CurrentPlayer;
        // The clicked row and column are turned into the board's square index before the legality
        // check.
        move.Square = new TTTSquare(m_board.Board.Square(gbc.Row, gbc.Column));
        if (!m_board.Legal(move))
        {
          SendMessage(new GameMessageString(ResourceLoader.GetString(
            new i18nParams(s_resource, "IllegalMove"), 
            this.CurrentGameCulture)));
        }
        else
        {
          m_board += move;
          // StartThinking clones this board, so the search works on a copy while the shown board
          // stays free for painting.
          m_bmt.StartThinking(m_board.Board);
          SetWaitCursor();
          SendMessage(new GameMessageString(ResourceLoader.GetString(
            new i18nParams(s_resource, "ImThinking"), 
            this.CurrentGameCulture)));          
        }
      }
    }

    // Sets the best move on the board
    public virtual void SetMove(TTTMoveBase move)
    {
      // Runs on the search thread, not the UI thread; that is why SetDefaultCursor posts its work
      // instead of waiting.
      SetDefaultCursor();
      if (m_board.Legal(move))
      {
        m_board += move;
        SendMessage(new GameMessageString(ResourceLoader.GetString(new 
          i18nParams(s_resource, "YourTurn"), this.CurrentGameCulture)));
        // Any winner other than empty right after the computer's own move is reported as the
        // computer's win.
        if (m_board.Winner != Empty.SingleEmpty)
        {
          SendMessage(new GameMessageString(ResourceLoader.GetString(new 
            i18nParams(s_resource, "IWon"), this.CurrentGameCulture)));
        }
      }
      else
      {
        // A move that the shown board rejects is reported to the player as game over.
        SendMessage(new GameMessageString(ResourceLoader.GetString(new 
          i18nParams(s_resource, "GameOver"), this.CurrentGameCulture)));
      }
    }

    // Resize the board
    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // Keeps the board filling the whole client area and repaints it at the new size.
      m_board.Size = this.ClientSize;
      m_board.Invalidate();
    }

    #endregion
  }
}
