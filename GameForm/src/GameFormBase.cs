/*
 * Hosts one game view at a time above a status bar, starting with the control panel. Add swaps in
 * any game that also exposes IExtendableGraphics and takes over its control and menu. Remove
 * either returns to the control panel and disposes the game's control or, when given the control
 * panel, closes the form. Messages go to the status bar, and resizing refits the current control
 * to the space left by the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using GameInterfaces;
using GameGraphicsHelpers;
using GameGraphicsHelpers.Status;

namespace GameForm
{
	/// <summary>
	/// Base Class for the game form
	/// This will coordinate drawing and popping to/from the game stack
	/// </summary>
	public class GameFormBase
        : System.Windows.Forms.Form
        , IGameController, IExtendableGraphics
        , IExtendableGame, IGameRefreshable
        , IGameGraphics
        , IGameCulture
        , IGameMessage
	{
		/// <summary>
		/// This holds whatever view is shown now. SizeControls and Remove read the control to fit
		/// or drop from here.
		/// </summary>
		protected IExtendableGraphics m_currentGraphics;
		protected ControlPanel m_controlPanel;
		protected GameStatusBarBase m_statusBar;

		public GameFormBase()
		{
			InitializeComponent();
			m_controlPanel = new ControlPanel();
			m_currentGraphics = m_controlPanel;
			// The form is handed to the panel the same way Add below hands it to each new game.
			m_controlPanel.Add(this);
			this.Controls.Add(m_controlPanel);
			this.Menu = m_controlPanel.GameGraphics.GameMenu;

			m_statusBar = new GameStatusBar();
			this.Controls.Add(m_statusBar);
		}

		#region IGameController
		public virtual void RefreshEventHandler(IExtendableGame sender, GameRefreshArgsBase g)
		{
		}
		public virtual IGameCulture GameCulture
		{ get { return this; } }
		public virtual CultureInfo CurrentGameCulture
		{
			set { }
			// The setter ignores values, so the culture always reads as invariant.
			get { return CultureInfo.InvariantCulture; }
		}
		public virtual IGameMessage GameMessage
		{ get { return this; } }
        public virtual void Message(GameMessageBase gmb)
        {
			// Each game message becomes a status bar entry.
			m_statusBar.Add(gmb.Message);
		}
		#endregion

		#region IExtendableGame
		public virtual void Add(IExtendableGame ieg)
		{
			IExtendableGraphics iegraphics = ieg as IExtendableGraphics;
			// A game without graphics is ignored and the current view stays in place.
			if(iegraphics == null)
				return;
			// The old control has to come out before the swap, because afterwards
			// m_currentGraphics no longer refers to it.
			this.Controls.Remove(m_currentGraphics.GameGraphics.GameControl);
			m_currentGraphics = iegraphics;
			this.Menu = iegraphics.GameGraphics.GameMenu;
			iegraphics.Add(this);
			this.Controls.Add(m_currentGraphics.GameGraphics.GameControl);
			SizeControls();
		}

		public virtual void Remove(IExtendableGame ieg)
		{
			// Any other argument takes the else branch, which removes whatever view is current,
			// whether or not it is ieg.
			if(ieg == m_controlPanel)
				this.Close();
			else
			{
				// The game's control is not used again, so it is disposed once the panel is back.
				Control game = m_currentGraphics.GameGraphics.GameControl;
				this.Controls.Remove(game);
				m_currentGraphics = m_controlPanel;
				this.Menu = m_controlPanel.GameMenu;
				this.Controls.Add(m_controlPanel);
				SizeControls();
				game.Dispose();
			}
		}
		#endregion

		#region IGameGraphics
		public virtual IGameGraphics GameGraphics
		{ get { return this; } }
		public virtual Control GameControl
		{ get { return this; } }
		public virtual MainMenu GameMenu
		{ get { return this.Menu; } }
		#endregion

		#region Private Area
		/// <summary>
		/// Resize and position our control(s)
		/// </summary>
		protected virtual void SizeControls()
		{
			// Any exception while sizing is swallowed, so a resize never propagates an error.
			try
			{
				Control c = m_currentGraphics.GameGraphics.GameControl;
				// The control fills the client area minus the status bar. For example, a client
				// area of 800x600 with a 22-pixel bar gives a control of 800x578.
				c.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - m_statusBar.Size.Height);
				c.Invalidate(); 
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Fit Controls
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize( e );
			// Refitting after the base handler lets the control track every change in the form's
			// size.
			SizeControls();
		}
		#endregion

		#region disposal and design stuff
		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		///  Form Designer Code. Dont modify
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// GameFormBase
			// 
			this.Text = "GameFormBase";
		}
		#endregion



	}
}
