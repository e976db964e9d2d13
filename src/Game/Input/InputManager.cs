using System;
using GameFramework;

namespace Game.Input
{
	/// <summary>
	/// Hands the devices' back button to whoever listens.
	/// </summary>
	public class InputManager : ManagerSingleton<InputManager>
	{
		public event Action<bool, Device> OnBackInput = delegate { };

		public void DispatchBackInput(bool isDown, Device device)
		{
			OnBackInput(isDown, device);
		}
	}
}
