// Stand-in for Unity's RuntimeAnimatorController: an animator's state machine asset, known here by its name.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
