/*
 * A user, their game progress created along with them, and a roster-creation flag.
 */
namespace Game
{
	public class User
	{
		private readonly GameProgress _gameProgress = new GameProgress();

		public GameProgress GameProgress { get { return _gameProgress; } }
		public bool CanCreateNewRoster { get; set; }
	}
}
