// Small replacement for DOTween, written for this project: the shortcut tweens on transforms and images.
using System;
using UnityEngine;
using UnityEngine.UI;
using Vector4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public static class Shortcuts
    {
        static Tweener Make(UnityEngine.Object target, Func<Vector4> getter, Action<Vector4> setter, Vector4 endValue, float duration)
        {
            var t = DOTween.Register(new Tweener(getter, setter, endValue, duration));
            t.target = target;
            return t;
        }

        static Vector4 V(Vector3 v) { return Tweener.V(v); }
        static Vector3 V3(Vector4 v) { return Tweener.V3(v); }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Make(t, () => V(t.position), v => t.position = V3(v), V(endValue), duration);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return Make(t, () => V(t.position), v => { var p = t.position; p.x = v.X; t.position = p; }, new Vector4(endValue, 0, 0, 0), duration);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Make(t, () => V(t.position), v => { var p = t.position; p.y = v.Y; t.position = p; }, new Vector4(0, endValue, 0, 0), duration);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            // Each Euler angle is eased on its own from start to end, with no shortest-path
            // choice; DOTween's default rotate mode takes the fastest way, never turning beyond
            // 360 degrees.
            return Make(t, () => V(t.eulerAngles), v => t.eulerAngles = V3(v), V(endValue), duration);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return Make(t, () => V(t.localScale), v => t.localScale = V3(v), new Vector4(endValue, endValue, endValue, 0), duration);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return Make(t, () => V(t.localScale), v => { var s = t.localScale; s.y = v.Y; t.localScale = s; }, new Vector4(0, endValue, 0, 0), duration);
        }

        /// <summary>Shakes about the start position vibrato times, dying away by elasticity, and ends on it.</summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var tween = Make(t, () => V(t.localPosition), v => t.localPosition = V3(v), V(punch), duration);
            tween.isRelative = true;
            tween.curve = x => (float)Math.Sin(Math.PI * vibrato * x) * (1 - elasticity * x);
            return tween;
        }

        public static Tweener DOColor(this Image image, Color endValue, float duration)
        {
            return Make(image, () => C(image.color), v => image.color = new Color(v.X, v.Y, v.Z, v.W), C(endValue), duration);
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            return Make(image, () => C(image.color), v => { var c = image.color; c.a = v.W; image.color = c; }, new Vector4(0, 0, 0, endValue), duration);
        }

        static Vector4 C(Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
    }
}
