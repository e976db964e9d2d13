using System;
using GameFramework;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Turns the press events that the UI camera sends to an object into item events of the device that pressed.
	/// </summary>
	public class UIEventDeviceListener : MonoBehaviour
	{
		private const Device kTouchDevice = Device.UnityInputDevice1;

		public Action<GameObject, Device> onItemPressed;
		public Action<GameObject, Device> onItemReleased;

		public static UIEventDeviceListener Get(GameObject go)
		{
			UIEventDeviceListener listener = go.GetComponent<UIEventDeviceListener>();
			return listener != null ? listener : go.AddComponent<UIEventDeviceListener>();
		}

		private void OnPress(bool isPressed)
		{
			Action<GameObject, Device> handler = isPressed ? onItemPressed : onItemReleased;
			if (handler != null)
			{
				handler(gameObject, kTouchDevice);
			}
		}
	}
}
