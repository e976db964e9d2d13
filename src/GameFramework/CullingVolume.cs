/*
 * A node of an octree over a fixed box, built to full depth up front. It stores each object at the
 * shallowest level where the object is at least as large as a child node, and reports visibility
 * changes through a callback shared by all nodes. AddElement and RemoveElement walk down the tree
 * and keep _objectCount as the number of objects in each subtree. UpdateVisibility tests the box
 * against frustum planes, descending only into visible, non-empty subtrees.
 */
using GameFramework._culling;

namespace GameFramework {
    public class CullingVolume : System.IDisposable {
        /// <summary>
        /// Null until first set, so the first Begin or visibility test always reports, whichever
        /// value it carries.
        /// </summary>
        bool? __culled;
        readonly UnityEngine.Bounds _bounds;
        System.Collections.Generic.IList<CullingVolume> _subVolumes;
        /// <summary>
        /// The size threshold for keeping an object at this node. Leaves use -0.001, so every
        /// intersecting object stops there.
        /// </summary>
        float _childrenExtentsMagSquare;
        int _objectCount;
        static readonly System.Collections.Generic.List<CullingVolume> _emptyList = new System.Collections.Generic.List<CullingVolume>(0);
        System.Action<System.Collections.Generic.IList<object>, bool> _onVisibilityChanged;

        System.Collections.Generic.List<object> _objects;

        /// <summary>
        /// maxIteration is the depth counting this node: 1 makes a leaf, and 3 builds 1 + 8 + 64
        /// nodes.
        /// </summary>
        public CullingVolume(UnityEngine.Vector3 center, UnityEngine.Vector3 size, int maxIteration, System.Action<System.Collections.Generic.IList<object>, bool> onVisibilityChanged) {
            _objects = new System.Collections.Generic.List<object>();
            _onVisibilityChanged = onVisibilityChanged;
            _bounds = new UnityEngine.Bounds(center, size);
            _objectCount = 0;
            __culled = null;
            CreateSubVolumes(maxIteration);
        }

        public void Dispose(){
            _objects.Clear();
            foreach (var subVolume in _subVolumes){
                subVolume.Dispose();
            }
            _objectCount = 0;
        }

        public void Begin(){
            Culled = false;
            foreach (var subVolume in _subVolumes){
                subVolume.Begin();
            }
        }

        public bool Intersects(UnityEngine.Bounds bounds){
            return _bounds.Intersects(bounds);
        }

        public void UpdateVisibility(UnityEngine.Plane[] frustum){
            if (_objectCount > 0){
                if (UnityEngine.GeometryUtility.TestPlanesAABB(frustum, _bounds)){
                    Culled = false;

                    foreach (var subVolume in _subVolumes){
                        subVolume.UpdateVisibility(frustum);
                    }
                }
                else{
                    Culled = true;
                }
            }
        }

        public bool AddElement(object o, UnityEngine.Bounds bounds){
            bool added = false;

            if (_bounds.Intersects(bounds)){
                // For example, a node with extents 5 has children with extents 2.5, giving a
                // threshold of 18.75. An object with extents (1, 1, 1) scores 3, so it goes down
                // to every child it intersects, possibly several.
                if (bounds.extents.sqrMagnitude >= _childrenExtentsMagSquare){
                    _objects.Add(o);
                    added = true;
                }else{
                    foreach (var subVolume in _subVolumes){
                        added |= subVolume.AddElement(o, bounds);
                    }
                }
            }
            // The count rises once per call even when several children took the object, so it
            // counts objects rather than placements.
            if (added){
                ++_objectCount;
            }
            return added;
        }

        public bool RemoveElement(object o){
            bool removed = false;
            if (_objects.Remove(o)){
                removed = true;
            } else{
                foreach (var subVolume in _subVolumes){
                    removed |= subVolume.RemoveElement(o);
                }
            }
            if (removed){
                --_objectCount;
            }
            return removed;
        }

        /// <summary>
        /// The callback carries only this node's own objects. Culled cascades to all descendants,
        /// but visible does not: children keep their state until UpdateVisibility or Begin reaches
        /// them.
        /// </summary>
        bool? Culled {
            set {
                if (__culled != value) {
                    __culled = value;
                    _onVisibilityChanged(_objects, __culled.GetValueOrDefault());

                    if (__culled == true) {
                        for (int i = 0; i < _subVolumes.Count; i++) {
                            _subVolumes[i].Culled = __culled;
                        }
                    }
                }
            }
        }

        void CreateSubVolumes(int maxIteration){
            if (maxIteration > 1){
                System.Collections.Generic.List<CullingVolume> subVolumes = new System.Collections.Generic.List<CullingVolume>(8);
                --maxIteration;

                var extents = _bounds.extents / 2;
                var size = _bounds.size / 2;
                for (int i = 0; i < 8; i++) {
                    var center = _bounds.center + _CullingUtils.NegateComponentsSign(extents, i);
                    subVolumes.Add( new CullingVolume(center, size, maxIteration,_onVisibilityChanged) );
                }

                _childrenExtentsMagSquare = subVolumes[0]._bounds.extents.sqrMagnitude;
                _subVolumes = subVolumes;
            } else {
                _childrenExtentsMagSquare = -0.001f;
                _subVolumes = _emptyList;
            }
        }
    }
}
