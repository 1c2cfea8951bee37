/*
 * Builds the challenge dialog from a mapping of Unity references. The view attaches each part's
 * view, turns clicks into close and move signals, and pops the dialog in and out.
 */
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Challenges.Views.Challenge
{
    /// <summary>
    /// Inspector references for the dialog, its three buttons, and the mapping of each part shown
    /// inside it.
    /// </summary>
    public class ChallengeMapping : ViewMapping
    {
        public CanvasGroup Dialog;
        public Button CloseButton;
        public Button PreviousButton;
        public Button NextButton;

        public DescriptionMapping Description;
        public CountdownMapping Countdown;
        public RulesMapping Rules;
        public PrizeMapping Prize;
        public StatusMapping Status;
        public HintMapping Hint;
    }

    /// <summary>
    /// The challenge overview: one challenge at a time with its parts; previous and next move
    /// through the available challenges.
    /// </summary>
    public class ChallengeView : SectionView
    {
        private ChallengeMapping ui;

        public readonly Signal CloseSignal = new Signal();
        public readonly Signal<int> MoveSignal = new Signal<int>();

        /// <summary>
        /// Attaches the six part views to their mappings and wires the buttons. Previous dispatches
        /// -1 and next dispatches +1, the step that ChallengeMediator adds to the current index.
        /// </summary>
        public override void Init()
        {
            ui = GetComponent<ChallengeMapping>();
            ui.Description.AddView<DescriptionView>();
            ui.Countdown.AddView<CountdownView>();
            ui.Rules.AddView<RulesView>();
            ui.Prize.AddView<PrizeView>();
            ui.Status.AddView<StatusView>();
            ui.Hint.AddView<HintView>();

            UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
            UIHelper.DetectClick(ui.PreviousButton, () => MoveSignal.Dispatch(-1));
            UIHelper.DetectClick(ui.NextButton, () => MoveSignal.Dispatch(1));
        }

        /// <summary>
        /// Both arrows are hidden or shown together. The mediator passes false when at most one
        /// challenge is available.
        /// </summary>
        public void ShowNavigation(bool show)
        {
            ui.PreviousButton.gameObject.SetActive(show);
            ui.NextButton.gameObject.SetActive(show);
        }

        /// <summary>
        /// The in and out transitions pop the same canvas group with the same 0.3 duration.
        /// </summary>
        protected override IQueueable GetInTransition() => CanvasGroupTransitions.Pop.In(ui.Dialog, 0.3f);
        protected override IQueueable GetOutTransition() => CanvasGroupTransitions.Pop.Out(ui.Dialog, 0.3f);
    }
}
