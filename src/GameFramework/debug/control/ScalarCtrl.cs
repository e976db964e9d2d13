/*
 * A label that shows a value as text, using a formatter registered for its type or ToString
 * otherwise, and the word null for null.
 */
using System;
using System.Collections.Generic;
using Game;
using GameFramework.UI;
using UnityEngine;

namespace GameFramework.debug.control {
    public class ScalarCtrl : Label, IValueCtrl{
        public delegate string OnToString(object obj);

        object _obj;
        /// <summary>
        /// Looked up by exact runtime type, so a formatter applies only to that type; the static
        /// constructor fills it once with a Vector3 entry.
        /// </summary>
        static Dictionary<Type, OnToString> ToStringOverriders;

        public ScalarCtrl() {}

        static ScalarCtrl(){
            ToStringOverriders = new Dictionary<Type, OnToString>();
            ToStringOverriders.Add(typeof(Vector3), Vector3Ext.ToString);
        }

        public object Value {
            get {
                return _obj;
            }
            set {
                if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
                {
                    _obj = value;
                    // With the debug flag off, neither the stored value nor the text changes.
                    if (_obj != null)
                    {
                        Text = PerformToString(_obj);
                    }
                    else
                    {
                        Text = "null";
                    }
                }
            }
        }

        static string PerformToString(object obj){
            string rt = null;
            OnToString otstr = null;

            if (ToStringOverriders.TryGetValue(obj.GetType(), out otstr))
            {
                rt = otstr(obj);
            }
            else
            {
                rt = obj.ToString();
            }

            return rt;
        }
    }
}
