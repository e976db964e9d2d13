// Stand-in-only: the host's frame loop that Unity would run. RunFrame advances time, calls Start once, then
// Update, steps coroutines, then OnGUI, on every enabled MonoBehaviour of an active GameObject. Reset unloads the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static int FrameCount { get; private set; }

        /// <summary>
        /// Time advances by the given step, 1/30 s by default, where Unity measures real time;
        /// RunFrame sends no FixedUpdate or LateUpdate.
        /// </summary>
        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            FrameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour._started && IsLive(behaviour))
                {
                    behaviour._started = true;
                    behaviour.SendLifecycleMessage("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (IsLive(behaviour))
                {
                    behaviour.SendLifecycleMessage("Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (IsLive(behaviour))
                {
                    behaviour._coroutines.RemoveAll(coroutine => !coroutine.StartedThisFrame && !coroutine.Step());
                }
            }
            GUI.BeginFrame();
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                // Sent once a frame here; Unity sends OnGUI once per GUI event, layout and repaint
                // included.
                behaviour.SendLifecycleMessage("OnGUI");
            }
            Input.EndFrame();
        }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.Scene.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var result = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.Scene.ToArray())
            {
                foreach (Component component in go.Components)
                {
                    if (component is MonoBehaviour behaviour && IsLive(behaviour))
                    {
                        result.Add(behaviour);
                    }
                }
            }
            return result;
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour._destroyed && behaviour.gameObject.activeInHierarchy;
        }
    }
}
