/*
 * Whether a season is full or a stand-alone postseason.
 */
namespace Game
{
	public enum eSeasonKind
	{
		FullSeason,
		StandAlonePostSeason,
	}
}
