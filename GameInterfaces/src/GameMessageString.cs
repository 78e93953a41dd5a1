/*
 * Carries a fixed string, set once at construction, as the Message.
 */
namespace GameInterfaces
{
	public class GameMessageString : GameMessageBase
	{
		private string m_message;
		public override string Message { get { return m_message; } }
		public GameMessageString(string message)
		{
			m_message = message;
		}
	}
}
