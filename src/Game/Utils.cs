using GameFramework;
using Metaphysics.Utils;

namespace Game
{
	public static class Utils
	{
		/// <summary>
		/// Leaderboards are online: the first device's user must be signed in.
		/// </summary>
		public static bool CanDisplayLeaderboards()
		{
			return Core.IsUserSignedIn((uint)Device.UnityInputDevice1);
		}
	}
}
