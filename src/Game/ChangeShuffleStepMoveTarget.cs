/*
 * Works only when the fielder moves by shuffle step. On start it takes a pending destination from
 * the tree, switches to shuffle-step speed, sends the fielder there, and then clears the
 * destination.
 */
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Game;
using GameFramework;

namespace Game
{
    [TaskDescription("Return success when the delays are over")]
    [TaskCategory("Fielder/Actions")]
    public class ChangeShuffleStepMoveTarget : AbstractFielderAction
    {
        public override void OnStart()
        {

            if (_fielder.FielderBT.MovementType == FielderBT.eMovementType.ShufflestepMovement)
            {

                SharedVector3 target = (SharedVector3)Owner.GetVariable(FielderBT.eVariableNameIndex.AimForShuffleStepDestination.ToString());
                // A zero vector means no destination is pending, so nothing changes.
                if (target != null && !target.Value.IsZero())
                {

                    _fielder.SetShuffleStep(true);
                    _fielder.FielderBT.SetTargetMovingSpeed(ManagerSingleton<BallGameModel>.Instance.AttributeContext.ShuffleStepMoveSpeed);
                    _fielder.FielderBT.SetMovementToPosition(target.Value);

                    // Clearing consumes the target, so a later start does not send it again.
                    target.Value = Vector3.zero;
                }
            }
        }

        public override TaskStatus OnUpdate()
        {
            // Always fails; all the work happens in OnStart.
            return TaskStatus.Failure;
        }
    }
}
