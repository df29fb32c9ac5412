// Stand-in for UnityEngine.MonoBehaviour: Invoke and coroutines on the loop's clock.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool awoken, live, started;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Pending { target = this, method = methodName, due = EngineLoop.now + time });
        }

        public void CancelInvoke() { EngineLoop.invokes.RemoveAll(p => p.target == this); }

        public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(p => p.target == this && p.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            EngineLoop.routines.Add(co);
            // Ends silently when inactive; Unity logs an error.
            co.step();
            return co;
        }
    }
}
