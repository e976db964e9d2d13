// Stand-in for Behavior Designer's Action: a task that acts.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Action : Task
    {
    }
}
