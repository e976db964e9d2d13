/*
 * Header row for the roster stat columns. Awake fills every header label with its localized title.
 * SetPitcherOrBatterMode then shows either the six pitcher headers or the six batter headers,
 * never both at once.
 */
using UnityEngine;

namespace Game
{
	public class ManageRosterStats : MonoBehaviour
	{
		#region Unity Hooks

		private void Awake()
		{
			// Titles are set once when the object wakes. The batter and pitcher games-played
			// headers use the same localized string.
			_gamesPlayed.text = UILocalization.kChoosePitcherGamesPlayedTitle;
			_atBats.text = UILocalization.kPlayerStatsAtBats;
			_battingAverage.text = UILocalization.kPlayerStatsBattingAvg;
			_homeRuns.text = UILocalization.kPlayerStatsHomeRuns;
			_runsBattedIn.text = UILocalization.kPlayerStatsRunsBattedIn;
			_stolenBases.text = UILocalization.kPlayerStatsStolenBases;
			_gamesPlayedPitcher.text = UILocalization.kChoosePitcherGamesPlayedTitle;
			_stamina.text = UILocalization.kChoosePitcherStaminaTitle;
			_inningsPitched.text = UILocalization.kChoosePitcherInningsPitchedTitle;
			_earnedRunAverage.text = UILocalization.kChoosePitcherEarnedRunsAverageTitle;
			_strikeOuts.text = UILocalization.kChooseStrikesOutTitle;
			_walksHitsInningsPitched.text = UILocalization.kChooseWHIPTitle;
		}

		#endregion

		#region Public voids

		/// <summary>
		/// Shows either the pitcher or the batter stat headers
		/// </summary>
		public void SetPitcherOrBatterMode(bool isPitcherMode)
		{
			// Batter headers follow the negated flag and pitcher headers follow the flag itself.
			// Passing true shows the stamina, innings, earned run average, strikeout, WHIP and
			// pitcher games labels.
			_atBats.gameObject.SetActive(!isPitcherMode);
			_battingAverage.gameObject.SetActive(!isPitcherMode);
			_homeRuns.gameObject.SetActive(!isPitcherMode);
			_runsBattedIn.gameObject.SetActive(!isPitcherMode);
			_stolenBases.gameObject.SetActive(!isPitcherMode);
			_gamesPlayed.gameObject.SetActive(!isPitcherMode);
			_stamina.gameObject.SetActive(isPitcherMode);
			_inningsPitched.gameObject.SetActive(isPitcherMode);
			_earnedRunAverage.gameObject.SetActive(isPitcherMode);
			_strikeOuts.gameObject.SetActive(isPitcherMode);
			_walksHitsInningsPitched.gameObject.SetActive(isPitcherMode);
			_gamesPlayedPitcher.gameObject.SetActive(isPitcherMode);

		}

		#endregion
		/// <summary>
		/// Every label is assigned in the inspector and used without null checks in Awake and
		/// SetPitcherOrBatterMode, so all twelve must be set.
		/// </summary>
		[SerializeField]
		private UILabel _gamesPlayed;
		[SerializeField]
		private UILabel _atBats;
		[SerializeField]
		private UILabel _battingAverage;
		[SerializeField]
		private UILabel _homeRuns;
		[SerializeField]
		private UILabel _runsBattedIn;
		[SerializeField]
		private UILabel _stolenBases;
		[SerializeField]
		private UILabel _gamesPlayedPitcher;
		[SerializeField]
		private UILabel _stamina;
		[SerializeField]
		private UILabel _inningsPitched;
		[SerializeField]
		private UILabel _earnedRunAverage;
		[SerializeField]
		private UILabel _strikeOuts;
		[SerializeField]
		private UILabel _walksHitsInningsPitched;
	}
}
