/*
 * Vector3 helpers: IsZero compares each component exactly with 0, and ToString formats a boxed
 * Vector3 culture-invariantly with up to three decimals.
 */
using System.Globalization;
using UnityEngine;

namespace GameFramework {
    public static class Vector3Ext {
        public static bool IsZero(this Vector3 v) {
            return v.x == 0f && v.y == 0f && v.z == 0f;
        }

        public static string ToString(object obj) {
            Vector3 v = (Vector3)obj;
            return string.Format(CultureInfo.InvariantCulture, "x:{0:0.###} y:{1:0.###} z:{2:0.###}", v.x, v.y, v.z);
        }
    }
}
