// Stand-in for Behavior Designer's SharedVector3.
namespace BehaviorDesigner.Runtime
{
    public class SharedVector3 : SharedVariable<UnityEngine.Vector3>
    {
    }
}
