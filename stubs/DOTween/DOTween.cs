// Stand-in for DOTween (DG.Tweening): tweens of the members the project animates, advanced by the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration, elapsed;
        internal bool playing = true, backwards, autoKill = true, killed, completed;
        internal TweenCallback onComplete;
        internal Action<float> apply;

    }

    public class Tweener : Tween
    {
        public Tweener Pause() { playing = false; return this; }
        public Tweener PlayForward() { backwards = false; playing = true; completed = false; return this; }
        public Tweener PlayBackwards() { backwards = true; playing = true; return this; }
        public Tweener SetAutoKill(bool autoKillOnCompletion) { autoKill = autoKillOnCompletion; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public void Kill() { killed = true; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return Core.TweenManager.Add(duration, t => { var c = target.color; c.a = from + (endValue - from) * t; target.color = c; });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return Core.TweenManager.Add(duration, t => target.localScale = from + (endValue - from) * t);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return Core.TweenManager.Add(duration, t => { var p = target.localPosition; p.y = from + (endValue - from) * t; target.localPosition = p; });
        }
    }
}

namespace DG.Tweening.Core
{
    using UnityEngine;

    /// <summary>Advances every live tween once per engine frame with OutQuad easing, DOTween's default.</summary>
    static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static Tweener Add(float duration, Action<float> apply)
        {
            var t = new Tweener { duration = duration, apply = apply };
            if (!hooked || !EngineLoop.frameHooks.Contains(Update)) { EngineLoop.frameHooks.Add(Update); hooked = true; }
            tweens.Add(t);
            return t;
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) { tweens.Remove(t); continue; }
                if (!t.playing) continue;
                t.elapsed = Math.Max(0, Math.Min(t.duration, t.elapsed + (t.backwards ? -Time.deltaTime : Time.deltaTime)));
                float x = t.duration <= 0 ? (t.backwards ? 0 : 1) : t.elapsed / t.duration;
                if (t.duration <= 0) t.elapsed = 0;
                // Easing is always OutQuad, 1-(1-x)^2, with no way to set another, so halfway (x
                // 0.5) applies 0.75; DOTween also starts at OutQuad but lets SetEase change it.
                try { t.apply(1 - (1 - x) * (1 - x)); }
                catch (MissingReferenceException) { t.killed = true; continue; }
                if (!t.backwards && x >= 1 && !t.completed)
                {
                    t.completed = true;
                    t.playing = false;
                    t.onComplete?.Invoke();
                    if (t.autoKill) t.killed = true;
                }
                else if (t.backwards && x <= 0) t.playing = false;
            }
        }
    }
}
