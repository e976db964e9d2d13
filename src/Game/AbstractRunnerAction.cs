using System;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Game {



    [RequireComponent(typeof(Runner))]
    public abstract class AbstractRunnerAction : BehaviorDesigner.Runtime.Tasks.Action {

        private Runner _myRunner;
        protected Runner _runner { get { return _myRunner; } }

        /// <summary>
        /// Derives from the Behavior Designer Action directly, not AbstractAction; _runner is null
        /// until this runs.
        /// </summary>
        public override void OnAwake () {

            //moved to Awake because of execution order issues with engage animations
            _myRunner = this.gameObject.GetComponent<Runner>();
        }
    }
}
