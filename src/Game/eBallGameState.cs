/*
 * Game state values; Uninitialized, the default, is the only one.
 */
namespace Game
{
	public enum eBallGameState
	{
		Uninitialized,
	}
}
