// Stand-in for the Behavior Designer Movement Pack's NavMeshAgentMovement: a task that steers its GameObject's
// NavMeshAgent with its speed and angular speed.
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public abstract class NavMeshAgentMovement : Action
    {
        public float speed = 10f;
        public float angularSpeed = 120f;

        protected NavMeshAgent navMeshAgent;

        public override void OnAwake()
        {
            navMeshAgent = GetComponent<NavMeshAgent>();
        }

        public override void OnStart()
        {
            navMeshAgent.speed = speed;
            navMeshAgent.angularSpeed = angularSpeed;
        }
    }
}
