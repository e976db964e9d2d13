using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process: tests run one at a time, each in an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts from an empty scene and leaves one behind.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected SceneTest()
        {
            Engine.Reset();
        }

        public void Dispose()
        {
            Engine.Reset();
        }
    }
}
