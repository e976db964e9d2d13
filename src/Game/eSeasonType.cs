/*
 * Names three season types; SeasonTypeExt.GetLength maps Half to 81 games, Short to 30, and Full,
 * through its default case, to 162.
 */
namespace Game
{
	public enum eSeasonType
	{
		Full,
		Half,
		Short,
	}
}
