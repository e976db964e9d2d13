/*
 * Pairs a team's numeric id with its abbreviation, serialized by Unity.
 */
using System;

namespace Game
{
	[Serializable]
	public class CYVERATeamInfo
	{
		public uint Id;
		public string Abbreviation;
	}
}
