/*
 * Draws one roster row from RostersPlayerData and drives its unselected, highlighted, selected and
 * locked looks. SetData fills the labels through SetVisual, choosing pitcher or batter stats, and
 * then resets the row to unselected. Focus events from the shared focus controller switch the row
 * between highlighted and unselected, unless it is selected. A click focuses the row.
 * PlaySelectedAnimation stores a callback that runs when the animation reports the Swoosh clip
 * through OnAnimationCallback, and the row then shows as highlighted.
 */
using System;
using UnityEngine;
using GameFramework;

namespace Game
{
	public class ManageRostersRenderer : UIRenderer<RostersPlayerData>
	{
		#region Events
		/// <summary>
		/// Starts with an empty handler, so raising the event never meets a null delegate.
		/// </summary>
		public event Action<eAnimationList> OnAnimationFinished = (a) => { };

		#endregion
		#region Public Members

		public enum eAnimationList
		{
			Swoosh,
		}

		public RostersPlayerData Data { get; protected set; }

		/// <summary>
		/// Write-only flag. SetHighlighted reads it to show the fielding-swap callout instead of
		/// the lineup-swap callout.
		/// </summary>
		public bool IsFieldingSwap
		{
			set { _isFieldingSwap = value; }
		}

		/// <summary>
		/// Public so callers can replace the default set in Awake, which focuses this row for the
		/// first input device.
		/// </summary>
		public Action OnClickCallback;

		#endregion
		#region Unity Hooks

		/// <summary>
		/// Hack for callback triggered by an animation clip.
		/// </summary>
		/// <param name="animationId"></param>
		public void OnAnimationCallback(int animationId)
		{
			// The int from the animation is cast to the enum, so 0 means Swoosh. The handler chain
			// then runs the callback stored by PlaySelectedAnimation, and afterwards the row shows
			// as highlighted.
			OnAnimationFinished((eAnimationList)animationId);
			SetHighlighted();
		}

		private void Awake()
		{
			// The callout sprites take the prompt atlas before anything is shown.
			SetPlatformAtlas(ManagerSingleton<PromptsManager>.Instance.PromptAtlas);
			UIScreenViewMgr.Instance.FocusController.OnFocusEvent += OnFocusEvent;
			UIScreenViewMgr.Instance.FocusController.OnUnfocusEvent += OnUnfocusEvent;
			OnAnimationFinished += OnRendererAnimationFinished;

			OnClickCallback = () =>
				{
					UIScreenViewMgr.Instance.FocusController.SetFocus(gameObject, Device.UnityInputDevice1, true, false);
				};
		}

		private void OnDestroy()
		{
			UIScreenViewMgr.Instance.FocusController.OnFocusEvent -= OnFocusEvent;
			UIScreenViewMgr.Instance.FocusController.OnUnfocusEvent -= OnUnfocusEvent;
			// The rotator is only created once the row has been selected, so it can still be null
			// here.
			if (_rotator != null)
			{
				EventDelegate.Remove(_rotator.onFinished, OnRotateSwitchClipFinished);
			}
		}

		#endregion

		#region Public voids

		public override void SetData(RostersPlayerData obj)
		{
			Data = obj;
			SetVisual();
			// Resetting to unselected also clears _selected and any selection or highlight visuals
			// left from the previous entry.
			SetUnselected();
		}

		#endregion

		#region Unity members

		[SerializeField]
		private UILabel _lineupNumber;
		[SerializeField]
		private UILabel _position;
		[SerializeField]
		private UILabel _handedness;
		[SerializeField]
		private UILabel _playerName;
		[SerializeField]
		private UILabel _gamesPlayed;
		[SerializeField]
		private UILabel _atBats;
		[SerializeField]
		private UILabel _battingAverage;
		[SerializeField]
		private UILabel _homeRuns;
		[SerializeField]
		private UILabel _runsBattedIn;
		[SerializeField]
		private UILabel _stolenBases;
		[SerializeField]
		private UILabel _gamesPlayedPitcher;
		[SerializeField]
		private UILabel _stamina;
		[SerializeField]
		private UILabel _inningsPitched;
		[SerializeField]
		private UILabel _earnedRunAverage;
		[SerializeField]
		private UILabel _strikeOuts;
		[SerializeField]
		private UILabel _walksHitsInningsPitched;
		[SerializeField]
		private UISprite _selectedHighlight;
		[SerializeField]
		private GameObject _switchClip;
		[SerializeField]
		private UISprite _lineupSwapCallout;
		[SerializeField]
		private UISprite _fieldingSwapCallout;
		[SerializeField]
		private GameObject _background;
		[SerializeField]
		private RbiStatBar _staminaBar;

		[SerializeField]
		private UISprite _outOfPositionIcon;

		#endregion

		#region Private voids

