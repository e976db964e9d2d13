// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes once that much game time has passed.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; private set; }
    }
}
