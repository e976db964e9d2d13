/*
 * Dead ball kinds: None, the default, or HitByPitch.
 */
namespace Game
{
	public enum eDeadBallType
	{
		None,
		HitByPitch,
	}
}
