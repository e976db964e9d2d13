/*
 * Kinds of batted ball, with None, the default, for none.
 */
namespace Game
{
	public enum eHitType
	{
		None,
		GroundBall,
		LineDrive,
		FlyBall,
	}
}
