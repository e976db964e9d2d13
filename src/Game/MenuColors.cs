/*
 * Singleton manager exposing a serialized focus text colour, white unless set in the inspector.
 */
using UnityEngine;

namespace Game
{
	public class MenuColors : ManagerSingleton<MenuColors>
	{
		[SerializeField]
		private Color _focusTextColor = Color.white;

		public Color FocusTextColor { get { return _focusTextColor; } }
	}
}
