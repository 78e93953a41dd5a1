using System;
using System.Drawing;
using System.Windows.Forms;
using GameInterfaces;
using GameGraphicsHelpers.Panels;
using GameHelpers;

namespace Chess
{
 /// <summary>
 /// Chess panel hosted by the game application; holds one 8x8 square board that is kept sized to
 /// the panel's client area.
 /// </summary>
 public class ChessGame : GraphicsPanelBase, IGame, IExtendableGraphics, IExtendableGame, IGameRefreshable
 {
  //Lets have a chess board for each game 
  GameSquareBoard m_chessPanel;
  public static string GameDisplayName { get { return "Chess"; } }
  
  public ChessGame()
   :base()
  {
            //Set up a board with a Grid to the proportions of a chess board
            // The board image is read from the Images\Chess folder under the current directory, so
            // the file must be present there.
            string imagePath = System.IO.Path.Combine(Paths.CurrentDirectory(), "Images", "Chess", "ChessBoard.jpg");
            m_chessPanel = new GameSquareBoard();
            m_chessPanel.ImagePath = imagePath;
            m_chessPanel.Rows = 8;
            m_chessPanel.Columns = 8;
            this.Controls.Add(m_chessPanel);
        }

        public override void Message(GameMessageBase gmb)
        {
        }

        public override MainMenu GameMenu
        {
            get 
            {
                // A new menu is built on every get, so each read attaches its own Exit handler.
                MainMenu menu = new MainMenu();
                MenuItem fileMenu = new MenuItem();
                fileMenu.Text = "File";
                menu.MenuItems.Add(fileMenu);

                MenuItem exitMenuItem = new MenuItem();
                exitMenuItem.Text = "Exit Chess";
                exitMenuItem.Click += new EventHandler(ExitClick);
                fileMenu.MenuItems.Add(exitMenuItem);

                return menu;
            }
        }
        private void ExitClick(Object sender,EventArgs e)
        {
            CallRemove(this);
        }

        /// <summary>
        /// Base resize runs first so ClientSize is current; the board then fills it and is redrawn
        /// to the new scale.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.m_chessPanel.Size = this.ClientSize;
            this.m_chessPanel.Invalidate();
        }
    }
}
