/*
 * Declares a plain class with no fields, properties or methods of its own.
 */
namespace Game
{
	public class PitchData
	{
	}
}