		private void SetVisual()
		{
			//sets positional label depending on whether the player is a pitcher
			bool isPitcherPosition = Data.Position == eRBITeamPosition.StartingPitcher ||
										Data.Position == eRBITeamPosition.ReliefPitcher;

			string pos = Data.GetPositionText(isPitcherPosition);

			// upper section - lineup, pitch rotation and position
			if (Data.LineupNumber > 0) // hitting position
			{
				_lineupNumber.text = Data.LineupNumber + ". ";
				_position.text = pos;
			}
			else
			{
				_lineupNumber.text = pos;
				_position.text = string.Empty;
			}

			_playerName.text = Data.PlayerName;
			// batting stats section - make sure all disabled.
			_gamesPlayed.gameObject.SetActive(false);
			_atBats.gameObject.SetActive(false);
			_battingAverage.gameObject.SetActive(false);
			_homeRuns.gameObject.SetActive(false);
			_runsBattedIn.gameObject.SetActive(false);
			_stolenBases.gameObject.SetActive(false);

			// Pitcher stats. Once again make sure all disabled.
			_gamesPlayedPitcher.gameObject.SetActive(false);
			_stamina.gameObject.SetActive(false);
			_inningsPitched.gameObject.SetActive(false);
			_earnedRunAverage.gameObject.SetActive(false);
			_strikeOuts.gameObject.SetActive(false);
			_walksHitsInningsPitched.gameObject.SetActive(false);

			_staminaBar.gameObject.SetActive(false);
			_handedness.gameObject.SetActive(false);
			_outOfPositionIcon.gameObject.SetActive(false);


			// Empty entries show only the lineup, position and name texts.
			if (Data.EmptyStatsEntry)
			{
				// Nothing is active.
				return;
			}

			// Pitchers get the pitching layout unless the entry forces the batter layout. In this
			// branch the stamina label stays hidden and the bar shows stamina instead.
			if (isPitcherPosition && !Data.ForceBatterDisplay)
			{
				_gamesPlayedPitcher.gameObject.SetActive(true);
				_staminaBar.gameObject.SetActive(true);
				_inningsPitched.gameObject.SetActive(true);
				_earnedRunAverage.gameObject.SetActive(true);
				_strikeOuts.gameObject.SetActive(true);
				_walksHitsInningsPitched.gameObject.SetActive(true);
				_handedness.gameObject.SetActive(true);

				_gamesPlayedPitcher.text = Data.GamesPlayedPitcher.ToString();

				//Calculates how far the stamina bar should extend
				float staminaMax = 99;
				// The bar's width scales with the player's maximum stamina on a 99-point scale. A
				// maximum of 99 gives the full base width, lower maximums shorten it in
				// proportion, and the int cast drops any fraction.
				float barDisplayMax = Data.StaminaMax / staminaMax;
				float newBarWidth = _staminaBar.BaseWidth * barDisplayMax;
				_staminaBar.SetWidth((int)newBarWidth);

				//Calculates what percent of the new width should be full
				float fill = Data.StaminaMin / Data.StaminaMax;   
				_staminaBar.StatProgressBar.value = fill ;

				_inningsPitched.text = Data.InningsPitched;
				_earnedRunAverage.text = Data.EarnedRunAverage;
				_strikeOuts.text = Data.StrikeOuts.ToString();
				_walksHitsInningsPitched.text = Data.WalksHitsInningsPitched;
				_handedness.text = Data.ThrowSide.GetHandednessString();
			}
			else
			{
				_gamesPlayed.gameObject.SetActive(true);
				_atBats.gameObject.SetActive(true);
				_battingAverage.gameObject.SetActive(true);
				_homeRuns.gameObject.SetActive(true);
				_runsBattedIn.gameObject.SetActive(true);
				_stolenBases.gameObject.SetActive(true);
				_handedness.gameObject.SetActive(true);
				// The out-of-position icon only appears in the batter layout.
				_outOfPositionIcon.gameObject.SetActive(Data.IsOutOfPosition);

				_gamesPlayed.text = Data.GamesPlayed.ToString();
				_atBats.text = Data.AtBats.ToString();
				_battingAverage.text = Data.Average;
				_homeRuns.text = Data.HomeRuns.ToString();
				_runsBattedIn.text = Data.RunsBattedIn.ToString();
				_stolenBases.text = Data.StolenBases.ToString();
				_handedness.text = Data.Handedness.GetHandednessString();
			}
		}

		/// <summary>
		/// Resets the device's focus group first, which clears input while the animation plays.
		/// Without an Animation component the callback is stored but nothing plays, so it is not
		/// called from here.
		/// </summary>
		public void PlaySelectedAnimation(AnimationFinished animFinishedCallback, Device device) {
			// Clears input.
			UIScreenViewMgr.Instance.FocusController.ResetFocusGroup(device);
			_animFinishedCallback = animFinishedCallback;
			if (gameObject.GetComponent<Animation>() != null) {
				// Clears any current running animation. 
				gameObject.GetComponent<Animation>().Stop();
				// Play animation.
				gameObject.GetComponent<Animation>().Play();
			}
		}

