/*
 * A mobile on-screen button prompt whose artwork depends on its slot. SetSprite hides the icon and
 * label and starts a coroutine that waits one frame. The coroutine then fills in any missing icon,
 * button or label references from child objects. It assigns the slot's sprite names to the icon
 * and to the button's normal, hover and pressed states. The right slot reuses the left artwork,
 * mirrored by a half turn around Y.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
	public class MobileButtonPrompt : ButtonPrompt
	{
		#region inspector
		[SerializeField]
		private UIButton _uiButton;

		[SerializeField]
		private string _uiSpriteLeft;
		[SerializeField]
		private string _uiSpriteLeftPressed;
		[SerializeField]
		private string _uiSpriteCenter;
		[SerializeField]
		private string _uiSpriteCenterPressed;
		[SerializeField]
		private string _uiSpriteCenterAlone;
		[SerializeField]
		private string _uiSpriteCenterAlonePressed;
		#endregion

		#region Public Members

		public UIButton Button { get { return _uiButton; } set { _uiButton = value; } }
		public string SpriteLeft { get { return _uiSpriteLeft; } set { _uiSpriteLeft = value; } }
		public string SpriteLeftPressed { get { return _uiSpriteLeftPressed; } set { _uiSpriteLeftPressed = value; } }
		public string SpriteCenter { get { return _uiSpriteCenter; } set { _uiSpriteCenter = value; } }
		public string SpriteCenterPressed { get { return _uiSpriteCenterPressed; } set { _uiSpriteCenterPressed = value; } }
		public string SpriteCenterAlone { get { return _uiSpriteCenterAlone; } set { _uiSpriteCenterAlone = value; } }
		public string SpriteCenterAlonePressed { get { return _uiSpriteCenterAlonePressed; } set { _uiSpriteCenterAlonePressed = value; } }

		public override void SetSprite(Position pos)
		{
			// Both are hidden until the coroutine has picked the new sprites, so the old artwork
			// does not show during the waiting frame.
			if (_uiSprite != null)
			{
				_uiSprite.enabled = false;
			}
			if (_uiLabel != null)
			{
				_uiLabel.enabled = false;
			}
			// The coroutine only runs while this GameObject is active.
			StartCoroutine(SetSpriteCoroutine(pos));
		}

		/// <summary>
		/// Usable prompts get a white icon and a fixed blue label. Unusable prompts take the
		/// inactive colours held by the base class.
		/// </summary>
		public override void SetUsable(bool usable)
		{
			if (usable)
			{
				_uiSprite.color = Color.white;
				_uiLabel.color = new Color(0, 0.1015625f, 0.40234375f, 1f);
			}
			else
			{
				_uiSprite.color = _inactiveSpriteColor;
				_uiLabel.color = _inactiveTextColor;
			}
		}

		#endregion

		#region Private Methods

		private IEnumerator SetSpriteCoroutine(Position pos)
		{
			yield return null; // wait for 1 frame to allow the object's Awake() to be called
			if (_uiSprite == null)
			{
				_uiSprite = gameObject.transform.FindChild("icon").gameObject.GetComponent<UISprite>();
			}
			if (_uiButton == null)
			{
				_uiButton = GetComponentInChildren<UIButton>();
			}
			if (_uiLabel == null)
			{
				_uiLabel = GetComponentInChildren<UILabel>();
			}
			_uiSprite.enabled = true;
			_uiLabel.enabled = true;
			// Rotations are reset on every call, so a prompt that was previously on the right does
			// not stay mirrored after moving.
			gameObject.transform.rotation = Quaternion.identity;
			_uiLabel.gameObject.transform.localRotation = Quaternion.identity;
			switch (pos)
			{
				case Position.Left:
					_uiSprite.spriteName = _uiSpriteLeft;
					_uiButton.normalSprite = _uiSpriteLeft;
					// Hover uses the normal sprite, so hovering changes nothing visible.
					_uiButton.hoverSprite = _uiSpriteLeft;
					_uiButton.pressedSprite = _uiSpriteLeftPressed;
					break;
				case Position.Center:
					_uiSprite.spriteName = _uiSpriteCenter;
					_uiButton.normalSprite = _uiSpriteCenter;
					_uiButton.hoverSprite = _uiSpriteCenter;
					_uiButton.pressedSprite = _uiSpriteCenterPressed;
					break;
				case Position.Right:
					_uiSprite.spriteName = _uiSpriteLeft;
					_uiButton.normalSprite = _uiSpriteLeft;
					_uiButton.hoverSprite = _uiSpriteLeft;
					_uiButton.pressedSprite = _uiSpriteLeftPressed;
					// The parent turns 180 degrees on Y and the label turns another 180 degrees
					// locally. The text therefore ends at 360 and reads normally, while the
					// artwork appears flipped.
					gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
					if (_uiLabel == null)
					{
						_uiLabel = GetComponentInChildren<UILabel>();
					}
					_uiLabel.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
					break;
				case Position.CenterAlone:
					_uiSprite.spriteName = _uiSpriteCenterAlone;
					_uiButton.normalSprite = _uiSpriteCenterAlone;
					_uiButton.hoverSprite = _uiSpriteCenterAlone;
					_uiButton.pressedSprite = _uiSpriteCenterAlonePressed;
					break;
			}
		}

		#endregion
	}
}
