/*
 * Maps a team position to its short label by enum index, so the array's order must match
 * eRBITeamPosition's values.
 */
namespace Game
{
	public static class RBITeamPositionExt
	{
		private static readonly string[] _shortNames = { "SP", "RP", "C", "1B", "2B", "3B", "SS", "LF", "CF", "RF", "DH" };

		public static string GetPositionShortName(eRBITeamPosition position)
		{
			return _shortNames[(int)position];
		}
	}
}
