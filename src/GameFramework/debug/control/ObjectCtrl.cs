/*
 * Inspects an object through reflection and stacks its members vertically. Fields and properties
 * marked with DebugMenuInspectAttribute become MemberValueCtrl rows, and methods marked with
 * DebugMenuInvokeAttribute become buttons that call them on the inspected object. Setting Value
 * rebuilds every child, and each render refreshes the rows from the current object before drawing.
 * Nothing happens unless the debug config flag is set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Game;
using GameFramework.UI;

namespace GameFramework.debug.control {
    public class ObjectCtrl : VLayout, IValueCtrl {
        object __obj;
        /// <summary>
        /// Rows refreshed on each render; method buttons are children too but are not listed here.
        /// </summary>
        List<MemberValueCtrl> _values = new List<MemberValueCtrl>();

        public ObjectCtrl() : base(0, 0) {}

        public ObjectCtrl(object obj) : this()
        {
            Value = obj;
        }

        public override void Dispose()
        {
            Value = null;
            base.Dispose();
        }

        public object Value {
            get {
                return __obj;
            }
            set{
                if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
                {
                    // Comparison is by reference, so assigning the same instance keeps the
                    // existing controls. A nested ObjectCtrl fed by MemberValueCtrl.Update on
                    // every render is rebuilt only when the member points at a different object.
                    if (Value != value)
                    {
                        __obj = value;
                        RemoveAll();
                        _values.Clear();
                        if (Value != null)
                        {
                            CreateControls();
                        }
                    }
                }
            }
        }

        protected override void DoRender(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                UpdateValues();
                base.DoRender();
            }
        }

        void CreateControls(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                // Public and non-public instance members are inspected, static ones are not; rows
                // appear as fields, then properties, then methods.
                BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                Type type = __obj.GetType();

                foreach (FieldInfo fInfo in type.GetFields(flags))
                {
                    object[] attrs = fInfo.GetCustomAttributes(typeof(DebugMenuInspectAttribute), true);
                    if (attrs.Length > 0)
                    {
                        // Only the first matching attribute supplies the display name.
                        Add(new reflection.MemberValueInfo(fInfo), (attrs[0] as DebugMenuInspectAttribute).DisplayName);
                    }
                }

                foreach (PropertyInfo pInfo in type.GetProperties(flags))
                {
                    object[] attrs = pInfo.GetCustomAttributes(typeof(DebugMenuInspectAttribute), false);
                    if (attrs.Length > 0)
                    {
                        Add(new reflection.MemberValueInfo(pInfo), (attrs[0] as DebugMenuInspectAttribute).DisplayName);
                    }
                }

                foreach (MethodInfo mInfo in type.GetMethods(flags))
                {
                    object[] attrs = mInfo.GetCustomAttributes(typeof(DebugMenuInvokeAttribute), false);
                    if (attrs.Length > 0)
                    {
                        MethodInvokerCtrl ctrl = new MethodInvokerCtrl(mInfo, (attrs[0] as DebugMenuInvokeAttribute).DisplayName);
                        ctrl.OnClickEvent += OnInvoke;
                        Add(ctrl);
                    }
                }
            }
        }

        /// <summary>
        /// This overload wraps the member in a row, records it for refresh, and then adds the row
        /// as a child through the inherited Add.
        /// </summary>
        void Add(reflection.MemberValueInfo memberValue, string displayName){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                MemberValueCtrl mvc = new MemberValueCtrl(memberValue, displayName);
                _values.Add(mvc);
                Add(mvc);
            }
        }

        void UpdateValues(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                _values.ForEach(mv => mv.Update(Value));
            }
        }

        /// <summary>
        /// Only MethodInvokerCtrl buttons subscribe to this handler, and the method runs on
        /// whichever object is being inspected at click time.
        /// </summary>
        void OnInvoke(Button b){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                (b as MethodInvokerCtrl).Invoke(Value);
            }
        }
    }
}
