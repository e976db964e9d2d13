/*
 * The base for front-end screens. Show instantiates the prefab under the destination object and
 * marks the screen focused, Hide deactivates it and Destroy removes it, so Show must come before
 * Hide, Destroy or any member that uses uiObject. Subclasses get helpers that raise screen events
 * through OnScreenEvent, register at most one back-button listener with the shared InputManager,
 * play sounds through UISound and set animator states. Item and back selections become events with
 * the device attached.
 */
using System;
using System.Collections.Generic;
using Game.EventData;
using Game.Input;
using GameFramework;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game
{
	/// <summary>
	/// A screen of the front end: its prefab shown under a destination object, its focus, sounds and the events it
	/// dispatches to its listeners.
	/// </summary>
	public class UIScreenView
	{
		private readonly UIScreenID _screenId;
		private readonly Object _prefab;
		private readonly GameObject _destObj;
		/// <summary>
		/// The one back listener registered, kept so it can be unsubscribed; null when none is
		/// registered.
		/// </summary>
		private Action<bool, Device> _backInputListener;

		protected GameObject uiObject;
		protected Dictionary<Device, FocusData> _suspendedFocusData = new Dictionary<Device, FocusData>();

		public event Action<UIEventID, object> OnScreenEvent = delegate { };

		public UIScreenView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
		{
			_screenId = uiScreenId;
			_prefab = prefab;
			_destObj = destObj;
			// Gives every device below Device.Max a null entry up front, so the map has a key for
			// each device before any focus is suspended.
			for (Device device = Device.UnityInputDevice1; device < Device.Max; device++)
			{
				_suspendedFocusData[device] = null;
			}
		}

		public UIScreenID ScreenId { get { return _screenId; } }
		public bool HasFocus { get; protected set; }
		public Device PrimaryDevice { get; set; }

		public virtual void Show()
		{
			uiObject = (GameObject)Object.Instantiate(_prefab);
			// Passing false keeps the prefab's local position, rotation and scale under the new
			// parent.
			uiObject.transform.SetParent(_destObj.transform, false);
			ResolveAssets();
			HasFocus = true;
		}

		public virtual void Hide()
		{
			uiObject.SetActive(false);
			HasFocus = false;
		}

		public virtual void Unfocus()
		{
			SuspendFocus();
		}

		public virtual void Destroy()
		{
			Object.Destroy(uiObject);
			uiObject = null;
		}

		protected virtual void SuspendFocus()
		{
			HasFocus = false;
		}

		protected virtual void Reset()
		{
			RemoveInputBackListener();
		}

		protected virtual void ResolveAssets()
		{
		}

		protected void SetCommonBackgroundVisibility(bool isVisible)
		{
			GameObject background = UIScreenViewMgr.Instance.CommonBackground;
			if (background != null)
			{
				background.SetActive(isVisible);
			}
		}

		protected void OnEntered()
		{
			DispatchEvent(UIEventID.eScreenEntered, this);
		}

		protected void OnLeft()
		{
			DispatchEvent(UIEventID.eScreenLeft, this);
		}

		protected void DispatchEvent(UIEventID eventId, object data)
		{
			OnScreenEvent(eventId, data);
		}

		protected void AddInputBackListener(Action<bool, Device> listener)
		{
			// Removing first means a second call replaces the listener instead of adding another.
			RemoveInputBackListener();
			_backInputListener = listener;
			ManagerSingleton<InputManager>.Instance.OnBackInput += listener;
		}

		protected void RemoveInputBackListener()
		{
			if (_backInputListener != null)
			{
				ManagerSingleton<InputManager>.Instance.OnBackInput -= _backInputListener;
				_backInputListener = null;
			}
		}

		protected void PlayAnimation(Animator animator, int animationId)
		{
			// Only sets the AnimationId integer parameter; what plays depends on the animator's
			// transitions.
			animator.SetInteger("AnimationId", animationId);
		}

		protected void PlaySoundEvent(UISound.SoundType soundType)
		{
			ManagerSingleton<UISound>.Instance.Play(soundType);
		}

		protected void OnItemSelected(CommonButtonData data, Device device, bool isLocked, bool playSound)
		{
			// A locked item sends no event and plays only the error sound, and only when playSound
			// is set.
			if (isLocked)
			{
				if (playSound)
				{
					PlaySoundEvent(UISound.SoundType.eError);
				}
				return;
			}
			DispatchEvent(UIEventID.eItemSelection, new ItemSelectionData(device, data));
			if (playSound)
			{
				PlaySoundEvent(UISound.SoundType.eSelect);
			}
		}

		protected void OnBackSelected()
		{
			DispatchEvent(UIEventID.eBackSelection, PrimaryDevice);
		}
	}
}
