/*
 * Declares a plain class, not marked Serializable, with no fields or methods.
 */
namespace Game
{
	public class FenceSimpleCollisionDetection
	{
	}
}
