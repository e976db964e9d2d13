using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The league data of the season simulation: its teams, and the roster that is active.
	/// </summary>
	public class SimulationDataManager : ManagerSingleton<SimulationDataManager>
	{
		private const string kActiveRosterKey = "ActiveRoster";
		private const string kDefaultRoster = "Default";

		[SerializeField]
		private List<CYVERATeamInfo> _teams = new List<CYVERATeamInfo>();

		public string ActiveRoster { get; private set; }

		public CYVERATeamInfo GetCYVERATeamInfo(string team)
		{
			return _teams.Find(info => info.Abbreviation == team);
		}

		public void LoadAndSetActiveRoster()
		{
			ActiveRoster = PlayerPrefs.GetString(kActiveRosterKey, kDefaultRoster);
		}
	}
}
