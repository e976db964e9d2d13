/*
 * The league leaders screen: a pitching-or-batting flag and focusing a stat row by index.
 */
using UnityEngine;

namespace Game
{
	public class LeagueLeadersView : UIScreenView
	{
		public LeagueLeadersView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
			: base(uiScreenId, prefab, destObj)
		{
		}

		public bool ShowPitchingStats { get; set; }

		/// <summary>
		/// Passes force false, so the focus moves only while the shared FocusController is active.
		/// </summary>
		public void SetPlayerStatsFocus(int index)
		{
			LeagueLeadersRenderer row = uiObject.GetComponentsInChildren<LeagueLeadersRenderer>()[index];
			UIScreenViewMgr.Instance.FocusController.SetFocus(row.gameObject, PrimaryDevice, true, false);
		}
	}
}
