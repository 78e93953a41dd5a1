namespace GameInterfaces
{
	// Send messages from your game in the form of a GameMessageBase class.
	public interface IGameMessage
	{
		/// <summary>
		/// Takes the base type so richer message kinds fit without changing this signature.
		/// </summary>
		void Message(GameMessageBase gmb);
	}
}
