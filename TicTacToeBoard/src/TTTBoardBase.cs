using System;
using System.Collections;

namespace TicTacToeBoard
{
  /// <summary>
  /// Implement an abstract Tic-Tac-Toe board.  Allow the client to map
  /// boards of different sizes, and to provide instances of
  /// <see cref="TTTMove"/> and <see cref="TTTSquare"/> that are meaningful to
  /// that size of board.
  /// </summary>
  public abstract class TTTBoardBase:System.ICloneable
  {
    // Storage for the board.
    private BitArray m_board;

    // How many squares on the board?
    private int m_squares;

    // How many rows OR columns on the board?
    private int m_rowsOrColumns;

    /// <summary>
    /// Allow enforcement of the ICloneable interface.
    /// </summary>
    /// <returns>A copy of the board</returns>
    public abstract object Clone();
	
    #region Setter and Getter Methods

    /// <summary>
    /// A convenience method to map directly to the underlying array.
    /// </summary>
    /// <param name="index">The square to get or set</param>
    /// <returns>The piece at the index square</returns>
    public virtual TTTPieceBase this[int index]
    {
      // Get from or set the underlying array.
      get { return TTTPieceBase.Piece(m_board, index); }
      // No legality check is made here; call Legal first. Assigning the empty piece clears the
      // square.
      set { TTTPieceBase.SetPiece(m_board, value, index); }
    }

    /// <summary>
    /// Set an X piece at the specified square.
    /// </summary>
    /// <param name="square">The square into which the piece must
    /// be placed.</param>
    public virtual void SetX(int square) 
    { 
      TTTPieceBase.SetPiece(m_board, CrossPiece.SingleX, square); 
    }

    /// <summary>
    /// Set an O piece at the specified square.
    /// </summary>
    /// <param name="square">The square into which the piece must
    /// be placed.</param>
    public virtual void SetO(int square) 
    { 
      TTTPieceBase.SetPiece(m_board, NoughtPiece.SingleO, square); 
    }

    /// <summary>
    /// Determine a square's row by dividing the square number by
    /// the total number of square rows or columns.
    /// </summary>
    /// <param name="square">The square to use to determine the row.</param>
    /// <returns>The row for the square</returns>
    public virtual int Row(int square) 
    { 
      // With 3 squares per side, square 7 is in row 2 (7 / 3).
      return square / m_rowsOrColumns; 
    }

    /// <summary>
    /// Determine a square's column by taking the square number modulus
    /// the total number of square rows or columns.
    /// </summary>
    /// <param name="square">The square to use to determine the column.</param>
    /// <returns>The column for the square</returns>
    public virtual int Column(int square) 
    { 
      // With 3 squares per side, square 7 is in column 1 (7 % 3).
      return square % m_rowsOrColumns;
    }

    /// <summary>
    /// Figure out a square from a row and a column.
    /// </summary>
    /// <param name="row">The row number where the square is located</param>
    /// <param name="column">The column number where the square is located</param>
    /// <returns>The square at the argument coordinates</returns>
    public virtual int Square(int row, int column) 
    { 
      // This is the inverse of Row and Column: row 2, column 1 gives 3*2+1 = 7.
      return m_rowsOrColumns*row+column; 
    }

    /// <summary>
    /// A convenience method to determine whether the row is the first row.
    /// </summary>
    /// <param name="square">The square to determine its location in
    /// the first row.</param>
    /// <returns>true == first row, false otherwise</returns>
    protected virtual bool FirstRow(int square) 
    { 
      return Row(square)==0; 
    }

    /// <summary>
    /// A convenience method to determine whether the row is the last row.
    /// </summary>
    /// <param name="square">The square to determine its location in
    /// the last row.</param>
    /// <returns>true == last row, false otherwise</returns>
    protected virtual bool LastRow(int square) 
    { 
      return Row(square)==m_rowsOrColumns-1; 
    }

    /// <summary>
    /// A convenience method to determine whether the column is the 
    /// first column.
    /// </summary>
    /// <param name="square">The square to determine its location in
    /// the first column.</param>
    /// <returns>true == first column, false otherwise</returns>
    protected virtual bool FirstColumn(int square) 
    { 
      return Column(square)==0; 
    }

