/*
 * Plays a highlight on a canvas group: its transform grows to a target scale, springs back to unit
 * scale, and the group fades to full opacity alongside. Running tweens are killed before each new
 * sequence is built.
 */
namespace Peldevio.UI.Animation
{
    using DG.Tweening;
    using UnityEngine;

    public sealed class Wobble :
        CanvasGroupAnimation,
        IHighlight
    {
        
        private static readonly Vector3 WobbleScale = new Vector3(1.1f, 1.1f, 1.1f);

        private const float AlphaIn = 1f;

        private readonly Vector3 targetScale;


        public Wobble(CanvasGroup canvasGroup, Vector3 targetScale):
            base(canvasGroup)
        {
            this.targetScale = targetScale;
        }


        public Wobble(CanvasGroup canvasGroup):
            this(canvasGroup, WobbleScale) {}


        public void Perform(float duration, bool imidiateVisibility)
        {
            KillTweens();

            // Appended steps run one after another, so with duration 1 the scale-up takes 0.25 and
            // the elastic return 1, ending at 1.25; the fade is inserted at time 0 and overlaps
            // both.
            DOTween.Sequence()
                .Append(
                    CachedTransform
                        .DOScale(targetScale, duration / 4f)
                        .SetEase(Ease.OutCubic))
                .Append(
                    CachedTransform
                        .DOScale(Vector3.one, duration)
                        .SetEase(Ease.OutElastic))
                .Insert(0f,
                    Group
                        .DOFade(AlphaIn, imidiateVisibility ? 0f : duration)
                        .SetEase(Ease.OutCubic))
                .SetTarget(Group)
                .SetRecyclable();
        }
      
    }
}
