/*
 * Checks a culler that sets each registered ICullable element's Culled flag from what the cameras
 * see. Each test registers elements with axis-aligned boxes, runs Begin and then Execute with one
 * or more cameras, and reads the flags. Each test instance gets its own culler and camera. A new
 * camera sits at the world origin and looks along +z until it is rotated.
 */
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CullingTests : SceneTest
    {
        class Element : ICullable
        {
            public bool Culled { get; set; }
        }

        readonly Camera _camera;
        readonly Culler _culler = new Culler(8f, 3);

        public CullingTests()
        {
            _camera = new GameObject("camera").AddComponent<Camera>();
        }

        /// <summary>
        /// Registers a cube with edges of length size, centred on center, so the default 2 gives a
        /// box that reaches 1 unit from its centre along each axis.
        /// </summary>
        Element Add(Vector3 center, float size = 2f)
        {
            Element element = new Element();
            _culler.AddElement(element, new Bounds(center, new Vector3(size, size, size)));
            return element;
        }

        /// <summary>
        /// One culling pass: Begin before Execute, the same order every pass in these tests uses.
        /// </summary>
        void Cull()
        {
            _culler.Begin();
            _culler.Execute(new[] { _camera });
        }

        [Fact]
        public void ElementsOutsideEveryFrustumAreCulledAndTheOthersAreNot()
        {
            Element front = Add(new Vector3(3f, 2f, 12f));
            Element behind = Add(new Vector3(3f, 2f, -12f));
            // Lies 60 units off to the side but only 10 ahead, so it is in front of the camera yet
            // outside its view.
            Element aside = Add(new Vector3(-60f, 0f, 10f));

            Cull();

            Assert.False(front.Culled);
            Assert.True(behind.Culled);
            Assert.True(aside.Culled);
        }

        [Fact]
        public void AnElementSeenByOneOfTwoCamerasIsNotCulled()
        {
            Element behind = Add(new Vector3(0f, 0f, -12f));
            Camera back = new GameObject("back").AddComponent<Camera>();
            // A 180° turn about y points this camera along -z, so only this camera sees the
            // element behind the first one, and that is enough to keep it unculled.
            back.transform.rotation = Quaternion.Euler(0f, 180f, 0f);

            _culler.Begin();
            _culler.Execute(new[] { _camera, back });

            Assert.False(behind.Culled);
        }

        [Fact]
        public void AnElementAcrossCellEdgesOrAtZeroIsCulledOnlyWhenNoneOfItsCellsIsSeen()
        {
            // The 4-wide box spans 6 to 10 on x and y and 14 to 18 on z; the half-unit box spans
            // -0.25 to 0.25 on x and y, crossing zero.
            Element acrossEdges = Add(new Vector3(8f, 8f, 16f), 4f);
            Element atZero = Add(new Vector3(0f, 0f, 5f), 0.5f);

            Cull();
            Assert.False(acrossEdges.Culled);
            Assert.False(atZero.Culled);

            // Turned to face -z, the camera has both boxes behind it, so the second pass must cull
            // them.
            _camera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Cull();
            Assert.True(acrossEdges.Culled);
            Assert.True(atZero.Culled);
        }

        [Fact]
        public void ARemovedElementIsNoLongerUpdatedAndCanBeAddedAgain()
        {
            Element element = Add(new Vector3(0f, 0f, 12f));
            Cull();
            // Once removed, the element keeps the flag from its last pass, so a pass that would
            // cull it must leave it unculled.
            _culler.RemoveElement(element);

            _camera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Cull();
            Assert.False(element.Culled);

            // Adding the removed element back is expected to succeed.
            _culler.AddElement(element, new Bounds(new Vector3(0f, 0f, 12f), Vector3.one));
        }
    }
}
