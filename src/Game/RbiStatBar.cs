using UnityEngine;

namespace Game
{
	/// <summary>
	/// A bar that shows a stat: its length, from its base width, and how full it is.
	/// </summary>
	public class RbiStatBar : MonoBehaviour
	{
		[SerializeField]
		private UIProgressBar _statProgressBar;
		[SerializeField]
		private UIWidget _background;
		[SerializeField]
		private int _baseWidth = 100;

		public UIProgressBar StatProgressBar { get { return _statProgressBar; } }
		public int BaseWidth { get { return _baseWidth; } }

		public void SetWidth(int width)
		{
			_background.width = width;
		}
	}
}
