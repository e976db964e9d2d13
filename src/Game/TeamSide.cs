/*
 * Names the two sides of a game as an enum, Home first, then Away.
 */
namespace Game
{
	public enum TeamSide
	{
		Home,
		Away,
	}
}
