/*
 * Checks the Tic Tac Toe rules on boards set up square by square: lines, draws, legality, turn
 * order, the best-move search and the ordering of move values. Squares are numbered 0 to 8 row by
 * row, so 4 is the centre and 0, 4, 8 is a diagonal. Every test builds its own boards through the
 * Board and Move helpers.
 */
using TicTacToeBoard;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// The Tic Tac Toe rules that the game rests on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Places every listed X, then every listed O, so only the final position matters and not
        /// the order of play.
        /// </summary>
        private static TTTBoard Board(int[] xs, int[] os)
        {
            TTTBoard board = new TTTBoard();
            foreach (int square in xs)
                board.SetX(square);
            foreach (int square in os)
                board.SetO(square);
            return board;
        }

        /// <summary>
        /// Builds a move apart from any board, so Legal can be asked about any piece and square,
        /// including square 9 off the board.
        /// </summary>
        private static TTTMove Move(TTTPieceBase piece, int square)
        {
            TTTMove move = new TTTMove();
            move.Piece = piece;
            move.Square = new TTTSquare(square);
            return move;
        }

        [Theory]
        [InlineData(0, 1, 2)]
        [InlineData(1, 4, 7)]
        [InlineData(0, 4, 8)]
        [InlineData(2, 4, 6)]
        public void ALineOfThreeWins(int first, int second, int third)
        {
            TTTBoard board = Board(new[] { first, second, third }, new int[0]);
            MoveList line = board.WinningMoves;
            // WinningMoves gives the three squares of the line in ascending order.
            Assert.Equal(new[] { first, second, third }, new[] { line[0].Square.Square, line[1].Square.Square, line[2].Square.Square });
            Assert.Same(CrossPiece.SingleX, board.Winner);
            Assert.True(board.GameOver);
        }

        [Fact]
        public void AFullBoardWithoutALineIsADraw()
        {
            // The board reads X O X, X O O, O X X: all nine squares are full with no line, so the
            // game is over without a winner.
            TTTBoard board = Board(new[] { 0, 2, 3, 7, 8 }, new[] { 1, 4, 5, 6 });
            Assert.Equal(0, board.WinningMoves.Count);
            Assert.False(board.IsWinner);
            Assert.True(board.GameOver);
        }

        [Fact]
        public void IllegalMovesAreRefused()
        {
            // With one X it is O's turn. O on an empty square is legal, but O on a taken square, X
            // out of turn and square 9 are not.
            TTTBoard board = Board(new[] { 4 }, new int[0]);
            Assert.True(board.Legal(Move(NoughtPiece.SingleO, 0)));
            Assert.False(board.Legal(Move(NoughtPiece.SingleO, 4)));
            Assert.False(board.Legal(Move(CrossPiece.SingleX, 0)));
            Assert.False(board.Legal(Move(NoughtPiece.SingleO, 9)));

            // Once X has a line, no further move is legal, even on an empty square.
            TTTBoard won = Board(new[] { 0, 1, 2 }, new[] { 3, 4 });
            Assert.False(won.Legal(Move(NoughtPiece.SingleO, 5)));
        }

        [Fact]
        public void XMovesOnEvenCountsAndOOnOdd()
        {
            Assert.Same(CrossPiece.SingleX, new TTTBoard().CurrentPlayer);
            Assert.Same(NoughtPiece.SingleO, Board(new[] { 4 }, new int[0]).CurrentPlayer);
            Assert.Same(CrossPiece.SingleX, Board(new[] { 4 }, new[] { 0 }).CurrentPlayer);
        }

        [Fact]
        public void TheBestMoveTakesAWinAndBlocksALoss()
        {
            // X holds 0 and 1, so taking 2 completes the top row and the value is the maximum.
            TTTMoveBase win = Board(new[] { 0, 1 }, new[] { 3, 4 }).FindBestMove(new TTTBailOut());
            Assert.Equal(2, win.Square.Square);
            Assert.True(win.Value.IsMax);

            // O on 1 and 4 threatens the middle column, so X must take 7.
            TTTMoveBase block = Board(new[] { 0, 8 }, new[] { 1, 4 }).FindBestMove(new TTTBailOut());
            Assert.Equal(7, block.Square.Square);
            Assert.Same(CrossPiece.SingleX, block.Piece);
        }

        [Fact]
        public void AStoppedSearchGivesNoMove()
        {
            TTTBailOut bailOut = new TTTBailOut();
            // With Continue false before the search begins, FindBestMove throws instead of
            // returning a move; any exception type counts.
            bailOut.Continue = false;
            bool stopped = false;
            try
            {
                Board(new[] { 4 }, new int[0]).FindBestMove(bailOut);
            }
            catch (System.Exception)
            {
                stopped = true;
            }
            Assert.True(stopped);
        }

        [Fact]
        public void ValuesOrderByResultThenWinningPathThenDepth()
        {
            TTTValue win = new TTTValue(TTTValueBase.Value.infinity, false, 1);
            TTTValue tie = new TTTValue(TTTValueBase.Value.tie, false, 1);
            TTTValue loss = new TTTValue(TTTValueBase.Value.minusInfinity, false, 1);
            Assert.True(win > tie && tie > loss && loss < win);

            // For equal results, a true second argument ranks higher.
            Assert.True(new TTTValue(TTTValueBase.Value.tie, true, 1) > tie);
            // For equal results and flags, the smaller third argument ranks higher, so a win
            // reached sooner beats one reached later.
            Assert.True(new TTTValue(TTTValueBase.Value.infinity, true, 2) > new TTTValue(TTTValueBase.Value.infinity, true, 5));
            // Values with the same three arguments compare equal, and neither is greater than the
            // other.
            Assert.True(tie == new TTTValue(TTTValueBase.Value.tie, false, 1));
            Assert.False(tie > new TTTValue(TTTValueBase.Value.tie, false, 1));
        }
    }
}
