namespace GameInterfaces
{
	// A RefreshEventHandler is a function signature that receives an extensible game and some arguments.
	// You can define your own interface that takes game objects as parameters, make your classes 
	// inherit from GameRefreshArgsBase and have your own signatures based on some composition of your
	// own refresh events.
	public delegate void RefreshEventHandler(IExtendableGame sender, GameRefreshArgsBase g);

	// IGameRefreshable defines objects that can act on other objects to refresh their state.
	public interface IGameRefreshable
	{
		/// <summary>
		/// Matches the RefreshEventHandler delegate signature, so it can be subscribed as that
		/// delegate.
		/// </summary>
		void RefreshEventHandler(IExtendableGame sender, GameRefreshArgsBase g);
	}
}
