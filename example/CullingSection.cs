/*
 * Builds a camera at the origin and three 2-unit boxes, each registered with one Culler, then runs
 * three culling passes and prints every box's Culled flag and renderer state after each. Between
 * passes the camera is turned 180 degrees about y, and then 'behind' is removed and the camera
 * turned back, so each printout follows a single change.
 */
using GameFramework;
using UnityEngine;

namespace Example
{
    // A camera at the origin looking down +z; boxes in front of it and behind it are handed to a Culler.
    public static class CullingSection
    {
        public static void Run()
        {
            Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
            Culler culler = new Culler(8f, 3);
            CullableRenderer front = Cullable("in front", new Vector3(0f, 0f, 10f), culler);
            CullableRenderer behind = Cullable("behind", new Vector3(0f, 0f, -10f), culler);
            CullableRenderer onEdge = Cullable("across the x = 0 edge", new Vector3(0f, 1f, 20f), culler);

            // Every pass here calls Begin and then Execute with the cameras to cull against, in
            // that order.
            culler.Begin();
            culler.Execute(new[] { camera });
            Print(front, behind, onEdge);

            // A 180-degree yaw points the camera down -z, so the boxes at z = 10 and z = -10 swap
            // sides.
            camera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Debug.Log("The camera turns around.");
            culler.Begin();
            culler.Execute(new[] { camera });
            Print(front, behind, onEdge);

            culler.RemoveElement(behind);
            Debug.Log("'behind' removed; the camera turns back.");
            camera.transform.rotation = Quaternion.identity;
            culler.Begin();
            culler.Execute(new[] { camera });
            Print(front, behind, onEdge);
        }

        static CullableRenderer Cullable(string name, Vector3 center, Culler culler)
        {
            GameObject box = new GameObject(name);
            box.AddComponent<Renderer>();
            box.transform.position = center;
            CullableRenderer cullable = box.AddComponent<CullableRenderer>();
            // A 2 x 2 x 2 box reaches one unit each way from its center: the edge box at (0, 1,
            // 20) covers x from -1 to 1.
            culler.AddElement(cullable, new Bounds(center, new Vector3(2f, 2f, 2f)));
            return cullable;
        }

        static void Print(params CullableRenderer[] cullables)
        {
            foreach (CullableRenderer c in cullables)
            {
                Debug.Log("  " + c.name + ": Culled " + c.Culled + ", renderer enabled " + c.GetComponent<Renderer>().enabled);
            }
        }
    }
}
