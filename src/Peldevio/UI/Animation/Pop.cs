/*
 * Pops a CanvasGroup in by scaling its transform from 0.35 to full size with an OutBack overshoot
 * while fading alpha to 1. Out shrinks and fades it back. The alpha tween's completion calls
 * OnOutComplete.
 */
using DG.Tweening;
using UnityEngine;

namespace Peldevio.UI.Animation
{
    /// <summary>
    /// Scales the group in from small with an overshoot, and out again before deactivating it.
    /// </summary>
    public sealed class Pop : CanvasGroupTransition, IAnimation
    {
        private const float Duration = 0.3f;
        private static readonly Vector3 Hide = new Vector3(0.35f, 0.35f, 0.35f);

        public Pop(CanvasGroup canvasGroup) : base(canvasGroup)
        {
        }

        public void In(bool immediate = false) { In(immediate ? 0f : Duration); }
        public void Out(bool immediate = false) { Out(immediate ? 0f : Duration); }

        public void In(float duration)
        {
            Prepare(true);
            UpdateActive();
            // The scale is reset before each In, so an In that interrupts an Out still starts from
            // the small size.
            CachedTransform.localScale = Hide;
            CachedTransform.DOScale(Vector3.one, duration).SetEase(Ease.OutBack);
            Group.DOFade(1f, duration);
        }

        public void Out(float duration)
        {
            Prepare(false);
            CachedTransform.DOScale(Hide, duration).SetEase(Ease.InCubic);
            Group.DOFade(0f, duration).OnComplete(OnOutComplete);
        }
    }
}
