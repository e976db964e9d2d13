using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// The user's progress: the active season and the game left in progress in each game mode.
	/// </summary>
	public class GameProgress
	{
		private readonly Dictionary<eGameMode, GameInProgress> _gamesInProgress = new Dictionary<eGameMode, GameInProgress>();

		public Season ActiveSeason { get; set; }

		public void SaveGameInProgress(eGameMode gameMode, GameInProgress game)
		{
			_gamesInProgress[gameMode] = game;
		}

		public string GetGameInfoString(eGameMode gameMode)
		{
			GameInProgress game;
			if (!_gamesInProgress.TryGetValue(gameMode, out game))
			{
				return string.Empty;
			}
			return string.Format("{0} {1} - {2} {3}, inning {4}", game.AwayTeam, game.AwayScore, game.HomeTeam, game.HomeScore, game.Inning);
		}
	}
}
