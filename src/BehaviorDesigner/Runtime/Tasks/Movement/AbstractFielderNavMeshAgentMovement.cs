/*
 * Base for fielder movement tasks driven by a NavMesh agent. OnAwake caches the Fielder component.
 * Each OnStart then reloads speed, acceleration and turn rate from the fielder's behavior tree
 * before the base movement start runs.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Game;
using BehaviorDesigner.Runtime.Tasks.Movement;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public abstract class AbstractFielderNavMeshAgentMovement : NavMeshAgentMovement
    {
        private Fielder _myFielder;
        protected Fielder _fielder {

            get { 
                return _myFielder;
            }
        }

        protected AbstractFielderNavMeshAgentMovement() : base() {
        }

        public override void OnAwake() {

            //moved to Awake because of execution order issues with engage animations
            base.OnAwake();
            _myFielder = this.gameObject.GetComponent<Fielder>();
        }

        public override void OnStart()
        {

            ResetMovement();

            base.OnStart();
        }

        /// <summary>
        /// Fielders with catches turn at a fixed 1000 instead of the tree's angular speed. This
        /// reads _fielder, so OnAwake must already have run.
        /// </summary>
        protected void ResetMovement () {

            speed = _fielder.FielderBT.GetTargetMovingSpeed();
            navMeshAgent.acceleration = _fielder.FielderBT.GetAcceleration();

            if (_fielder.HasCatches) { //fast rotations

                angularSpeed = 1000.0f;
            }
            else {

                angularSpeed = _fielder.FielderBT.GetAngularSpeed();
            }
        }
    }
}
