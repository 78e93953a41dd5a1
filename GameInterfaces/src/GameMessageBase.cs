namespace GameInterfaces
{
	// Game messages provide feedback to the user in the status panel.   GameMessageBase is just a 
	// polymorphic place holder for now, although you could use it to send graphics to, or integrate
	// with resources other than the status panel.  It's also useful for GameData, which has a 
	// target player, but is being forwarded by the game to the other players.
	public abstract class GameMessageBase
	{
		/// <summary>
		/// Status panel text; every message type must supply a string form.
		/// </summary>
		public abstract string Message
		{
			get;
		}
	}
}
