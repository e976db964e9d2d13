/*
 * Turns a handedness into its one-letter label; any value other than Left or Switch gives R.
 */
namespace Game
{
	public static class HandednessExt
	{
		public static string GetHandednessString(this eHandedness handedness)
		{
			switch (handedness)
			{
				case eHandedness.Left:
					return "L";
				case eHandedness.Switch:
					return "S";
				default:
					return "R";
			}
		}
	}
}
