/*
 * Base for canvas-group animations. It caches the group's transform and game object once.
 * KillTweens stops DOTween tweens on the group without completing them.
 */
using DG.Tweening;
using UnityEngine;

namespace Peldevio.UI.Animation
{
  public abstract class CanvasGroupAnimation
  {
    protected readonly CanvasGroup Group;
    protected readonly Transform CachedTransform;
    protected readonly GameObject CachedGameObject;

    protected CanvasGroupAnimation(CanvasGroup canvasGroup)
    {
      Group = canvasGroup;
      CachedTransform = Group.transform;
      CachedGameObject = Group.gameObject;
    }

    protected void KillTweens()
    {
      Group.DOKill(false);
    }
  }
}
