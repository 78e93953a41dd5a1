/*
 * A nine-square board that copies itself and applies moves through the + operator.
 */
namespace TicTacToeBoard {
  public class TTTBoard : TTTBoardBase {
    public TTTBoard() : base(9) { }
    public TTTBoard(TTTBoard two) : base(two) { }
    public static TTTBoard operator +(TTTBoard board, TTTMoveBase move) {
      // Writes into the left-hand board itself and returns that same board, not a copy.
      board[move.Square.Square] = move.Piece;
      return board;
    }
    public override object Clone() {
      return new TTTBoard(this);
    }
  }
}
