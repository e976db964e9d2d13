/*
 * Builds the view for a screen id; four ids get their own view class, which is also kept in a
 * static property for later lookups, and every other id gets a MainMenuView.
 */
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Makes the view of each screen, and keeps the views that other screens and popups ask for.
	/// </summary>
	public static class UIScreenFactory
	{
		public static LeagueLeadersView LeagueLeadersViewInstance { get; private set; }
		public static SeasonHubView SeasonHubViewInstance { get; private set; }
		public static CalendarView CalendarViewInstance { get; private set; }
		public static ManageRosterListView ManageRosterListViewInstance { get; private set; }

		public static UIScreenView CreateScreenView(UIScreenID screenId, Object prefab, GameObject destObj)
		{
			switch (screenId)
			{
				case UIScreenID.LeagueLeaders:
					// Assigns and returns in one step; a second LeagueLeaders view replaces the
					// stored one.
					return LeagueLeadersViewInstance = new LeagueLeadersView(screenId, prefab, destObj);
				case UIScreenID.SeasonHub:
					return SeasonHubViewInstance = new SeasonHubView(screenId, prefab, destObj);
				case UIScreenID.Calendar:
					return CalendarViewInstance = new CalendarView(screenId, prefab, destObj);
				case UIScreenID.ManageRosterList:
					return ManageRosterListViewInstance = new ManageRosterListView(screenId, prefab, destObj);
				default:
					// Not stored, so no static property reaches main menu views.
					return new MainMenuView(screenId, prefab, destObj);
			}
		}
	}
}