    /// <summary>
    /// A convenience method to determine whether the column is the 
    /// last column.
    /// </summary>
    /// <param name="square">The square to determine its location in
    /// the last column.</param>
    /// <returns>true == last column, false otherwise</returns>
    protected virtual bool LastColumn(int square) 
    { 
      return Column(square)==m_rowsOrColumns-1; 
    }

    /// <summary>
    /// A convenience method to build a <see cref="MoveList"/> class
    /// containing <see cref="TTTMove"/> objects representing the squares
    /// argument.
    /// </summary>
    /// <param name="squares">An array of squares that are possible
    /// winners</param>
    /// <returns>A <see cref="MoveList"/> object</returns>
    protected virtual MoveList BuildMoveList(int[] squares)
    {
      // Each move copies the piece currently on its square, so the moves of a winning line all
      // carry the winner's piece.
      MoveList moves  = new MoveList();
      TTTMove  move;

      foreach(int sq in squares)
      {
        move  = new TTTMove();

        // Initializing the piece always happens.
        move.Piece  = this[sq];

        // Due to complexity of the problem we know
        // that only legal squares are represented here.
        move.Square = new TTTSquare(sq);

        // Add the element to the move list.
        moves.Add(move);
      }

      return moves;
    }

    /// <summary>
    /// Method to determine whether there are winning
    /// <see cref="TTTMove"/> objects on the board.
    /// </summary>
    /// <seealso cref="TTTValueBase.WinningPath"/>
    /// <returns>MoveList: Empty instance if no winning moves,
    /// moves if there are.</returns>
    /// <seealso cref="MoveList"/>
    /// <seealso cref="TTTMove"/>
    public virtual MoveList WinningMoves
    {
      get
      {
        // A winning line holds one square per row or column.
        int[] winners = new int[m_rowsOrColumns];
        int   index   = 0;

        // Every occupied square is tried as a line start; the position tests below admit only
        // starts in the first row or first column.
        for(int check = 0; check < m_squares; check++)
        {
          // Eliminate work when no pieces to work with.
          if(this.Empty(check))
            continue;

          // Allow recursive testing, regardless of the results below.
          winners[0] = check;

          // Only the top-left corner starts this diagonal; on 3x3 it visits 0, 4, 8, stepping by
          // side+1.
          if(FirstColumn(check) && FirstRow(check))
          {
            // Check NW-SE diagonal
            index = 1;
            
            // The iterator records x and advances index only after the body found x equal to
            // check. Index therefore reaches the side length only when every square matched.
            for(int x = check + m_rowsOrColumns + 1;
                x < m_squares;
                winners[index] = x,
                  index++,
                  x += m_rowsOrColumns + 1)
            {
              if(NotEqual(check, x))
                break;
            }

            // On 3x3, index goes from 1 to 3 only if squares 4 and 8 both matched square 0.
            if(index == m_rowsOrColumns)
              return BuildMoveList(winners);
          }

          // Only the top-right corner starts this diagonal; on 3x3 it visits 2, 4, 6, stepping by
          // side-1.
          if(LastColumn(check) && FirstRow(check))
          {
            // Check NE-SW diagonal
            index = 1;
            
            for(int x = check + m_rowsOrColumns - 1;
                x < m_squares - 1;
                winners[index] = x,
                  index++,
                  x += m_rowsOrColumns - 1)
            {
              if(NotEqual(check, x))
                break;
            }

            if(index == m_rowsOrColumns)
              return BuildMoveList(winners);
          }

          if(FirstColumn(check))
          {
            // Check across
            index = 1;

            // The start is in the first column, so check+1 to check+side-1 stay in its row; for
            // check 3 that is 3, 4, 5.
            for(int x = check + 1; x < check + m_rowsOrColumns; x++)
            {
              if(NotEqual(check, x))
                break;

              winners[index] = x;
              index++;
            }

            if(index == m_rowsOrColumns)
              return BuildMoveList(winners);
          }

          if(FirstRow(check))
          {
            // Check down
            index = 1;
            
            // The walk steps by one full row; for check 1 on 3x3 that is 1, 4, 7.
            for(int x = check + m_rowsOrColumns;
                x < m_squares;
                winners[index] = x,
                  index++,
                  x += m_rowsOrColumns)
            {
              if(NotEqual(check, x))
                break;
            }

            if(index == m_rowsOrColumns)
              return BuildMoveList(winners);
          }
        }

        // An empty list, never null, means no completed line; callers test Count.
        return new MoveList();
      }
    }

