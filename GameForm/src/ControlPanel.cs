/*
 * Builds the menu for the starting panel: a File menu whose New submenu has one entry per type
 * from GameBuilder.GameTypes, plus Exit, and a Help menu with About. Picking a game passes the new
 * game to CallAdd. Confirming Exit passes the panel itself to CallRemove, and GameFormBase.Remove
 * closes the form when it is given the control panel.
 */
using System;
using System.Windows.Forms;


using System.Drawing.Drawing2D;

using GameInterfaces;
using GameGraphicsHelpers;


namespace GameForm
{
	/// <summary>
	/// Control panel for choosing and starting games
	/// </summary>
	public class ControlPanel 
		: GameGraphicsHelpers.Panels.GraphicsPanelBase
		, IGameController
		, IExtendableGraphics
		, IExtendableGame
		, IGameRefreshable
	{
		public ControlPanel()
			: base()
		{
		}

		// Override: don't handle messages
		public override void Message(GameMessageBase gmb)
		{
		}

		/// <summary>
		/// Add our menu items for this Control 
		/// </summary>
		public override MainMenu GameMenu
		{
			get
			{
				// A fresh menu tree is built on every read, so each caller gets its own items.
				// Items appear in the order they are added here.
				MainMenu m = new MainMenu();
				MenuItem mi = new MenuItem();
				mi.Text = "File";
				m.MenuItems.Add(mi);

				MenuItem miNew = new MenuItem();
				miNew.Text = "New";
                mi.MenuItems.Add(miNew);
                
                // Each game type gets one New entry. If the list is empty, New has no subitems.
                Type[] types = GameBuilder.GameTypes();
                MenuItemGameCreate mItem;
                foreach(Type type in types)
                {
                    mItem = new MenuItemGameCreate(type);
                    // All entries share one handler, which tells them apart by the sender.
                    mItem.Click += new EventHandler(NewGameClick);
                    miNew.MenuItems.Add(mItem);
                }
				
				MenuItem miExit = new MenuItem();
				miExit.Text = "Exit Game";
				miExit.Click += new System.EventHandler(this.ExitClick);
				mi.MenuItems.Add(miExit);

				MenuItem miHelp = new MenuItem();
				miHelp.Text = "Help";
				m.MenuItems.Add(miHelp);

				MenuItem miAbout = new MenuItem();
				miAbout.Text = "About Games. . .";
				miAbout.Click += new System.EventHandler(this.AboutClick);
				miHelp.MenuItems.Add(miAbout);

				return m;
			}
		}

		/// <summary>
		/// User wants to exit the game, cleanup
		/// </summary>
		private void ExitClick(object sender, System.EventArgs e)
		{
			// Button2 (No) is the default, so pressing Enter without choosing does not exit.
			DialogResult dr = MessageBox.Show("Really Exit Application?", "Warning", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2);
			// Any answer but Yes, including closing the box, cancels the exit.
			if(dr != DialogResult.Yes)
				return;
			
			CallRemove(this);
		}

		/// <summary>
		/// Show the name of the games
		/// </summary>
		private void AboutClick(object sender, System.EventArgs e)
		{
			MessageBox.Show("Games");
		}

        private void NewGameClick(object sender, System.EventArgs e)
        {
            // The sender is the clicked entry. Its NewGame asks GameBuilder for an instance of the
            // type stored in that entry.
            MenuItemGameCreate item = sender as MenuItemGameCreate;
            CallAdd(item.NewGame);
        }


	}
}
