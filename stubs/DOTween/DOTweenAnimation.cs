// Small replacement for DOTween's DOTweenAnimation component, written for this project.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>One tween of this object's local position toward endValue over duration, both set in the scene.
    /// It is made paused and kept, and played on call.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endValue;
        public float duration = 1;
        Tweener tween;

        void Awake()
        {
            tween = DOTween.To(() => transform.localPosition, v => transform.localPosition = v, endValue, duration);
            tween.target = transform;
            tween.playing = false;
            tween.autoKill = false;
        }

        public void DOPlay() { tween.Play(); }
        public void DOPlayForward() { tween.PlayForward(); }
        public void DOPlayBackwards() { tween.PlayBackwards(); }
    }
}
