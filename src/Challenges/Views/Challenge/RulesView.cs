using Challenges.Services;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge
{
    public class RulesMapping : ViewMapping
    {
        public TMP_Text TasksLabel;
    }

    /// <summary>
    /// The challenge's tasks, one a line.
    /// </summary>
    public class RulesView : SubSectionView
    {
        private RulesMapping ui;

        public override void Init()
        {
            ui = GetComponent<RulesMapping>();
        }

        public void Show(string tasks)
        {
            ui.TasksLabel.text = tasks;
        }
    }

    /// <summary>
    /// Each task with its progress (done/needed) when the server sends it, and a tick once
    /// completed.
    /// </summary>
    public class RulesMediator : ChallengePartMediator
    {
        [Inject] public RulesView View { get; set; }
        [Inject] public ChallengeTaskTranslator Translator { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Render(Models.Challenge challenge)
        {
            View.Show(string.Join("\n", challenge.items.ConvertAll(item =>
            {
                var line = Translator.Translate(item.task);
                if (item.progress.Count == 2) line += " " + item.progress[0] + "/" + item.progress[1];
                return item.completed ? line + " ✓" : line;
            })));
        }
    }
}
