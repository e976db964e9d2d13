using System;
using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// The 3D stadium behind the front end menus, and the animations its controllers last played.
	/// </summary>
	public class FrontEndSceneManager : ManagerSingleton<FrontEndSceneManager>
	{
		public enum eAnimationControllerType
		{
			Stadium,
		}

		public enum eAnimationList
		{
			NoAnimation,
			DoorsOpen,
			Intro,
		}

		private readonly Dictionary<eAnimationControllerType, eAnimationList> _currentStates = new Dictionary<eAnimationControllerType, eAnimationList>();

		public event Action<eAnimationList> On3dSceneAnimationFinished = delegate { };

		public eAnimationList GetCurrentAnimatorState(eAnimationControllerType controllerType)
		{
			eAnimationList state;
			return _currentStates.TryGetValue(controllerType, out state) ? state : eAnimationList.NoAnimation;
		}

		/// <summary>
		/// Hack for callback triggered by an animation clip of the stadium.
		/// </summary>
		public void OnAnimationCallback(int animationId)
		{
			_currentStates[eAnimationControllerType.Stadium] = (eAnimationList)animationId;
			On3dSceneAnimationFinished((eAnimationList)animationId);
		}
	}
}
