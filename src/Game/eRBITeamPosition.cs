/*
 * Team positions, with starting and relief pitchers kept apart.
 */
namespace Game
{
	public enum eRBITeamPosition
	{
		StartingPitcher,
		ReliefPitcher,
		Catcher,
		FirstBase,
		SecondBase,
		ThirdBase,
		ShortStop,
		LeftField,
		CenterField,
		RightField,
		DesignatedHitter,
	}
}
