namespace Game
{
	public static class SeasonTypeExt
	{
		/// <summary>
		/// The number of games a team plays in a season of that type.
		/// </summary>
		public static int GetLength(eSeasonType seasonType)
		{
			switch (seasonType)
			{
				case eSeasonType.Half:
					return 81;
				case eSeasonType.Short:
					return 30;
				default:
					return 162;
			}
		}
	}
}
