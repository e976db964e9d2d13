// Stand-in for Unity's NavMeshAgent: the steering settings of an agent; no navigation mesh is walked.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
    }
}
