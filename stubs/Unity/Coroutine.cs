// Stand-in for Unity's Coroutine: an IEnumerator stepped once a frame; it waits on WaitForSeconds and nested
// IEnumerators as Unity does.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> _routines = new Stack<IEnumerator>();
        readonly int _startFrame = Engine.FrameCount;
        float _waitUntil;

        internal Coroutine(IEnumerator routine)
        {
            _routines.Push(routine);
        }

        internal bool StartedThisFrame { get { return _startFrame == Engine.FrameCount; } }

        // Runs to the next yield; false once the coroutine has finished.
        internal bool Step()
        {
            if (Time.time < _waitUntil)
            {
                return true;
            }
            while (_routines.Count > 0)
            {
                IEnumerator routine = _routines.Peek();
                if (!routine.MoveNext())
                {
                    _routines.Pop();
                    continue;
                }
                if (routine.Current is IEnumerator nested)
                {
                    _routines.Push(nested);
                    continue;
                }
                if (routine.Current is WaitForSeconds wait)
                {
                    _waitUntil = Time.time + wait.Seconds;
                }
                return true;
            }
            return false;
        }
    }
}
