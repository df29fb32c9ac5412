// Stand-in for UnityEngine.Coroutine and WaitForSeconds: what a running coroutine waits for.
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double until;
        internal int frame = -1;
        internal bool done;

        // True when the thing it waits for is over (null, a number or anything else: the next frame).
        internal bool ready()
        {
            if (wait is WaitForSeconds) return EngineLoop.now >= until - 1e-6;
            if (wait is WWW w) { w.waitDone(); return true; }
            return frame != EngineLoop.frame;
        }

        // Runs the routine up to its next yield.
        internal void step()
        {
            frame = EngineLoop.frame;
            if (!owner || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            try { done = !routine.MoveNext(); }
            catch (System.Exception ex) { EngineLoop.fail(ex); done = true; return; }
            wait = routine.Current;
            if (wait is WaitForSeconds s) until = EngineLoop.now + s.seconds;
        }
    }
}
