/*
 * Divides space into cubic cells, each backed by a CullingVolume octree created on first use, and
 * tracks per-object visibility across them. AddElement inserts an object into every cell that one
 * of its bound corners falls in. Execute tests all volumes against each camera's frustum, and the
 * volumes report state changes back through OnVisibilityChanged, which updates a per-object
 * counter and sets ICullable.Culled from it. Begin resets existing volumes to visible and goes
 * before Execute; Dispose releases every volume and forgets every object.
 */
using GameFramework._culling;

namespace GameFramework {
    public class Culler : System.IDisposable{
        struct CellKey{
            public readonly int CellX;
            public readonly int CellY;
            public readonly int CellZ;

            readonly int _hash;

            /// <summary>
            /// Coordinates within 0.001 of zero are pushed to ±0.001, then positive values round up
            /// and negative ones round down, so indices run ±1, ±2 and so on and are never 0. With
            /// extent 5 (cells 10 wide), x = 12 gives Ceil(1.2) = 2, x = -12 gives Floor(-1.2) =
            /// -2, and x = 0 gives 1.
            /// </summary>
            public CellKey(UnityEngine.Vector3 position, float extent){
                float gridSize = 2f * extent;

                // remove edge position case
                if (UnityEngine.Mathf.Abs(position.x) < 0.001f)
                    position.x = UnityEngine.Mathf.Sign(position.x) * 0.001f;
                if (UnityEngine.Mathf.Abs(position.y) < 0.001f)
                    position.y = UnityEngine.Mathf.Sign(position.y) * 0.001f;
                if (UnityEngine.Mathf.Abs(position.z) < 0.001f)
                    position.z = UnityEngine.Mathf.Sign(position.z) * 0.001f;

                // basic Grid spatial partionning
                if (position.x >= 0)
                    CellX = UnityEngine.Mathf.CeilToInt(position.x / gridSize);
                else
                    CellX = UnityEngine.Mathf.FloorToInt(position.x / gridSize);

                if (position.y >= 0)
                    CellY = UnityEngine.Mathf.CeilToInt(position.y / gridSize);
                else
                    CellY = UnityEngine.Mathf.FloorToInt(position.y / gridSize);

                if (position.z >= 0)
                    CellZ = UnityEngine.Mathf.CeilToInt(position.z / gridSize);
                else
                    CellZ = UnityEngine.Mathf.FloorToInt(position.z / gridSize);

                // Joining the indices as text lets cells such as (1, 11, 1) and (11, 1, 1) share a
                // hash; the default field-by-field struct equality still tells them apart.
                _hash = (CellX.ToString() + CellY.ToString() + CellZ.ToString()).GetHashCode();
            }

            public override int GetHashCode(){
                return _hash;
            }
        }

        bool _cullingStarted;
        float _maxVolumeExtent;
        int _maxIteration;
        System.Collections.Generic.Dictionary<CellKey, CullingVolume> _cullingVolumes;
        /// <summary>
        /// Every object must be registered here by AddElement, because OnVisibilityChanged reads
        /// its counter through the indexer.
        /// </summary>
        System.Collections.Generic.Dictionary<ICullable, int> _managedObjects;

        public Culler(float maxVolumeExtent, int maxIteration){
            _maxVolumeExtent = maxVolumeExtent;
            _maxIteration = maxIteration;
            _cullingVolumes = new System.Collections.Generic.Dictionary<CellKey, CullingVolume>();
            _managedObjects = new System.Collections.Generic.Dictionary<ICullable, int>();
        }

        public void Dispose(){
            _managedObjects.Clear();
            foreach (var volume in _cullingVolumes.Values) {
                volume.Dispose();
            }
            _cullingVolumes.Clear();
        }

        /// <summary>
        /// A volume whose state is unset or culled reports its own objects as visible here, which
        /// lowers their counters.
        /// </summary>
        public void Begin(){
            _cullingStarted = true;
            foreach (var volume in _cullingVolumes.Values) {
                volume.Begin();
            }
        }

        public void Execute(System.Collections.Generic.IEnumerable<UnityEngine.Camera> activeCameras){
            foreach (var camera in activeCameras){
                var frustum = UnityEngine.GeometryUtility.CalculateFrustumPlanes(camera);
                foreach (var volume in _cullingVolumes.Values){
                    volume.UpdateVisibility(frustum);
                }
            }
        }

        public void AddElement(ICullable cullable, UnityEngine.Bounds bounds){
            var cellKeys = GetOverlappingCellKeys(bounds);

            // Dictionary.Add throws for an already registered cullable, before any volume is
            // touched.
            _managedObjects.Add(cullable, 0);
            foreach (var key in cellKeys) {
                CullingVolume cv;
                if (!_cullingVolumes.TryGetValue(key, out cv)){
                    cv = CreateCullingVolume(key);
                    _cullingVolumes.Add(key, cv);
                }
                cv.AddElement(cullable, bounds);
            }
        }

        public void RemoveElement(ICullable cullable){
            _managedObjects.Remove(cullable);
            foreach (var volume in _cullingVolumes.Values){
                volume.RemoveElement(cullable);
            }
        }

        /// <summary>
        /// Reverses the CellKey mapping: a positive index k covers (2e(k-1), 2ek]. With extent 5, k
        /// = 2 gives centre 20 - 5 = 15, and k = -2 gives -20 + 5 = -15.
        /// </summary>
        CullingVolume CreateCullingVolume(CellKey key){
            float csize = 2f * _maxVolumeExtent;
            UnityEngine.Vector3 center = new UnityEngine.Vector3(
                csize * key.CellX - UnityEngine.Mathf.Sign(key.CellX) * _maxVolumeExtent,
                csize * key.CellY - UnityEngine.Mathf.Sign(key.CellY) * _maxVolumeExtent,
                csize * key.CellZ - UnityEngine.Mathf.Sign(key.CellZ) * _maxVolumeExtent
                );

            UnityEngine.Vector3 size = new UnityEngine.Vector3(csize, csize, csize);

            CullingVolume result = new CullingVolume(center, size, _maxIteration, OnVisibilityChanged);
            return result;
        }

        /// <summary>
        /// Only cells that hold one of the eight bound corners are returned, and the HashSet drops
        /// repeats, so bounds inside a single cell yield one key.
        /// </summary>
        System.Collections.Generic.IEnumerable<CellKey> GetOverlappingCellKeys(UnityEngine.Bounds bounds){
            System.Collections.Generic.HashSet<CellKey> overlappingKeys = new System.Collections.Generic.HashSet<CellKey>();
            for (int i = 0; i < 8; i++){
                UnityEngine.Vector3 cornerPos = bounds.center + _CullingUtils.NegateComponentsSign(bounds.extents, i);
                CellKey key = new CellKey(cornerPos, _maxVolumeExtent);
                overlappingKeys.Add(key);
            }
            return overlappingKeys;
        }

        /// <summary>
        /// Each culled report adds one to the object's counter, and each visible report subtracts
        /// one. The object counts as culled while the counter is zero or above: from 0, a visible
        /// report gives -1 and Culled false, and a later culled report brings it back to 0 and
        /// Culled true.
        /// </summary>
        void OnVisibilityChanged(System.Collections.Generic.IList<object> objects, bool culled){
            int increment = culled ? 1 : -1;
            for (int i=0; i<objects.Count; ++i){
                ICullable o = (ICullable)objects[i];
                int count = _managedObjects[o] += increment;
                if (count >= 0){
                    o.Culled = true;
                }
                else{
                    o.Culled = false;
                }
            }
        }
    }
}
