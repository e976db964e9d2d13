// Stand-in for Unity's GeometryUtility: a camera's six frustum planes (left, right, bottom, top, near, far; normals
// pointing inside) and the box-against-planes test.
namespace UnityEngine
{
    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 eye = t.position;
            Vector3 forward = t.forward;
            float tanVertical = Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float tanHorizontal = tanVertical * camera.aspect;
            return new[]
            {
                new Plane(t.right + forward * tanHorizontal, eye),
                new Plane(-t.right + forward * tanHorizontal, eye),
                new Plane(t.up + forward * tanVertical, eye),
                new Plane(-t.up + forward * tanVertical, eye),
                new Plane(forward, eye + forward * camera.nearClipPlane),
                new Plane(-forward, eye + forward * camera.farClipPlane),
            };
        }

        // True unless the box lies wholly behind one of the planes.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal;
                Vector3 e = bounds.extents;
                float reach = Mathf.Abs(n.x) * e.x + Mathf.Abs(n.y) * e.y + Mathf.Abs(n.z) * e.z;
                if (plane.GetDistanceToPoint(bounds.center) + reach < 0f)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
