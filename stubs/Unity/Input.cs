// Stand-in for Unity's Input: the host presses a key with PressKey; it is down for the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return _pressed.Contains(key);
        }

        public static void PressKey(KeyCode key)
        {
            _pressed.Add(key);
        }

        internal static void EndFrame()
        {
            _pressed.Clear();
        }
    }
}
