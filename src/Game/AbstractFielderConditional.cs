using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Game {
    [RequireComponent(typeof(Fielder))]
	public abstract class AbstractFielderConditional : Conditional {

		private Fielder _myFielder;
		protected Fielder _fielder {

			get { 
				return _myFielder;
			}
		}

		protected AbstractFielderConditional() {
		}

		/// <summary>
		/// Base OnAwake runs before the lookup; subclasses overriding this must call it to have
		/// _fielder set.
		/// </summary>
		public override void OnAwake() {

	        //moved to Awake because of execution order issues with engage animations
	        base.OnAwake();
			_myFielder = this.gameObject.GetComponent<Fielder>();
		}
	}
}
