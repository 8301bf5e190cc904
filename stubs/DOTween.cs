// Stand-in for DOTween (DG.Tweening): not the library, a plain replacement written from what the
// scripts call. DORotate and DOScale tween a Transform linearly, one step each frame of the engine
// stand-in; SetLoops with Yoyo runs back and forth, and OnComplete runs when the last loop ends.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        int loops = 1, loopsDone;
        LoopType loopType;
        float elapsed;
        TweenCallback onComplete;

        internal Tweener(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            Engine.frameTasks.Add(Step);
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        bool Step()
        {
            if (target == null)
            {
                return false;
            }
            elapsed += Time.deltaTime;
            // Progress runs linearly in this stub, unlike DOTween, which eases tweens with OutQuad
            // unless told otherwise.
            float t = Math.Min(1, elapsed / duration);
            apply(loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? 1 - t : t);
            if (t < 1)
            {
                return true;
            }
            loopsDone++;
            elapsed = 0;
            if (loops < 0 || loopsDone < loops)
            {
                return true;
            }
            if (onComplete != null)
            {
                Engine.Run(() => onComplete());
            }
            return false;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.rotation.eulerAngles;
            // The Euler angles are lerped one by one here, unlike DOTween, whose default rotate
            // mode takes the shortest way to the end rotation.
            return new Tweener(target, duration, t => target.rotation = Quaternion.Euler(Vector3.Lerp(from, endValue, t)));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            return new Tweener(target, duration, t => target.localScale = Vector3.Lerp(from, Vector3.one * endValue, t));
        }
    }
}
