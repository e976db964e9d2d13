/*
 * Holds a button's label text and whether it is locked, both freely settable.
 */
namespace Game
{
	public class CommonButtonData
	{
		public string Label { get; set; }
		public bool IsLocked { get; set; }
	}
}
