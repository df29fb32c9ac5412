// Stand-in for UnityEngine.MonoBehaviour: Invoke and coroutines on the loop's clock.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Pending { target = this, method = methodName, due = EngineLoop.now + time });
        }

        public void CancelInvoke() { EngineLoop.invokes.RemoveAll(p => p.target == this); }

        public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(p => p.target == this && p.method == methodName); }

        public bool IsInvoking() { return EngineLoop.invokes.Exists(p => p.target == this); }

        public bool IsInvoking(string methodName) { return EngineLoop.invokes.Exists(p => p.target == this && p.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            co.stack.Push(routine);
            EngineLoop.routines.Add(co);
            co.step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine) { EngineLoop.routines.ForEach(c => { if (c.routine == routine) c.done = true; }); }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopAllCoroutines() { EngineLoop.routines.ForEach(c => { if (c.owner == this) c.done = true; }); }
    }
}
