/*
 * Checks the challenge overview and the dashboard bubble against the seeded server challenges. The
 * overview shows the first challenge's title, tasks, prize, duration and hint, then pages to the
 * second. Accepting the terms unlocks participation, and the terms button opens its link. There
 * are also checks for the no-challenge notification, an error answer to challenge_summary, and the
 * bubble's count and new marker. LoginAndOpenOverview waits for the main dashboard, where the
 * Challenges button lives, before tapping it.
 */
using Peldevio.Sections;
using UnityEngine;
using Xunit;

namespace StickerAlbum.Tests
{
    public class ChallengeTests : Scene
    {

        private void LoginAndOpenOverview(System.Action<Server.State> seed = null)
        {
            Start(seed);
            Login();
            RunUntil(() => Binder.GetInstance<ISwitcher>().Current?.Name == Screens.Dashboard.Main);
            Tap("Challenges");
        }

        [Fact]
        public void TheOverviewOpensOnTheCurrentChallengeAndMovesToTheNext()
        {
            LoginAndOpenOverview();
            RunUntil(() => Text("TitleLabel") == "Summer challenge");
            // Each task shows as its label with done/needed counts, one task per line.
            Assert.Equal("Check in sticker 12 0/1\nEnter 3 codes 0/3", Text("TasksLabel"));
            Assert.Equal("Signed ball", Text("PrizeLabel"));
            Assert.Equal("3 days", Text("SomeDaysLabel"));
            Assert.Equal("Check in your stickers in the album to count them for the challenge.", Text("HintLabel"));

            Tap("NextButton");
            RunUntil(() => Text("TitleLabel") == "Winter challenge");
            // The second challenge has no prize, so its label is gone, and its level requirement
            // of 5 keeps Participate disabled.
            Assert.Null(Find("PrizeLabel"));
            Assert.Equal("Check in your achievements in the album to count them for the challenge.", Text("HintLabel"));
            Assert.Equal("Reach level 5 to take part.", Text("LevelLabel"));
            Assert.False(Interactable("ParticipateButton"));
        }

        [Fact]
        public void AcceptingTheTermsLetsTheUserTakePart()
        {
            LoginAndOpenOverview();
            RunUntil(() => Find("AcceptTermsButton") != null);
            // Participate stays disabled until the terms are accepted.
            Assert.False(Interactable("ParticipateButton"));

            Tap("AcceptTermsButton");
            RunUntil(() => Find("AcceptTermsButton") == null);
            Assert.True(Interactable("ParticipateButton"));

            Tap("ParticipateButton");
            // After joining, the progress label takes the place of the participate button and
            // counts 0 of the challenge's 2 tasks.
            RunUntil(() => Text("ProgressLabel") == "You take part: 0 of 2 tasks done.");
            Assert.Null(Find("ParticipateButton"));
        }

        [Fact]
        public void TheTermsButtonOpensTheChallengesTerms()
        {
            LoginAndOpenOverview();
            RunUntil(() => Find("TermsButton") != null);

            Tap("TermsButton");
            // Application.OpenedUrls records opened links; the test waits until the summer terms
            // link appears there.
            RunUntil(() => Application.OpenedUrls.Contains("https://stickeralbum.example/challenges/summer/terms"));
        }

        [Fact]
        public void WithoutChallengesTheNoneNotificationShows()
        {
            LoginAndOpenOverview(state => state.Challenges.Clear());
            RunUntil(() => Text("MessageLabel") == "There is no challenge right now.");
            // With no challenge, the switcher must not move to the Challenges screen.
            Assert.NotEqual("Challenges", Binder.GetInstance<ISwitcher>().Current.Name);
        }

        [Fact]
        public void AnErrorAnswerToTheSummaryIsReportedAndTheBubbleStaysHidden()
        {
            Start();
            // The handler is replaced after Start but before Login, so the first summary request
            // already gets the error answer.
            Server.Handlers["challenge_summary"] = (session, data) => new System.Collections.Generic.Dictionary<string, object> { { "error", "challenge.summary.unavailable" } };
            Models.Error reported = null;
            // The listener is added before Login so the reported error cannot be missed.
            Binder.GetInstance<Challenges.Controllers.IChallengeSummaryController>().Error.AddListener(error => reported = error);
            Login();
            RunUntil(() => reported != null);
            Assert.Null(Find("ChallengeBubble"));
            // A failed summary hides only the bubble; the Challenges button itself stays.
            Assert.NotNull(Find("Challenges"));
        }

        [Fact]
        public void TheDashboardBubbleShowsTheSummary()
        {
            // With the second challenge's SecondsLeft set to 0, the bubble must count 1 and show
            // its new marker.
            Start(state => state.Challenges[1].SecondsLeft = 0);
            Login();
            RunUntil(() => Find("ChallengeBubble") != null);
            Assert.Equal("1", Find("ChallengeBubble").transform.Find("Amount").GetComponent<TMPro.TMP_Text>().text);
            Assert.True(Find("ChallengeBubble").transform.Find("NewMarker").gameObject.activeSelf);
        }
    }
}
