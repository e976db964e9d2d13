/*
 * A menu button renderer: SetData sets the button's label text, and the swipe is the GameObject's
 * Animation component, which is played and polled when present.
 */
using UnityEngine;

namespace Game
{
	/// <summary>
	/// A menu button showing a CommonButtonData.
	/// </summary>
	public class UICommonRenderer : UIRenderer<CommonButtonData>
	{
		public enum eButtonSwipeAnimations
		{
		}

		[SerializeField]
		private UILabel _label;

		public bool IsAnimating
		{
			get
			{
				// Without an Animation component it reports not animating.
				Animation swipe = GetComponent<Animation>();
				return swipe != null && swipe.isPlaying;
			}
		}

		public override void SetData(CommonButtonData obj)
		{
			_label.text = obj.Label;
		}

		public void PlayAnimation(eButtonSwipeAnimations animation)
		{
			Animation swipe = GetComponent<Animation>();
			if (swipe != null)
			{
				swipe.Play();
			}
		}
	}
}
