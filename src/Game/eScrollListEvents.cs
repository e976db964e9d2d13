/*
 * Scroll list item events: selected, focused and unfocused.
 */
namespace Game
{
	public enum eScrollListEvents
	{
		ItemSelected,
		ItemFocused,
		ItemUnfocused,
	}
}
