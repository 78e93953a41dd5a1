namespace GameInterfaces
{
	// This is just a place holder, any class you can think of as having specific parameters
	// should inherit from GameRefreshArgsBase class.  These classes are used by 
	// IGameRefreshable.RefreshEventHandler.
	public abstract class GameRefreshArgsBase
	{
	}
}
