// Stand-in for Behavior Designer's Conditional: a task that checks.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Conditional : Task
    {
    }
}
