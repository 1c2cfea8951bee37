/*
 * Fades a CanvasGroup's alpha with DOTween over 0.3 seconds, or over zero when immediate is asked.
 * In calls Prepare(true) and UpdateActive before tweening to full alpha. Out calls Prepare(false)
 * and leaves the rest to OnOutComplete once alpha reaches zero.
 */
using DG.Tweening;
using UnityEngine;

namespace Peldevio.UI.Animation
{
    /// <summary>
    /// Fades the group in, and out again before deactivating it.
    /// </summary>
    public sealed class Fade : CanvasGroupTransition, IAnimation
    {
        private const float Duration = 0.3f;

        public Fade(CanvasGroup canvasGroup) : base(canvasGroup)
        {
        }

        public void In(bool immediate = false) { In(immediate ? 0f : Duration); }
        public void Out(bool immediate = false) { Out(immediate ? 0f : Duration); }

        public void In(float duration)
        {
            Prepare(true);
            UpdateActive();
            Group.DOFade(1f, duration).SetEase(Ease.OutCubic);
        }

        public void Out(float duration)
        {
            Prepare(false);
            Group.DOFade(0f, duration).SetEase(Ease.InCubic).OnComplete(OnOutComplete);
        }
    }
}
