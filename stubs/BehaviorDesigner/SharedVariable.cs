// Stand-in for Behavior Designer's SharedVariable: a named value that a tree's tasks share.
namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public string Name { get; set; }
        public abstract object GetValue();
        public abstract void SetValue(object value);
    }
}
