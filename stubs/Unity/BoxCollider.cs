// Stand-in for Unity's BoxCollider: a box that takes part in collisions and clicks when enabled.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 size { get; set; } = Vector3.one;
    }
}
