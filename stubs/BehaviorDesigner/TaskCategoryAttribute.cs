// Stand-in for Behavior Designer's TaskCategory attribute: the editor's folder of a task.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TaskCategoryAttribute : Attribute
    {
        /// <summary>
        /// The category string is dropped here, while the library's attribute keeps it.
        /// </summary>
        public TaskCategoryAttribute(string category)
        {
        }
    }
}
