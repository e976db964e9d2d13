/*
 * Handedness choices: Right, the default, Left, or Switch.
 */
namespace Game
{
	public enum eHandedness
	{
		Right,
		Left,
		Switch,
	}
}
