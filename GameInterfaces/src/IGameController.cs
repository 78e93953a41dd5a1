namespace GameInterfaces
{
	// The host that games are added to: it takes their messages and holds the game culture.
	public interface IGameController : IExtendableGame, IGameCulture, IGameMessage
	{
	}
}
