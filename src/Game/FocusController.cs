using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Which object each device focuses, within the focus group that the screen gives it.
	/// </summary>
	public class FocusController
	{
		public event Action<GameObject, Device> OnFocusEvent = delegate { };
		public event Action<GameObject, Device> OnUnfocusEvent = delegate { };

		private readonly Dictionary<Device, FocusData> _focusData = new Dictionary<Device, FocusData>();

		public bool IsActive { get; private set; }

		public void Activate()
		{
			IsActive = true;
		}

		public void Deactivate()
		{
			IsActive = false;
		}

		public FocusData GetCurrentFocusData(Device device)
		{
			FocusData data;
			return _focusData.TryGetValue(device, out data) ? data : null;
		}

		/// <summary>
		/// Moves the device's focus to the object; an inactive controller only moves it when forced.
		/// </summary>
		public void SetFocus(GameObject focus, Device device, bool dispatchEvents, bool force)
		{
			if (!IsActive && !force)
			{
				return;
			}
			FocusData data = GetCurrentFocusData(device);
			if (data == null)
			{
				data = new FocusData();
				_focusData[device] = data;
			}
			GameObject previous = data.Focus;
			if (previous == focus)
			{
				return;
			}
			data.Focus = focus;
			if (dispatchEvents)
			{
				if (previous != null)
				{
					OnUnfocusEvent(previous, device);
				}
				if (focus != null)
				{
					OnFocusEvent(focus, device);
				}
			}
		}

		/// <summary>
		/// Gives the device a new group of objects to focus, and focuses its first one.
		/// </summary>
		public void SetFocusGroup(List<List<GameObject>> group, Device device)
		{
			GameObject first = group.Count > 0 && group[0].Count > 0 ? group[0][0] : null;
			SetFocus(first, device, true, true);
			GetCurrentFocusData(device).Group = group;
		}

		public void ResetFocusGroup(Device device)
		{
			SetFocus(null, device, true, true);
			GetCurrentFocusData(device).Group = null;
		}

		public void UnsetFocus()
		{
			foreach (Device device in new List<Device>(_focusData.Keys))
			{
				SetFocus(null, device, true, true);
			}
		}

		public void ResetDevicesMapping()
		{
			_focusData.Clear();
		}
	}
}
