using System.Windows.Forms;

namespace GameInterfaces
{
	// This is the thing that the user resource that you've
	// purchased will display
	public interface IGameGraphics
	{
		/// <summary>
		/// Windows Forms control hosted by the framework to show the game.
		/// </summary>
		Control GameControl { get; }
		MainMenu GameMenu { get; }
	}
}
