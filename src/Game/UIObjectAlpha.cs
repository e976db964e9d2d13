using UnityEngine;

namespace Game
{
	/// <summary>
	/// Fades every widget of an object and its children.
	/// </summary>
	public class UIObjectAlpha : MonoBehaviour
	{
		private float _alpha = 1f;

		public float Alpha
		{
			get { return _alpha; }
			set
			{
				_alpha = value;
				foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
				{
					widget.alpha = value;
				}
			}
		}
	}
}
