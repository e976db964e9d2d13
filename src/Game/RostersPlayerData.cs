namespace Game
{
	/// <summary>
	/// A player of a roster as the manage rosters list shows him: his place and his season's batting or pitching.
	/// </summary>
	public class RostersPlayerData
	{
		public eRBITeamPosition Position { get; set; }
		public int LineupNumber { get; set; }
		public string PlayerName { get; set; }
		public bool EmptyStatsEntry { get; set; }
		public bool ForceBatterDisplay { get; set; }
		public bool IsOutOfPosition { get; set; }
		public eHandedness Handedness { get; set; }
		public eHandedness ThrowSide { get; set; }

		public int GamesPlayed { get; set; }
		public int AtBats { get; set; }
		public string Average { get; set; }
		public int HomeRuns { get; set; }
		public int RunsBattedIn { get; set; }
		public int StolenBases { get; set; }

		public int GamesPlayedPitcher { get; set; }
		public float StaminaMin { get; set; }
		public float StaminaMax { get; set; }
		public string InningsPitched { get; set; }
		public string EarnedRunAverage { get; set; }
		public int StrikeOuts { get; set; }
		public string WalksHitsInningsPitched { get; set; }

		public string GetPositionText(bool isPitcherPosition)
		{
			return RBITeamPositionExt.GetPositionShortName(Position);
		}
	}
}
