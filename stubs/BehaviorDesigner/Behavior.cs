// Stand-in for Behavior Designer's Behavior: a component owning a tree's variables and tasks. Its tasks are
// awoken as it starts, then started and updated each frame; a task that ends is started again on the next frame,
// as a tree that restarts when complete. AddTask is how the host gives it the tasks that the tree asset would hold.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour
    {
        readonly Dictionary<string, SharedVariable> _variables = new Dictionary<string, SharedVariable>();
        readonly Dictionary<Task, TaskStatus> _tasks = new Dictionary<Task, TaskStatus>();

        public SharedVariable GetVariable(string name)
        {
            SharedVariable variable;
            return _variables.TryGetValue(name, out variable) ? variable : null;
        }

        public void SetVariable(string name, SharedVariable item)
        {
            _variables[name] = item;
        }

        public void AddTask(Task task)
        {
            task.Owner = this;
            task.gameObject = gameObject;
            _tasks.Add(task, TaskStatus.Inactive);
            if (_started)
            {
                task.OnAwake();
            }
        }

        public TaskStatus GetStatus(Task task)
        {
            return _tasks[task];
        }

        void Start()
        {
            foreach (Task task in _tasks.Keys)
            {
                task.OnAwake();
            }
        }

        void Update()
        {
            foreach (Task task in new List<Task>(_tasks.Keys))
            {
                if (_tasks[task] != TaskStatus.Running)
                {
                    task.OnStart();
                }
                TaskStatus status = task.OnUpdate();
                _tasks[task] = status;
                if (status != TaskStatus.Running)
                {
                    task.OnEnd();
                }
            }
        }
    }
}
