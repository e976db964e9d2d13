/*
 * Declares Runner as a subclass of Character that adds no members of its own.
 */
namespace Game
{
	public class Runner : Character
	{
	}
}
