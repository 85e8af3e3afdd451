// Stand-in for the DOTween plug-in (DG.Tweening): Image.DOColor tweens over game time, OnComplete,
// and DOKill, which stops the target's tweens without completing them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Image target;
        internal Color from, to;
        internal float start, duration;
        internal TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            var tween = new Tween { target = target, from = target.color, to = endValue, start = Engine.time, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        public static int DOKill(this Component target)
        {
            return tweens.RemoveAll(t => t.target == target);
        }

        internal static void Tick()
        {
            foreach (Tween tween in tweens.ToList().Where(tweens.Contains))
            {
                if (tween.target == null)
                {
                    tweens.Remove(tween);
                    continue;
                }

                float t = (Engine.time - tween.start) / tween.duration;
                // Progress here is linear and clamped by Color.Lerp, whereas DOTween itself eases
                // with OutQuad unless another ease is set.
                tween.target.color = Color.Lerp(tween.from, tween.to, t);
                if (t < 1f) continue;
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
