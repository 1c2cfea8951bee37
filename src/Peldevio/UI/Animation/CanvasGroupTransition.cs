/*
 * Transition base that records its direction in IsIn. Prepare kills running tweens first.
 * UpdateActive sets the object active only for an in transition.
 */
namespace Peldevio.UI.Animation
{
  public abstract class CanvasGroupTransition: CanvasGroupAnimation
  {
    protected bool IsIn;

    protected CanvasGroupTransition(UnityEngine.CanvasGroup canvasGroup) : base(canvasGroup)
    {
    }

    protected void Prepare(bool forIn)
    {
      IsIn = forIn;
      KillTweens();
    }

    protected void UpdateActive()
    {
      CachedGameObject.SetActive(IsIn);
    }

    protected void OnOutComplete()
    {
      UpdateActive();
    }
  }
}