		void SetTextColor(Color newColor)
		{
			_lineupNumber.color = newColor;
			_position.color = newColor;
			_handedness.color = newColor;
			_playerName.color = newColor;
			_gamesPlayed.color = newColor;
			_atBats.color = newColor;
			_battingAverage.color = newColor;
			_homeRuns.color = newColor;
			_runsBattedIn.color = newColor;
			_stolenBases.color = newColor;
			_gamesPlayedPitcher.color = newColor;
			_stamina.color = newColor;
			_inningsPitched.color = newColor;
			_earnedRunAverage.color = newColor;
			_strikeOuts.color = newColor;
			_walksHitsInningsPitched.color = newColor;
		}

		public void SetUnselected()
		{
			SetTextColor(new Color(0, 0.05078125f, 0.25f)); // Blue
			
			_selectedHighlight.gameObject.SetActive(false);
			_switchClip.SetActive(false);
			_lineupNumber.gameObject.SetActive(true);
			_lineupSwapCallout.gameObject.SetActive(false);
			_fieldingSwapCallout.gameObject.SetActive(false);
			_background.SetActive(false);
			_selected = false;
			// Restores the out-of-position icon. SetVisual may have hidden it for an empty entry
			// or a pitcher.
			_outOfPositionIcon.gameObject.SetActive(Data.IsOutOfPosition);
		}

		/// <summary>
		/// The lineup number ends hidden, since it is switched on and then off, and the rotating
		/// switch clip shows instead. Setting _selected makes focus events leave the row alone
		/// until SetUnselected or SetHighlighted is called.
		/// </summary>
		public void SetSelected()
		{
			SetTextColor(Color.white);
			_lineupNumber.gameObject.SetActive(true);
			_selectedHighlight.gameObject.SetActive(true);
			_switchClip.SetActive(true);
			_lineupNumber.gameObject.SetActive(false);
			_lineupSwapCallout.gameObject.SetActive(false);
			_fieldingSwapCallout.gameObject.SetActive(false);
			_background.SetActive(false);
			RotateSwitchClip();
			_selected = true;
		}

		public void SetLocked(bool locked)
		{
			// A locked row turns grey and its collider is disabled, so it no longer receives
			// clicks. Unlocking restores a blue text colour and re-enables the collider.
			Color newColor = Color.gray;
			if (!locked)
			{
				newColor = new Color(0, 0.12890625f, 0.3125f, 1f);
			}
			SetTextColor(newColor);

			BoxCollider box = GetComponent<BoxCollider>();
			if (box != null)
			{
				box.enabled = !locked;
			}
		}

		/// <summary>
		/// Also reached from OnAnimationCallback after an animation finishes. It clears _selected,
		/// so focus events apply to the row again.
		/// </summary>
		public void SetHighlighted()
		{
			SetTextColor(Color.white);
			_lineupNumber.gameObject.SetActive(true);
			_selectedHighlight.gameObject.SetActive(false);
			_switchClip.SetActive(false);
			_lineupSwapCallout.gameObject.SetActive(!_isFieldingSwap);
			_fieldingSwapCallout.gameObject.SetActive(_isFieldingSwap);
			_background.SetActive(true);
			_selected = false;
		}

		public void SetPlatformAtlas(UIAtlas atlas)
		{
			_lineupSwapCallout.atlas = atlas;
			_fieldingSwapCallout.atlas = atlas;
		}

		private void RotateSwitchClip()
		{
			if (_rotator == null)
			{
				// Uses a target of 359 degrees on z, because a 360 target converts back to 0 and
				// leaves the tween no distance to cover.
				Vector3 rot = new Vector3(0, 0, -1 + 360);
				Quaternion newRot = Quaternion.Euler(rot); 
				_rotator = TweenRotation.Begin(_switchClip, 1.5f, newRot);
				// The tween is created once. Its finish handler restarts it, so the clip keeps
				// spinning, and later selections just restart the existing tween.
				EventDelegate.Add(_rotator.onFinished, OnRotateSwitchClipFinished);
			}
			else
			{
				OnRotateSwitchClipFinished();
			}
		}

		private void OnRotateSwitchClipFinished()
		{
			_rotator.ResetToBeginning();
			_rotator.PlayForward();
		}

		#endregion

		private TweenRotation _rotator;
		private bool _selected;
		private bool _isFieldingSwap;
		
		#region Event Handlers

		private void OnFocusEvent(GameObject go, Device device)
		{
			// A selected row ignores focus changes, so it keeps its selected look.
			if (go == gameObject && !_selected)
			{
				SetHighlighted();
			}
		}

		private void OnUnfocusEvent(GameObject go, Device device)
		{
			if (go == gameObject && !_selected)
			{
				SetUnselected();
			}
		}

		private void OnRendererAnimationFinished(eAnimationList clip)
		{
			switch (clip)
			{
				case eAnimationList.Swoosh:
					// Runs the callback stored by PlaySelectedAnimation, which must have been set
					// before the Swoosh clip reports.
					_animFinishedCallback();
					break;
			}
		}

		public void OnClick()
		{
			OnClickCallback();
		}

		#endregion
	}
}
