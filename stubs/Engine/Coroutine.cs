// Stand-in for UnityEngine.Coroutine and the yield instructions: what a running coroutine waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame = -1;
        internal bool done;

        // True when the thing it waits for is over (null, a number or anything else: the next frame).
        internal bool ready()
        {
            if (wait is WaitForSeconds) return EngineLoop.now >= until - 1e-6;
            if (wait is WWW w) { w.waitDone(); return true; }
            if (wait is Coroutine c) return c.done;
            return frame != EngineLoop.frame;
        }

        // Runs the routine up to its next yield; a nested IEnumerator runs inside it.
        internal void step()
        {
            frame = EngineLoop.frame;
            while (!done)
            {
                if (stack.Count == 0 || !owner || !owner.gameObject.activeInHierarchy)
                {
                    done = true;
                    return;
                }
                IEnumerator e = stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (System.Exception ex) { EngineLoop.fail(ex); done = true; return; }
                if (!moved) { stack.Pop(); continue; }
                if (e.Current is IEnumerator nested) { stack.Push(nested); continue; }
                wait = e.Current;
                if (wait is WaitForSeconds s) until = EngineLoop.now + s.seconds;
                return;
            }
        }
    }
}
