/*
 * Lists the user interface event kinds: screens entered and left, item, sub-menu and back
 * selections, and two intro completions.
 */
namespace Game
{
	public enum UIEventID
	{
		eScreenEntered,
		eScreenLeft,
		eItemSelection,
		eSubMenuItemSelection,
		eBackSelection,
		eIntroAnimationComplete,
		eStadiumIntroFinished,
	}
}
