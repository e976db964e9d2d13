/*
 * Shared empty base for the game's Behavior Designer action tasks.
 */
using BehaviorDesigner.Runtime.Tasks;
public abstract class AbstractAction : BehaviorDesigner.Runtime.Tasks.Action {

    protected AbstractAction() : base() {
    }
}
