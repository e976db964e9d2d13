using GameFramework;

namespace Game.EventData
{
	/// <summary>
	/// What a device selected: a menu item, or a popup's answer.
	/// </summary>
	public class ItemSelectionData
	{
		public ItemSelectionData(Device device, object item)
		{
			Device = device;
			Item = item;
		}

		public Device Device { get; private set; }
		public object Item { get; private set; }
	}
}
