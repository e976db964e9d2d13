/*
 * Holds one popup button's label and its type, chosen from six answer and choice kinds.
 */
namespace Game
{
	public class PopupButtonData
	{
		public enum eButtonType
		{
			PositiveAnswer,
			NegativeAnswer,
			Cancel,
			Choice1,
			Choice2,
			Choice3,
		}

		public eButtonType Type { get; set; }
		public string Label { get; set; }
	}
}
