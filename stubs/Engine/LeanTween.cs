// Stand-in for the LeanTween plug-in: a move ends on the loop's clock at its target, then calls its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal RectTransform rect;
    internal Vector3 to;
    internal double start, time, delay;
    internal Action onComplete;

    public LTDescr setEaseInOutBack() { return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        var d = new LTDescr { rect = rectTrans, to = to, time = time, start = EngineLoop.now };
        tweens.Add(d);
        return d;
    }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.rect.gameObject == gameObject); }

    internal static void update()
    {
        foreach (LTDescr t in tweens.ToArray())
            if (EngineLoop.now >= t.start + t.delay + t.time - 1e-6 && tweens.Remove(t))
            {
                // Jumps to the target when done; LeanTween moves it smoothly.
                if (t.rect) t.rect.anchoredPosition3D = t.to;
                t.onComplete?.Invoke();
            }
    }
}
