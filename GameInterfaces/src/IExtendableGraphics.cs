/*
 * Extendable game that also exposes graphics for displaying it.
 */
namespace GameInterfaces
{
	public interface IExtendableGraphics : IExtendableGame, IGameRefreshable
	{
		// Display the game
		IGameGraphics GameGraphics { get; }
	}
}
