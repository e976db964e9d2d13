/*
 * A scene manager that owns the screens' single FocusController and the shared background object
 * that screens show or hide.
 */
using UnityEngine;

namespace Game
{
	public class UIScreenViewMgr : ManagerSingleton<UIScreenViewMgr>
	{
		[SerializeField]
		private GameObject _commonBackground;

		private readonly FocusController _focusController = new FocusController();

		public FocusController FocusController { get { return _focusController; } }
		public GameObject CommonBackground { get { return _commonBackground; } }
	}
}
