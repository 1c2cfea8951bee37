/*
 * Section view that keeps its auto-login mapping hidden until Show activates it; Init must run
 * first, since it fetches that mapping.
 */
using Peldevio.Sections;
using strange.extensions.mediation.impl;

namespace Account.Views.AutoLogin
{
    public class AutoLoginView : SectionView
    {
        private AutoLoginMapping ui;

        public AutoLoginView() { }

        public override void Init()
        {
            this.ui = this.GetComponent<AutoLoginMapping>();
            this.ui.ActiveSelf = false;
        }

        public void Show()
        {
            this.ui.ActiveSelf = true;
        }
    }
}