    /// <summary>
    /// Access to the winner of the Tic-Tac-Toe game.
    /// </summary>
    /// <returns>X piece for X winner, O piece for O winner,
    /// or an empty piece for a tie game.</returns>
    public virtual TTTPieceBase Winner
    {
      get
      {
        MoveList ml = WinningMoves;

        // Every move in the list carries the same non-empty piece, so the first one names the
        // winner.
        if(ml.Count > 0)
          return ml[0].Piece;

        // Indicate a tie.
        return TicTacToeBoard.Empty.SingleEmpty;
      }
    }

    /// <summary>
    /// Convenience method to determine if a winner exists.
    /// </summary>
    public virtual bool IsWinner
    {
      get 
      {
        return !this.Winner.IsEmpty;
      }
    }

    /// <summary>
    /// A convenience method to hide <see cref="BitArray[Int]"/>.  Meant
    /// for internal board use only.
    /// </summary>
    /// <param name="squareOne">One square</param>
    /// <param name="squareTwo">Other square</param>
    /// <returns>True==Equal, False otherwise</returns>
    protected virtual bool Equal(int squareOne, int squareTwo) 
    { 
      return TTTPieceBase.Equal(m_board, squareOne, squareTwo); 
    }

    /// <summary>
    /// Method to hide calls to NOT operator on <see cref="Equal"/>.
    /// </summary>
    /// <param name="squareOne">One square</param>
    /// <param name="squareTwo">Other square</param>
    /// <returns>True == Not Equal, False otherwise</returns>
    protected virtual bool NotEqual(int squareOne, int squareTwo) 
    { 
      return !Equal(squareOne, squareTwo); 
    }

    /// <summary>
    /// A convenience method to determine whether the board has 
    /// no pieces.
    /// </summary>
    public virtual bool IsEmpty 
    { 
      get { return TTTPieceBase.Empty(m_board); } 
    }

    /// <summary>
    /// A convenience method to determine whether the board is full.
    /// </summary>
    public virtual bool IsFull 
    { 
      get { return TTTPieceBase.Full(m_board); } 
    }

    /// <summary>
    /// A convenience method to indicate whether a new move is
    /// possible.
    /// </summary>
    public virtual bool GameOver 
    { 
      // The || stops at IsFull, so Winner is computed only while squares remain.
      get { return IsFull || !Winner.IsEmpty; }
    }

    /// <summary>
    /// Convenience method to access the TTTPieceBase.Empty method.
    /// </summary>
    /// <param name="square">The TTT square to check for emptiness</param>
    /// <returns>true == square is empty; false otherwise</returns>
    protected virtual bool Empty(int square) 
    { 
      return TTTPieceBase.Empty(m_board, square); 
    }

    /// <summary>
    /// Convenience method to access the TTTPieceBase.NotEmpty method.
    /// </summary>
    /// <param name="square">The TTT square to check for emptiness</param>
    /// <returns>true == square is not empty; false otherwise</returns>
    protected virtual bool NotEmpty(int square) 
    { 
      return TTTPieceBase.NotEmpty(m_board, square); 
    }
    
