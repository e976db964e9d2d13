using UnityEngine;

namespace Game
{
	/// <summary>
	/// A button prompt of the prompt bar: the button's icon and what it does.
	/// </summary>
	public class ButtonPrompt : MonoBehaviour
	{
		public enum Position
		{
			Left,
			Center,
			Right,
			CenterAlone,
		}

		[SerializeField]
		protected UISprite _uiSprite;
		[SerializeField]
		protected UILabel _uiLabel;
		[SerializeField]
		protected Color _inactiveSpriteColor = new Color(1f, 1f, 1f, 0.5f);
		[SerializeField]
		protected Color _inactiveTextColor = Color.gray;

		public PromptType Type { get; private set; }

		public ButtonPrompt Init(PromptType type, string text)
		{
			Type = type;
			if (_uiLabel != null)
			{
				_uiLabel.text = text;
			}
			return this;
		}

		/// <summary>
		/// Shows the prompt's button icon; where it stands in the bar does not change it.
		/// </summary>
		public virtual void SetSprite(Position pos)
		{
			if (_uiSprite != null)
			{
				_uiSprite.spriteName = Type.ToString();
			}
		}

		public virtual void SetUsable(bool usable)
		{
			if (_uiSprite != null)
			{
				_uiSprite.color = usable ? Color.white : _inactiveSpriteColor;
			}
			if (_uiLabel != null)
			{
				_uiLabel.color = usable ? Color.white : _inactiveTextColor;
			}
		}
	}
}
