using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// What a device focuses, and the group of objects its focus moves among.
	/// </summary>
	public class FocusData
	{
		public GameObject Focus { get; set; }
		public List<List<GameObject>> Group { get; set; }
	}
}
