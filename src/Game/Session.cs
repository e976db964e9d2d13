/*
 * A session that owns its main User, created along with it.
 */
namespace Game
{
	public class Session
	{
		private readonly User _mainUser = new User();

		public User MainUser { get { return _mainUser; } }
	}
}
