// Stand-in for Behavior Designer's SharedBool.
namespace BehaviorDesigner.Runtime
{
    public class SharedBool : SharedVariable<bool>
    {
    }
}
