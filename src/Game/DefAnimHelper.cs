/*
 * Hashes the animator parameter names once, so setters such as Fielder's pass ints instead of
 * strings.
 */
using UnityEngine;

namespace Game
{
	public static class DefAnimHelper
	{
		public static readonly int bHasBallHash = Animator.StringToHash("bHasBall");
		public static readonly int bShuffleStepHash = Animator.StringToHash("bShuffleStep");
		public static readonly int fCatchSideHash = Animator.StringToHash("fCatchSide");
	}
}
