/*
 * Game modes: Exhibition, the default, then Season, Ranked and Friendly.
 */
namespace Game
{
	public enum eGameMode
	{
		Exhibition,
		Season,
		Ranked,
		Friendly,
	}
}
