/*
 * Bits 0, 1 and 2 negate x, y and z. Looping bitField from 0 to 7 therefore visits all eight
 * corners of a box given its extents; for example, 5 yields (-x, y, -z).
 */
using UnityEngine;

namespace GameFramework._culling {

    public static class _CullingUtils {
        public static Vector3 NegateComponentsSign(Vector3 vector, int bitField) {
            Vector3 result = vector;
            if ((bitField & 0x01) != 0) {
                result.x *= -1f;
            }
            if ((bitField & 0x02) != 0) {
                result.y *= -1f;
            }
            if ((bitField & 0x04) != 0) {
                result.z *= -1f;
            }
            return result;
        }
    }
}
