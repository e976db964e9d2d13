/*
 * Declares a class with no fields, methods or constructors of its own.
 */
namespace Game
{
	public class AIPitcherSubstitutionController
	{
	}
}
