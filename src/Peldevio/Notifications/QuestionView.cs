/*
 * Shows a yes/no question popup and reports the choice. CreateInstance places the prefab under the
 * shared notification holder, and Init fills the labels and wires both buttons. A click stores the
 * answer and hides the view, and OnHide then dispatches that answer on CloseSignal.
 */
using Peldevio.I18n;
using Peldevio.Signals;
using Peldevio.UI;
using strange.extensions.injector.api;
using UnityEngine;

namespace Peldevio.Notifications
{
    public class QuestionView : AbstractNotificationView
    {
        private const string POPUP_PREFAB = "Peldevio/Notifications/Question";

        private QuestionMapping ui = null;

        /// <summary>
        /// Starts false, so a hide that no button caused reports no.
        /// </summary>
        private bool answer = false;

        public readonly Signal<bool> CloseSignal = new Signal<bool>();

        public static QuestionView CreateInstance()
        {
            GameObject prefab = Instantiator.AsPrefab(POPUP_PREFAB);
            GameObject holder = AbstractNotificationView.Holder;
            GameObject child = ViewHelper.AddChild(holder, prefab);

            return child.AddComponent<QuestionView>();
        }

        [Inject]
        public IBabel Babel { get; set; }

        public void Init(string question, string yesText, string noText)
        {
            Init();

            this.ui = base.gameObject.GetComponent<QuestionMapping>();

            this.ui.MessageLabel.text = question;
            // Only null falls back to the translated default, and that needs Babel injected before
            // Init runs; an empty string stays empty.
            this.ui.YesLabel.text = yesText ?? Babel.Get("gen.yes");
            this.ui.NoLabel.text = noText ?? Babel.Get("gen.no");

            UIHelper.DetectClick(this.ui.YesButton, () => {
                answer = true;
                Hide();
            });

            UIHelper.DetectClick(this.ui.NoButton, () => {
                answer = false;
                Hide();
            });
        }

        protected override void OnHide()
        {
            CloseSignal.Dispatch(answer);
        }
    }
}
