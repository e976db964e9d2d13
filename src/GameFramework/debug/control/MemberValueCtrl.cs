/*
 * Builds one horizontal inspector row for a reflected field or property: a collapse button for
 * non-scalar members, a name label, and a value control chosen by the member's type. Update reads
 * the member from a given instance into that control. Each step runs only while the debug config
 * flag is set; otherwise the row stays empty and Update does nothing.
 */
using GameFramework.reflection;
using GameFramework.UI;
using Game;

namespace GameFramework.debug.control {
    public class MemberValueCtrl : HLayout {
        readonly Button _collapseButton;
        readonly Label _nameLabel;

        readonly MemberValueInfo _memberValueInfo;
        readonly IValueCtrl _control;

        public MemberValueCtrl(MemberValueInfo memberValueInfo, string displayName = "") : base(0, 0) {
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                Gap = 10f;
                _memberValueInfo = memberValueInfo;
                if (!IsScalar)
                {
                    _collapseButton = new Button(0, 0, 0, 0, ">");
                    Add(_collapseButton);
                }

                // A null or empty display name falls back to the member's own name.
                _nameLabel = new Label(0, 0, 100, 20, string.IsNullOrEmpty(displayName) ? memberValueInfo.Name : displayName);
                Add(_nameLabel);
                _control = CreateControl();
            }
        }

        public void Update(object instance){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                _control.Value = _memberValueInfo.GetValue(instance);
            }
        }

        /// <summary>
        /// Nested objects get an ObjectCtrl, which expands their own inspectable members; scalars
        /// get a ScalarCtrl that shows them as text.
        /// </summary>
        IValueCtrl CreateControl(){
            IValueCtrl result = null;
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                if (!IsScalar)
                {
                    ObjectCtrl ctrl = new ObjectCtrl();
                    Add(ctrl);
                    result = ctrl;
                }
                else
                {
                    ScalarCtrl scalarCtrl = new ScalarCtrl();
                    Add(scalarCtrl);
                    result = scalarCtrl;
                }
            }
            return result;
        }

        /// <summary>
        /// Scalar means any value type or string; with the debug flag off, this reports false.
        /// </summary>
        bool IsScalar{
            get{
                if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
                {
                    return _memberValueInfo.MemberValueType.IsValueType || _memberValueInfo.MemberValueType == typeof(string);
                }
                return false;
            }
        }
    }
}
