using System;
using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// The timings of the animation states of one animator controller.
	/// </summary>
	[Serializable]
	public class AnimationData
	{
		[Serializable]
		public class Data
		{
			public string StateName;
			public float ExitTime;
		}

		public string ControllerName;
		public List<Data> States = new List<Data>();

		public Data GetAnimationData(string stateName)
		{
			return States.Find(state => state.StateName == stateName);
		}
	}
}
