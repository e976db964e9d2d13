// Stand-in for Unity's Animator: its controller and the parameters the scripts set; no animation is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>
        /// Any id is stored; Unity sets only parameters its controller defines and warns about the
        /// rest.
        /// </summary>
        readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name)
            {
                hash = hash * 31 + c;
            }
            return hash;
        }

        public void SetBool(int id, bool value) { _parameters[id] = value; }
        public bool GetBool(int id) { return _parameters.TryGetValue(id, out object value) && (bool)value; }
        public void SetFloat(int id, float value) { _parameters[id] = value; }
        public float GetFloat(int id) { return _parameters.TryGetValue(id, out object value) ? (float)value : 0f; }
        public void SetInteger(string name, int value) { _parameters[StringToHash(name)] = value; }
        public int GetInteger(string name) { return _parameters.TryGetValue(StringToHash(name), out object value) ? (int)value : 0; }
    }
}
