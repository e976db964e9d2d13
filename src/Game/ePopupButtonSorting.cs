/*
 * Whether popup buttons are laid out vertically or horizontally.
 */
namespace Game
{
	public enum ePopupButtonSorting
	{
		Vertical,
		Horizontal,
	}
}
