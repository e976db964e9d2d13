/*
 * Screen view built entirely through its UIScreenView base, also storing the selected roster's
 * name as a settable string.
 */
using UnityEngine;

namespace Game
{
	public class ManageRosterListView : UIScreenView
	{
		public ManageRosterListView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
			: base(uiScreenId, prefab, destObj)
		{
		}

		public string SelectedRoster { get; set; }
	}
}
