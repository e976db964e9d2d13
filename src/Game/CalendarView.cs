using UnityEngine;

namespace Game
{
	public class CalendarView : UIScreenView
	{
		public CalendarView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
			: base(uiScreenId, prefab, destObj)
		{
		}

		/// <summary>
		/// The day of the year, from 1, up to which the calendar simulates games.
		/// </summary>
		public int SimGameDay { get; set; }
	}
}
