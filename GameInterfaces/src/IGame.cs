namespace GameInterfaces
{
	// A game that the control panel can list and start; GameBuilder finds its classes by this type.
	public interface IGame : IExtendableGame
	{
	}
}
