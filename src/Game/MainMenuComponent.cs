/*
 * Main menu section ids; NoSelection is -1, so the first real section is 0.
 */
namespace Game
{
	public class MainMenuComponent
	{
		public enum ePlayMainMenuSection
		{
			NoSelection = -1,
			PlayNow,
			Season,
			Online,
		}

		public enum eExtrasMainMenuSection
		{
			NoSelection = -1,
			ManageRosters,
			Leaderboards,
		}
	}
}
