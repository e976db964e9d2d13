using System;

namespace GameFramework.debug {
    /// <summary>
    /// Shows a field or property, with its live value, on the debug menu page of its object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DebugMenuInspectAttribute : Attribute {
        /// <summary>
        /// AllowMultiple is left false, so a member carries at most one of these. Both values are
        /// fixed once constructed.
        /// </summary>
        public DebugMenuInspectAttribute(string displayName, string category) {
            DisplayName = displayName;
            Category = category;
        }

        public string DisplayName { get; private set; }
        public string Category { get; private set; }
    }
}
