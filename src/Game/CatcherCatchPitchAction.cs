using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Game;

namespace Game {
	[TaskCategory("Catcher/Actions")]
	[TaskDescription("Check when the ball is in range of the catcher and trigger a catch")]
	public class CatcherCatchPitchAction : AbstractFielderAction {

		/// <summary>
		/// Signed projection of the ball on the catcher's right axis, in world units, eased toward
		/// the ball's side.
		/// </summary>
		private float _currentCatchSideBlendRatio;

		private static readonly float _catchSideAdjustmentSpeed = 1f;
		private static readonly string _catcherStateName = "Catcher_GetUp_NoBall";
		private static readonly float _catcherHandDistance = 0.2f;

		private float _getUpAnimationTime = 0f;

		private TaskStatus _taskStatus;

		public override void OnAwake() {
			
			base.OnAwake();

			// If the get-up state is not in this controller's data, _getUpAnimationTime stays 0.
			string animatorControllerName = _fielder.Mecanim.Animator.runtimeAnimatorController.ToString();
			AnimationData animationData = ManagerSingleton<AIManager>.Instance.GetDataForController(animatorControllerName);
			AnimationData.Data data = animationData.GetAnimationData(_catcherStateName);

			if(data != null) {
				
				_getUpAnimationTime = data.ExitTime;
			}
			else {
				Debug.LogWarning("Could not find the catch get up animation time, catches could be off");
			}	
		}

		public override TaskStatus OnUpdate() {

			base.OnUpdate();
			// A pickoff ends the task before any pitch handling.
			if( ManagerSingleton<BallGameModel>.Instance.PickOff) {
				return TaskStatus.Success;
			}

			else if ( ManagerSingleton<BallGameModel>.Instance.WasBallPitched) {

				if ( _fielder.HasBall) {

					_fielder.Mecanim.SetBool(DefAnimHelper.bHasBallHash, true);

					// Holding the ball, the task only completes during a steal attempt; otherwise
					// it keeps failing.
					if ( ManagerSingleton<BallGameModel>.Instance.StealAttemptOngoing) {
						return TaskStatus.Success;
					}
				}
				else {
					//delta vector from catcher to ball
					Vector3 deltaVec = (ManagerSingleton<BallGameModel>.Instance.Baseball.transform.position - _fielder.transform.position);
					
					//the catcher cares mostly about distance in the xz plane
					deltaVec.y = 0f;

					// Written every frame the ball is still free, so it holds the get-up exit time
					// when the catch happens.
					_fielder.LastBehaviorTreeAnimationEndTime = _getUpAnimationTime;
					
					// A hit ball ends the task before the catch check runs.
					if( ManagerSingleton<BallGameModel>.Instance.WasBallHit) {
						return TaskStatus.Success;
					}

					//hack fix for BSB-183, if the ball hits the zone check to see if it was a hbp
					//if so do not catch it, many checks are required as states may not be updated
					//yet
					//if ball is behind catcher, or close enough => we catch
					else if( ManagerSingleton<BallGameModel>.Instance.DeadBallType != eDeadBallType.HitByPitch
						&& (Vector3.Dot(deltaVec, _fielder.transform.forward) < 0f || deltaVec.magnitude <= _catcherHandDistance))
					{
						// Listeners get these three events in this order within one frame.
						ManagerSingleton<BallGameModel>.Instance.DispatchPitchCaught(_fielder);
						ManagerSingleton<BallGameModel>.Instance.DispatchBallCaught(_fielder, false);
						ManagerSingleton<BallGameModel>.Instance.DispatchCatchEnded(_fielder);
					}
					else
					{
						//move hands to catch side
						UpdateCatchSideBlendRatio(deltaVec);
					}
				}
			}

			return TaskStatus.Failure;
		}

		private void UpdateCatchSideBlendRatio(Vector3 catcherToBall)
		{
			// Rises by at most 1 per second but drops to dot at once. Example: ratio 0, dot 0.5,
			// deltaTime 0.1 gives 0.1; ratio 0.8, dot 0.5 gives 0.5.
			float dot = Vector3.Dot(catcherToBall, _fielder.transform.right);
			if (dot >= 0f)
			{
				_currentCatchSideBlendRatio = _currentCatchSideBlendRatio + Time.deltaTime * _catchSideAdjustmentSpeed;
				_currentCatchSideBlendRatio = Mathf.Min(_currentCatchSideBlendRatio, dot);
			}
			else
			{
				_currentCatchSideBlendRatio = _currentCatchSideBlendRatio - Time.deltaTime * _catchSideAdjustmentSpeed;
				_currentCatchSideBlendRatio = Mathf.Max(_currentCatchSideBlendRatio, dot);
			}
			_fielder.SetCatchSide(_currentCatchSideBlendRatio);
		}	

		/// <summary>
		/// The blend carries over between runs until this resets it to 0.
		/// </summary>
		public void Reset ()
		{
			_currentCatchSideBlendRatio = 0;
		}
	}
}
