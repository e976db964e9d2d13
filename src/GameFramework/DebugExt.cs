/*
 * Draws a point as three axis-aligned crossing lines using Unity's debug line drawing; the shorter
 * overloads fill in a white colour and unit size.
 */
using System.Diagnostics;
using UnityEngine;

namespace GameFramework{
    static class DebugExt{
        static Color defaultColor = new Color(1f, 1f, 1f);
        static float defaultPointSize = 1.0f;

        /// <summary>
        /// Calls to this overload and the size overload take effect only in builds that define
        /// ENABLE_WARNINGS; the full overload always runs.
        /// </summary>
        [Conditional("ENABLE_WARNINGS")]
        public static void DrawPoint(Vector3 point){
            DrawPoint(point, defaultPointSize, defaultColor);
        }

        [Conditional("ENABLE_WARNINGS")]
        public static void DrawPoint(Vector3 point, float size){
            DrawPoint(point, size, defaultColor);
        }

        public static void DrawPoint(Vector3 point, float size, Color color, float duration = 0f){
            float halfSize = size / 2;

            Vector3 from = point;
            Vector3 to = point;

            from.x += halfSize;
            to.x -= halfSize;
            // depthTest false keeps the cross visible through geometry, and duration 0 shows it
            // for one frame.
            UnityEngine.Debug.DrawLine(from, to, color, duration, false);

            from = point;
            to = point;
            from.y += halfSize;
            to.y -= halfSize;
            UnityEngine.Debug.DrawLine(from, to, color, duration, false);

            from = point;
            to = point;
            from.z += halfSize;
            to.z -= halfSize;
            UnityEngine.Debug.DrawLine(from, to, color, duration, false);
        }
    }
}
