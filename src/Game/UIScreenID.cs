/*
 * Names the five user interface screens that the screen views are constructed with.
 */
namespace Game
{
	public enum UIScreenID
	{
		MainMenu,
		LeagueLeaders,
		SeasonHub,
		Calendar,
		ManageRosterList,
	}
}
