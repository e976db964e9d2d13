using UnityEngine;

namespace Game
{
	public class SeasonHubView : UIScreenView
	{
		private const string kBoundingBarName = "BoundingBar";

		public SeasonHubView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
			: base(uiScreenId, prefab, destObj)
		{
		}

		/// <summary>
		/// Hides the bars that bound the postseason places in the standings.
		/// </summary>
		public void HideAllBoundingBars()
		{
			foreach (UISprite sprite in uiObject.GetComponentsInChildren<UISprite>())
			{
				if (sprite.name.StartsWith(kBoundingBarName))
				{
					sprite.gameObject.SetActive(false);
				}
			}
		}
	}
}
