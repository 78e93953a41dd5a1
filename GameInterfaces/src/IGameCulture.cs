using System.Globalization;

namespace GameInterfaces
{
	// Your game will need to support both localization, and of course currency exchanges.
	public interface IGameCulture
	{
		// CurrentGameCulture is the culture used in your game,
		CultureInfo CurrentGameCulture { get; set; }
	}
}
