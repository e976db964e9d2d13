/*
 * Base for tasks on a Character object. OnAwake looks up the Character once and exposes it to
 * subclasses through _character.
 */
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Game {
    [RequireComponent(typeof(Character))]
    public abstract class AbstractCharacterAction : AbstractAction {

        private Character _myCharacter;
        protected Character _character { get { return _myCharacter; } }

        protected AbstractCharacterAction() : base() {
        }

        /// <summary>
        /// Subclasses that override OnAwake must call this before they use _character.
        /// </summary>
        public override void OnAwake() {

            //moved to Awake because of execution order issues with engage animations
            _myCharacter = this.gameObject.GetComponent<Character>();
        }
    }
}
