using System;

namespace GameFramework.debug {
    /// <summary>
    /// Shows a method as a button that invokes it on the debug menu page of its object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DebugMenuInvokeAttribute : Attribute {
        /// <summary>
        /// AllowMultiple is left false, so a method carries at most one of these.
        /// </summary>
        public DebugMenuInvokeAttribute(string displayName) {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
