/*
 * Holds a game's two team names, their two scores and its current inning.
 */
namespace Game
{
	public class GameInProgress
	{
		public string HomeTeam;
		public string AwayTeam;
		public int HomeScore;
		public int AwayScore;
		public int Inning;
	}
}
