/*
 * Describes one popup: its title and description, a default focus number, how its buttons are
 * sorted, whether it can be cancelled, and the list of its buttons.
 */
using System.Collections.Generic;

namespace Game
{
	public class PopupData
	{
		public string PopupTitle { get; set; }
		public string PopupDescription { get; set; }
		public int DefaultFocus { get; set; }
		public ePopupButtonSorting SortingType { get; set; }
		public bool IsCancelable { get; set; }
		public List<PopupButtonData> Data { get; set; }
	}
}
