/*
 * Holds serialized per-controller animation data and returns the first entry whose ControllerName
 * matches, or a new empty AnimationData when none does.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class AIManager : ManagerSingleton<AIManager>
	{
		[SerializeField]
		private List<AnimationData> _animationData = new List<AnimationData>();

		public AnimationData GetDataForController(string controllerName)
		{
			return _animationData.Find(data => data.ControllerName == controllerName) ?? new AnimationData();
		}
	}
}
