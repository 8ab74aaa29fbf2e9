// Stand-in for DOTween (DG.Tweening): delayed calls and linear DOMove, ticked once a frame
// by a driver object kept across scene loads.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float elapsed, duration;
        internal bool unscaled, moves, killed;
        internal Transform target;
        internal Vector3 from, to;
        internal TweenCallback done;

        internal bool Tick()
        {
            if (moves && target == null) return true;
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float k = duration <= 0 || elapsed >= duration ? 1 : elapsed / duration;
            if (moves) target.position = from + (to - from) * k;
            return k >= 1;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static void Clear()
        {
            foreach (Tween t in tweens) t.killed = true;
            tweens.Clear();
        }

        internal static Tween Add(Tween t)
        {
            DOTweenDriver.Ensure();
            tweens.Add(t);
            return t;
        }
    }

    internal class DOTweenDriver : MonoBehaviour
    {
        static DOTweenDriver driver;

        internal static void Ensure()
        {
            if (driver != null) return;
            DOTween.Clear(); // tweens left by a driver that was destroyed died with it
            GameObject go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<DOTweenDriver>();
        }

        void Update()
        {
            foreach (Tween t in DOTween.tweens.ToArray())
            {
                if (t.killed || !t.Tick()) continue;
                t.killed = true;
                DOTween.tweens.Remove(t);
                if (t.done != null) t.done();
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { duration = delay, done = callback, unscaled = ignoreTimeScale });
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The start position is read when DOMove is called. DOTween reads it when the tween starts
        /// on its first update, so any move of the transform in between is lost here.
        /// </summary>
        public static Tween DOMove(this Transform t, Vector3 to, float duration)
        {
            return DOTween.Add(new Tween { duration = duration, moves = true, target = t, from = t.position, to = to });
        }
    }
}