    /// <summary>
    /// A convenience method to determine whether X or O
    /// moves next.
    /// </summary>
    public virtual TTTPieceBase CurrentPlayer
    {
      get
      {
        int count = 0;

        for(int i = 0; i < m_squares; i++)
          if(!this[i].IsEmpty)
            count++;

        // X always moves first: an even piece count means X is due. For example, 3 pieces placed
        // gives O.
        return (count % 2 == 0) ? (TTTPieceBase)CrossPiece.SingleX : 
          NoughtPiece.SingleO;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Allow the user to construct a brand new, empty TTT board.
    /// </summary>
    /// <param name="squares">The total squares on the board</param>
    protected TTTBoardBase(int squares)
    {
      m_squares = squares;
      // The board is taken to be square: 9 squares gives 3 per side. The cast truncates the root,
      // so 10 also gives 3.
      m_rowsOrColumns = (int)Math.Sqrt(m_squares);

      Clear();
    }

    /// <summary>
    /// Allow the client to create a clone of another board.
    /// This constructor is used in the <see cref="ICloneable.Clone"/>
    /// method.
    /// </summary>
    /// <param name="two">TTT board</param>
    protected TTTBoardBase(TTTBoardBase two)
    {
      // The bits are copied, so moves played on the clone leave this board untouched; the search
      // depends on that.
      m_board = new BitArray(two.m_board);
      m_squares = two.m_squares;
      m_rowsOrColumns = two.m_rowsOrColumns;
    }

    /// <summary>
    /// Erase previous board by allocating a new array.
    /// </summary>
    /// <returns>an empty board</returns>
    public virtual TTTBoardBase Clear()
    {
      // Two bits per square: 9 squares need 18 bits, all false, meaning every square is empty.
      m_board = new BitArray(m_squares*2);

      // Provide for method chaining
      return this;
    }
    #endregion

    /// <summary>
    /// Get the possible moves for the board at the current state.
    /// </summary>
    /// <seealso cref="TTTMove"/>
    /// <seealso cref="TTTSquare"/>
    /// <seealso cref="TTTPieceBase"/>
    /// <seealso cref="MoveList"/>
    /// <param name="piece">The piece we're analyzing.</param>
    /// <returns>All of the possible moves on the board.</returns>
    protected virtual MoveList GetMoves(TTTPieceBase piece)
    {
      // This yields one move per empty square, in square order, all for the given piece; the list
      // is empty only on a full board.
      MoveList moves = new MoveList();

      for(int i = 0; i < m_squares; i++)
      {
        TTTPieceBase sq = this[i];

        if(sq.IsEmpty)
        {
          TTTMoveBase m = new TTTMove();
          
          m.Piece = piece;
          m.Square = new TTTSquare(i);
          moves.Add(m);
        }
      }

      return moves;
    }

    /// <summary>
    /// Add a <see cref="TTTMoveBase"/> to a <see cref="TTTBoard"/>.
    /// </summary>
    /// <param name="board">A TTT board</param>
    /// <param name="move">A potential move to advance the state of the board</param>
    /// <returns>The board with a move in place.</returns>
    public static TTTBoardBase operator+(TTTBoardBase board, TTTMoveBase move)
    {
      // The operator changes the board it is given and returns that same instance, so += does not
      // copy. The search clones before applying it.
      board[move.Square.Square] = move.Piece;
      return board;
    }

    /// <summary>
    /// Check for placing a piece on a filled square, a piece that
    /// doesn't match the current player, etc.
    /// </summary>
    /// <param name="move">A TTTMove object</param>
    /// <returns>true == an illegal move; false otherwise</returns>
    public virtual bool Illegal(TTTMoveBase move)
    {
      return !Legal(move);
    }

    /// <summary>
    /// Check for placing a piece on a filled square, a piece that
    /// doesn't match the current player, etc.
    /// </summary>
    /// <param name="move">A TTTMove object</param>
    /// <returns>true == a legal move; false otherwise</returns>
    public virtual bool Legal(TTTMoveBase move)
    {
      // The null checks come first so the member accesses below cannot throw.
      if(move == null)
        return false;

      if(move.Square == null)
        return false;

      if(move.Piece == null)
        return false;

      // No move is legal once a line is complete, even if squares remain.
      if(!Winner.IsEmpty)
      {
        // Game is Over.
        return false;
      }

      // The reference comparison works because every piece is one of the three singletons.
      return (move.Square.Square >= 0 && move.Square.Square < m_squares) && 
        !move.Piece.IsEmpty && Empty(move.Square.Square) &&
        CurrentPlayer == move.Piece;
    }

    /// <summary>
    /// Recursive call to determine best move in current position.
    /// </summary>
    /// <param name="currentPlayer">The player about to make a move.</param>
    /// <param name="maxPlayer">The player who currently has the turn.</param>
    /// <param name="depth">The current depth of the recursive call from
    /// the original depth of 0.</param>
    /// <param name="tbo">A bail-out method for stopping the computation.</param>
    /// <returns>The best move from this position.</returns>
    protected virtual TTTMoveBase FindBestMoveHelper(TTTPieceBase currentPlayer,
      TTTPieceBase maxPlayer, int depth, TTTBailOut tbo)
    {
      // The flag is checked on every recursion, so clearing it stops the search at any depth by
      // throwing up through every frame.
      if(!tbo.Continue)
        throw new System.Exception();

      TTTPieceBase winner = this.Winner;

      // Recall that a piece is winning when the opposite
      // of the current player is the winner of the game.
      if(!winner.IsEmpty)
      {
        // A finished position yields a move with no square; the caller uses only its Value.
        TTTMove move = new TTTMove();

        // The previous mover completed the line, which is the opposite of the player now due.
        move.Piece = currentPlayer.Opposite;

        // This player was, in fact, the max player
        if(winner == maxPlayer)
          move.Value = new TTTValue(TTTValueBase.Value.infinity, true,
            depth - 1);
        else
          move.Value = new TTTValue(TTTValueBase.Value.minusInfinity, true,
            depth - 1);

        return move;
      }

      // Get all of the possible moves.
      MoveList moves = GetMoves(currentPlayer);

      // If there are no possible moves, the game is a draw.
      if(moves.Count < 1)
      {
        TTTMove move = new TTTMove();
        // With no empty squares and no winner, the game is a draw; the move's piece stays empty.
        move.Value = new TTTValue(TTTValueBase.Value.tie, false, depth-1);
        return move;
      }

      // Guarantee each move has the value asked for.
      bool found = false;

      // Iterate through all of the possible moves.
      foreach(TTTMoveBase mb in moves)
      {
        // Each candidate gets its own clone, so sibling moves all start from the same position.
        TTTBoardBase board = (TTTBoardBase)this.Clone();
        TTTMoveBase  move;

        // Mutate the board clone.
        board += mb;

        // Recurse
        move = board.FindBestMoveHelper(currentPlayer.Opposite, maxPlayer, 
          depth+1, tbo);

        // Copy the value since the move might be shortened.
        mb.Value = move.Value;

        // Computer is making, regardless of player's choice.
        if(mb.Value.IsMax && currentPlayer == maxPlayer ||
          mb.Value.IsMin && currentPlayer != maxPlayer)
          return mb;

        // There's a Winning Path in there somewhere.
        if(mb.Value.WinningPath)
          found = true;
      }

      // Provide the user a way to display winning path information
      // before iterating through the whole game tree.
      if(found)
      {
        // Once any candidate has a winning path, every sibling is flagged, so the caller sees it
        // whichever move is picked.
        foreach(TTTMoveBase mb in moves)
          mb.Value.WinningPath = found;
      }

      // The computer, by design, picks the best move.
      // The user, by design, must "select" the worst.
      // If the players are the same, this comparison is moot
      // because worst == best == alone.
      return (currentPlayer == maxPlayer) ? moves.BestMove : moves.WorstMove;
    }

    /// <summary>
    /// Provide the absolute bare minimum for a Tic-Tac-Toe Game.
    /// </summary>
    /// <param name="piece">An X or O piece</param>
    /// <param name="tbo">A lock for stopping the computation.</param>
    /// <returns>A move the player ought to make.</returns>
    protected virtual TTTMoveBase FindBestMove(TTTPieceBase piece,
      TTTBailOut tbo)
    {
      // This will help win the first time.
      if(this.IsEmpty)
      {
        // Get a random move.

        int sq = TTTRandom.Next(0, m_squares);

        if(sq < 0)
          sq = 0;
        else if(sq > m_squares)
          sq = m_squares;

        // An empty board skips the tree search and returns a random square for the piece, with
        // Value left at its default.
        TTTMove m = new TTTMove();

        m.Square = new TTTSquare(sq);
        m.Piece = piece;

        // The bail-out is honoured on this short path too, so a cancelled request never returns a
        // move.
        if(!tbo.Continue)
          throw new System.Exception();

        return m;
      }

      // The same piece is passed as mover and maximizing player, so results are rated from the
      // side to move.
      return FindBestMoveHelper(piece, piece, 0, tbo);
    }

    /// <summary>
    /// Provide a vanilla overload of the FindBestMove method.
    /// </summary>
    /// <param name="tbo">An exception-throwing method to stop
    /// long-running computations.</param>
    /// <returns>A best move to make based upon the current board.</returns>
    public virtual TTTMoveBase FindBestMove(TTTBailOut tbo)
    {
      // This suggests a move for whichever player is due, as counted from the pieces on the board.
      return FindBestMove(CurrentPlayer, tbo);
    }
  }
}
