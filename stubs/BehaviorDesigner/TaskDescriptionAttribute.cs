// Stand-in for Behavior Designer's TaskDescription attribute: the editor's description of a task.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TaskDescriptionAttribute : Attribute
    {
        /// <summary>
        /// The description string is dropped here, while the library's attribute keeps it.
        /// </summary>
        public TaskDescriptionAttribute(string description)
        {
        }
    }
}
