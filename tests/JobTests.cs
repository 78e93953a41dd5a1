/*
 * Drives the real forms, panels and menus as a user would, clicking menu items with PerformClick
 * and raising mouse events through reflection, then checks the controls, text and board state that
 * result. Menus are read by position: the first top-level item is File and its first child is New
 * or the game's exit item. The only state the tests share is m_click, set by the board-click
 * handler in the chess test.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Chess;
using GameForm;
using GameGraphicsHelpers.Events;
using GameGraphicsHelpers.Panels;
using TicTacToe;
using TicTacToeBoard;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// One test a job, through the classes as the programs join them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Finds a game under File, New by its displayed text and gives null when none matches.
        /// </summary>
        private static MenuItem NewGameItem(Form form, string name)
        {
            foreach (MenuItem item in form.Menu.MenuItems[0].MenuItems[0].MenuItems)
                if (item.Text == name)
                    return item;
            return null;
        }

        [Fact]
        public void FileNewListsTheGames()
        {
            MainMenu menu = new ControlPanel().GameMenu;
            MenuItem newMenu = menu.MenuItems[0].MenuItems[0];
            // The New submenu lists Chess before Tic Tac Toe.
            Assert.Equal(new[] { "Chess", "Tic Tac Toe" }, new[] { newMenu.MenuItems[0].Text, newMenu.MenuItems[1].Text });
        }

        [Fact]
        public void AGameOpensInTheFormAndItsExitReturnsToThePanel()
        {
            using (GameFormBase form = new GameCE.Form1())
            {
                // The form starts with the control panel as its first control. Choosing a game
                // adds the game as the last control, removes the panel, and turns the first File
                // item into that game's exit.
                Control panel = form.Controls[0];
                NewGameItem(form, "Chess").PerformClick();
                Assert.IsType<ChessGame>(form.Controls[form.Controls.Count - 1]);
                Assert.False(form.Controls.Contains(panel));
                Assert.Equal("Exit Chess", form.Menu.MenuItems[0].MenuItems[0].Text);

                // Clicking the exit item puts the panel back and restores the New submenu with its
                // games.
                form.Menu.MenuItems[0].MenuItems[0].PerformClick();
                Assert.True(form.Controls.Contains(panel));
                Assert.NotNull(NewGameItem(form, "Tic Tac Toe"));
            }
        }

        [Fact]
        public void TheComputerAnswersAMoveOnTheTicTacToeBoard()
        {
            using (GameFormBase form = new GameDesktop.Form1())
            {
                form.Show();
                NewGameItem(form, "Tic Tac Toe").PerformClick();
                TicTacToeGame game = (TicTacToeGame)form.Controls[form.Controls.Count - 1];
                TicTacToeGraphicsBoard board = (TicTacToeGraphicsBoard)game.Controls[0];
                board.Size = new Size(300, 300);

                // A click in the middle of the board plays the centre square.
                MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                // OnMouseUp is protected, so reflection calls it directly to play a click without
                // real mouse input.
                mouseUp.Invoke(board, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 150, 150, 0) });

                // The computer's move lands while this thread pumps no messages, so the search never
                // waits on it, and New, clicked then, clears the board without waiting either.
                Stopwatch watch = Stopwatch.StartNew();
                // The wait ends once it is X's turn again, meaning O has answered. The ten-second
                // cap makes a search that never finishes fail the asserts instead of hanging the
                // run.
                while (board.CurrentPlayer.IsO && watch.ElapsedMilliseconds < 10000)
                    Thread.Sleep(10);

                // X stays in square 4, and exactly one O and one X are on the board, so the
                // computer answered with one move.
                Assert.True(board.Board[4].IsX);
                Assert.Equal(1, Count(board.Board, NoughtPiece.SingleO));
                Assert.Equal(1, Count(board.Board, CrossPiece.SingleX));

                // File, then the game's first item, then its first entry is New, which empties the
                // board.
                form.Menu.MenuItems[0].MenuItems[0].MenuItems[0].PerformClick();
                Assert.True(board.IsEmpty);
            }
        }

        /// <summary>
        /// Counts the squares, numbered 0 to 8, that compare equal to the given piece.
        /// </summary>
        private static int Count(TTTBoardBase board, TTTPieceBase piece)
        {
            int count = 0;
            for (int i = 0; i < 9; i++)
                if (board[i] == piece)
                    count++;
            return count;
        }

        [Fact]
        public void ChoosingFrenchRetranslatesTheMenu()
        {
            MainMenu menu = new TicTacToeGame().GameMenu;
            Assert.Equal("File", menu.MenuItems[0].Text);
            MenuItem tools = menu.MenuItems[1];
            // The Tools menu lists the satellite culture before English, in the order
            // CultureLoader returns them.
            Assert.Equal(new[] { "fr", "en" }, new[] { tools.MenuItems[0].Text, tools.MenuItems[1].Text });

            // Choosing fr relabels the items of the same menu object in place. The chosen
            // culture's item is then disabled, and the other stays enabled.
            tools.MenuItems[0].PerformClick();
            Assert.Equal("Fichier", menu.MenuItems[0].Text);
            Assert.Equal("Nouveau", menu.MenuItems[0].MenuItems[0].Text);
            Assert.False(tools.MenuItems[0].Enabled);
            Assert.True(tools.MenuItems[1].Enabled);
        }

        [Fact]
        public void TheChessBoardIsEightByEightWithItsImage()
        {
            ChessGame game = new ChessGame();
            // The size is set before drawing and hit-testing so the board lays out at a known
            // size.
            game.Size = new Size(200, 200);
            GameSquareBoard board = (GameSquareBoard)game.Controls[0];
            Assert.Equal(8, board.Rows);
            Assert.Equal(8, board.Columns);

            // The white board image is drawn over the panel's background in the middle.
            using (Bitmap bitmap = new Bitmap(200, 200))
            {
                // DrawToBitmap renders the board as it paints on screen, so the centre pixel shows
                // the board image and not the panel background.
                board.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 100).ToArgb());
            }

            // The 190-pixel board draws column 6 from x 147 to 171, so a click at 167 is reported
            // there.
            board.BoardClick += new BoardSquareHandler(BoardClicked);
            MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            // The handler attached above stores the click, so the asserts can read the row and
            // column that the board computed.
            mouseUp.Invoke(board, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 167, 100, 0) });
            Assert.Equal(6, m_click.Column);
            Assert.Equal(4, m_click.Row);
        }

        /// <summary>
        /// Holds the last click reported through BoardClick and stays null until the handler runs.
        /// </summary>
        private GameBoardClick m_click;

        /// <summary>
        /// Matches the BoardSquareHandler signature and keeps only the most recent click.
        /// </summary>
        private void BoardClicked(GameSquareBoard sender, GameBoardClick gbc)
        {
            m_click = gbc;
        }
    }
}
