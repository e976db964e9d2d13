// Stand-in for Behavior Designer's Task: a node of a behaviour tree, run by its owner Behavior.
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Task
    {
        public Behavior Owner { get; internal set; }
        public GameObject gameObject { get; internal set; }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }

        protected T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }
}
