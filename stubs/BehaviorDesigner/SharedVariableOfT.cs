// Stand-in for Behavior Designer's SharedVariable<T>: a shared variable of one type.
namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable<T> : SharedVariable
    {
        public T Value { get; set; }

        public override object GetValue()
        {
            return Value;
        }
    }
}
