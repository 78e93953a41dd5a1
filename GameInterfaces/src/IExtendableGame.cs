namespace GameInterfaces
{
	/// <summary>
	/// Every extendable game is also refreshable, so it must implement RefreshEventHandler.
	/// </summary>
	public interface IExtendableGame : IGameRefreshable
	{
		// These are IExtendableGame objects.  When you create new objects, 
		// or you can determine when a new IGame or IHardwareSupport 
		// object has started, or you want to remove references to objects
		// that are no longer being used by the game framework, use these methods.
		void Add(IExtendableGame ieg);
		/// <summary>
		/// Add and Remove take the same type, so graphics objects can be registered alongside
		/// games.
		/// </summary>
		void Remove(IExtendableGame ieg);

		// You want to do message handling... 
		IGameMessage GameMessage { get;	}

		// This interface defines support that all games should have access to,
		// the interesting thing is that, in a rule set between on-line players
		// these are the things that need to be consistant, like graphics
		// hardware.
		IGameCulture GameCulture { get; }
	}
}
