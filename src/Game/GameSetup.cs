/*
 * Holds a game's mode, a roster download popup string and an opponent's gamer tag.
 */
namespace Game
{
	public class GameSetup
	{
		public eGameMode GameMode { get; set; }
		public string RosterDownloadCompletePoupupString { get; set; }
		public string OpponentGamerTag { get; set; }
	}
}
