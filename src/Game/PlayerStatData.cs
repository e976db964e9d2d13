/*
 * A league leader row's data, with the season stats held in float arrays indexed by the
 * screen-column enums and formatted per column for display.
 */
using System.Globalization;

namespace Game
{
	/// <summary>
	/// A league leader: his rank, team, position and the season's numbers of each column of the leaders screen.
	/// </summary>
	public class PlayerStatData
	{
		public enum PitchingScreenStats
		{
			Wins,
			Losses,
			EarnedRunAverage,
			Games,
			GamesStarted,
			Saves,
			InningsPitched,
			Hits,
			Runs,
			EarnedRuns,
			HomeRuns,
			Walks,
			StrikeOuts,
			WalksHitsInningsPitched,
			BattingAverageAgainst,
		}

		public enum BattingScreenStats
		{
			Games,
			AtBats,
			Runs,
			Hits,
			Doubles,
			Triples,
			HomeRuns,
			RunsBattedIn,
			Walks,
			StrikeOuts,
			StolenBases,
			CaughtStealing,
			Average,
			OnBasePercentage,
			Slugging,
		}

		public int RankNumber { get; set; }
		public string PlayerTeam { get; set; }
		public eRBITeamPosition Position { get; set; }
		public string PlayerFirstName { get; set; }
		public string PlayerLastName { get; set; }
		public float[] PitchingStats { get; set; }
		public float[] BattingStats { get; set; }

		public string GetPitchingStats(PitchingScreenStats stat)
		{
			// PitchingStats needs an entry for each column; the enum value is the index, so
			// EarnedRunAverage reads element 2.
			float value = PitchingStats[(int)stat];
			switch (stat)
			{
				case PitchingScreenStats.EarnedRunAverage:
				case PitchingScreenStats.WalksHitsInningsPitched:
					// Two decimals, so 3.456 shows as 3.46.
					return value.ToString("0.00", CultureInfo.InvariantCulture);
				case PitchingScreenStats.InningsPitched:
					// One decimal, so 180.33 shows as 180.3.
					return value.ToString("0.0", CultureInfo.InvariantCulture);
				case PitchingScreenStats.BattingAverageAgainst:
					return Rate(value);
				default:
					return value.ToString("0", CultureInfo.InvariantCulture);
			}
		}

		public string GetBattingStats(BattingScreenStats stat)
		{
			float value = BattingStats[(int)stat];
			// Average, OnBasePercentage and Slugging are the last three enum values, so the >=
			// test sends only them to Rate; counts round to whole numbers, so 24.6 shows as 25.
			return stat >= BattingScreenStats.Average ? Rate(value) : value.ToString("0", CultureInfo.InvariantCulture);
		}

		// Baseball writes rates without the leading zero: .312
		private static string Rate(float value)
		{
			// Values of 1 or more keep their integer digits, so 1.5 shows as 1.500.
			return value.ToString(".000", CultureInfo.InvariantCulture);
		}
	}
}
