/*
 * Base for stack views: Show activates the object, then calls OnShow; Hide calls OnHide, then
 * OnCleanup, then deactivates the object.
 */
using Peldevio.Mediation;

namespace Scenes.Dashboard.Views.Stacks
{
    public abstract class StackStateView : View
    {
		public void Hide(bool immediate = false)
        {
	        OnHide();
	        afterHide();
        }
        
        public void Show()
        {
	        gameObject.SetActive(true);
	        OnShow();
        }
        
        private void afterHide()
        {
	        OnCleanup();
	        gameObject.SetActive(false);
        }

        protected virtual void OnHide() {}
        protected virtual void OnCleanup() {}
        protected virtual void OnShow() {}
    }
}
