/*
 * A scene manager that exposes the inspector-set team logo textures.
 */
using UnityEngine;

namespace Game
{
	public class UITextureManager : ManagerSingleton<UITextureManager>
	{
		[SerializeField]
		private Texture[] _teamLogoTextures;

		public Texture[] TeamLogoTextures { get { return _teamLogoTextures; } }
	}
}
