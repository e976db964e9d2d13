using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Game {
	[RequireComponent(typeof(Fielder))]
	public abstract class AbstractFielderAction : AbstractAction {

		private Fielder _myFielder;
		protected Fielder _fielder { get { return _myFielder; } }

		protected AbstractFielderAction() : base() {
		}

	    /// <summary>
	    /// Subclasses that override OnAwake must call this first, or _fielder stays null.
	    /// </summary>
	    public override void OnAwake() {

	        //moved to Awake because of execution order issues with engage animations
	        _myFielder = this.gameObject.GetComponent<Fielder>();
	    }
	}
}
