/*
 * Holds one compile-time constant, set to true, for having a UI focus controller.
 */
namespace Game
{
	public static class UIConfig
	{
		public const bool HasUIFocusController = true;
	}
}
