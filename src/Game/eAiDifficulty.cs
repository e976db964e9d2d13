/*
 * Declares AI difficulty levels; Medium is the only one.
 */
namespace Game
{
	public enum eAiDifficulty
	{
		Medium,
	}
}
