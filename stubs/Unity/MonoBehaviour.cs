// Stand-in for Unity's MonoBehaviour: its messages (Awake, Start, Update, OnGUI, OnDestroy and any sent message)
// are found by name as Unity does, and its coroutines are stepped by Engine.RunFrame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts on an inactive object too, where Unity refuses and logs an error.
            Coroutine coroutine = new Coroutine(routine);
            if (coroutine.Step())
            {
                _coroutines.Add(coroutine);
            }
            return coroutine;
        }

        internal void CallAwake()
        {
            if (!_awoken)
            {
                _awoken = true;
                SendLifecycleMessage("Awake");
            }
        }

        internal void SendLifecycleMessage(string methodName, params object[] args)
        {
            for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name == methodName && (count == 0 || count == args.Length))
                    {
                        object result = method.Invoke(this, count == 0 ? null : args);
                        if (result is IEnumerator routine)
                        {
                            StartCoroutine(routine);
                        }
                        return;
                    }
                }
            }
        }
    }
}
