// Stand-in for Behavior Designer's SharedVariable: a named value that a tree's tasks share.
namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public abstract object GetValue();
    }
}
