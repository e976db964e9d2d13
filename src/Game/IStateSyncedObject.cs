/*
 * Declares an interface with no members, so implementing it requires nothing at all.
 */
namespace Game
{
	public interface IStateSyncedObject
	{
	}
}
