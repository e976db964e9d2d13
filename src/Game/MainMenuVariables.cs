/*
 * Holds the main menu prefab's inspector references and relays animation-clip callbacks to
 * listeners as typed events.
 */
using System;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The parts of the main menu prefab that MainMenuView drives.
	/// </summary>
	public class MainMenuVariables : MonoBehaviour
	{
		public enum eAnimationControllerType
		{
			Menu2D,
		}

		public enum eAnimationList
		{
			Intro,
			Outro,
			SubMenuOutro,
		}

		[SerializeField]
		private UILabel _menuTitle;
		[SerializeField]
		private GameObject _menuContainer;
		[SerializeField]
		private GameObject _subMenuContainer;
		[SerializeField]
		private GameObject _mainMenuRenderer;
		[SerializeField]
		private Animator[] _animationController;

		/// <summary>
		/// Starts with an empty delegate, so raising it needs no null check.
		/// </summary>
		public event Action<eAnimationList> OnAnimationFinished = delegate { };

		public UILabel MenuTitle { get { return _menuTitle; } }
		public GameObject MenuContainer { get { return _menuContainer; } }
		public GameObject SubMenuContainer { get { return _subMenuContainer; } }
		public GameObject MainMenuRenderer { get { return _mainMenuRenderer; } }
		public Animator[] AnimationController { get { return _animationController; } }

		/// <summary>
		/// Hack for callback triggered by an animation clip.
		/// </summary>
		public void OnAnimationCallback(int animationId)
		{
			// The clip's integer is cast straight to eAnimationList, so it must follow the enum
			// order: 0 Intro, 1 Outro, 2 SubMenuOutro; any other number goes out as an unnamed
			// enum value.
			OnAnimationFinished((eAnimationList)animationId);
		}
	}
}
