/*
 * Declares an enum type that names no values at all.
 */
namespace Game
{
	public enum eDefensePosition
	{
	}
}
