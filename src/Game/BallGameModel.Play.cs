/*
 * Exposes BallGameModel's serialized baseball, wraps its play-state flags in properties, and
 * forwards catch notifications to the model's events. DispatchBallCaught marks the fielder as
 * holding the ball before it raises OnBallCaught, so handlers already see HasBall true; the
 * pitch-caught and catch-ended dispatchers raise their events without changing state.
 */
using UnityEngine;

namespace Game {
	public partial class BallGameModel {
		public delegate void CatchFailed(Fielder fielder);
		public delegate void BallThrownAttempt(eThrowLocation throwLocation);
		public delegate void OffenseEvent(Runner runner);
		public delegate void OnHomeRunSequence();

		[SerializeField]
		private Baseball _baseball;

		public Baseball Baseball { get { return _baseball; } }

		public bool PickOff { get { return __duringPickOffPlay; } set { __duringPickOffPlay = value; } }
		public bool WasBallPitched { get { return __wasBallPitched; } set { __wasBallPitched = value; } }
		public bool StealAttemptOngoing { get { return __stealAttemptOngoing; } set { __stealAttemptOngoing = value; } }
		/// <summary>
		/// True for every hit type except None.
		/// </summary>
		public bool WasBallHit { get { return __hitType != eHitType.None; } }
		public eDeadBallType DeadBallType { get { return _deadBallType; } set { _deadBallType = value; } }

		public void DispatchPitchCaught(Fielder catcher) {
			OnPitchCaught();
		}

		public void DispatchBallCaught(Fielder fielder, bool isThrownBall) {
			fielder.HasBall = true;
			OnBallCaught(fielder);
		}

		public void DispatchCatchEnded(Fielder fielder) {
			OnBallCatchEnded(fielder);
		}
	}
}
