// Stand-in for Unity's immediate-mode GUI. Nothing is rendered: what OnGUI draws in a frame is kept as lines of
// text, one line a row of the screen, left to right; a button shows as [text]. There is no pointer to click with.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class GUI
    {
        static readonly List<KeyValuePair<Rect, string>> _drawn = new List<KeyValuePair<Rect, string>>();

        public static IList<string> Lines
        {
            get
            {
                return _drawn.GroupBy(d => Mathf.FloorToInt(d.Key.y)).OrderBy(row => row.Key)
                    .Select(row => string.Join("  ", row.OrderBy(d => d.Key.x).Select(d => d.Value))).ToList();
            }
        }

        public static void Label(Rect position, string text)
        {
            _drawn.Add(new KeyValuePair<Rect, string>(position, text));
        }

        public static bool Button(Rect position, string text)
        {
            _drawn.Add(new KeyValuePair<Rect, string>(position, "[" + text + "]"));
            return false;
        }

        internal static void BeginFrame()
        {
            _drawn.Clear();
        }
    }
}
