using System;
using System.Reflection;
using GameHelpers;

namespace GameInterfaces
{
	public abstract class GameBuilder
	{
		/// <summary>
		/// The only constructor is private, so no other type can derive from or instantiate this
		/// class; members are static.
		/// </summary>
		private GameBuilder()
		{

		}

		// Use the GameName to find the game type in your assembly and return
		// a valid IGame.
		public static IGame GetGame(string gameName)
		{
			// Returns null when the created object does not implement IGame.
			return ClassLoader.CreateInstance(gameName) as IGame;
		}

		public static Type[] GameTypes()
		{
			// Loads the contract assembly by its simple name and lists its types that match IGame.
			Assembly a = Assembly.Load("GameInterfaces");
			Type t = a.GetType("GameInterfaces.IGame");
			return TypeLoader.GetTypes(a, t);
		}


	}
}
