/*
 * Pitcher task that succeeds only while the blade screen wipe is CLOSED and the tree's StartPitch
 * variable is true, and fails otherwise.
 */
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Game;

namespace Game {
    [TaskDescription("Check if the blades are open")]
    [TaskCategory("Pitcher/Actions")]
    public class CanPitch : AbstractFielderAction {
	    
        SharedBool ready;

        public override void OnStart() {

            base.OnStart();
            // The variable is looked up by name at each start.
            ready = (SharedBool)_fielder.PitcherBT.GetVariable(PitcherBT.eVariableNameIndex.StartPitch.ToString());
        }

        public override TaskStatus OnUpdate() {

            // GetValue is null-checked before the bool cast, so an unset variable fails instead of
            // throwing.
            if (ManagerSingleton<BladeScreenWipe>.Instance.CurrentState == BladeScreenWipe.eBladeScreenWipeActions.CLOSED && ready.GetValue() != null && (bool)ready.GetValue()) {

                return TaskStatus.Success;
            }
            
            return TaskStatus.Failure;
        }
    }
}
