/*
 * Tests the scanner, reached from the dashboard's Pillar. OpenScanner moves from the dashboard
 * through the option list to the option's UseButton and waits for the InfoLabel. See then waits
 * until CameraFeed reports the target. The tests check that a target from another context shows a
 * message and no result, and that a known target shows the result. They also check that closing
 * returns to UnlockSelect and stops the feed, that a later error removes an earlier result, and
 * that covers scan once the server offers their context.
 */
using Peldevio.Sections;
using UnityEngine.EventSystems;
using Vuforia;
using Xunit;

namespace StickerAlbum.Tests
{
    public class ScannerTests : Scene
    {
        private ISwitcher Switcher => Binder.GetInstance<ISwitcher>();

        [Fact]
        public void AKnownTargetShowsTheResultAndATargetOfAnotherContextTheError()
        {
            Start();
            Login();
            OpenScanner("LocalStickers");
            Assert.Equal("Point the camera at a sticker of your local edition.", Text("InfoLabel"));
            See("can_zero");
            // This waits for any message and then asserts its exact text, so a failure shows the
            // wrong text rather than a timeout.
            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("This object is not part of the promotion.", Text("MessageLabel"));
            Assert.Null(Find("ResultLabel"));
            Tap("OkButton");

            See("sticker_01");
            RunUntil(() => Text("ResultLabel") == "Sticker unlocked!");
            Tap("CloseButton");
            RunUntil(() => Switcher.Current.Name == Screens.Dashboard.UnlockSelect);
            Assert.False(CameraFeed.See("sticker_01"));
        }

        [Fact]
        public void AnErrorAfterASuccessLeavesOnlyTheError()
        {
            Start();
            Login();
            OpenScanner("LocalStickers");
            See("sticker_01");
            RunUntil(() => Text("ResultLabel") == "Sticker unlocked!");

            See("can_zero");
            RunUntil(() => Text("MessageLabel") != null);
            // The error replaces the earlier result rather than showing next to it.
            Assert.Null(Find("ResultLabel"));
        }

        [Fact]
        public void TheCoversOptionScansInTheEldalixContext()
        {
            // Only the covers context is seeded, so the scan must run in that context to succeed.
            Start(state => state.ScanContexts = new[] { "eldalix_covers" });
            Login();
            OpenScanner("EldalixCovers");
            See("cover");
            RunUntil(() => Text("ResultLabel") == "Cover unlocked!");
        }

        private void OpenScanner(string option)
        {
            // Current may be null before the first screen is set. Also waiting for Pillar avoids
            // tapping before the dashboard is built.
            RunUntil(() => Switcher.Current?.Name == Screens.Dashboard.Main && Find("Pillar") != null);
            Tap("Pillar");
            RunUntil(() => Find(option) != null);
            // Several options may each have a child named UseButton, so the button is reached
            // through the option's own transform.
            PointerInput.Click(Find(option).transform.Find("UseButton").gameObject);
            RunUntil(() => Find("InfoLabel") != null);
        }

        /// <summary>
        /// The camera sees the target once Vuforia has started.
        /// </summary>
        private static void See(string target)
        {
            RunUntil(() => CameraFeed.See(target));
        }
    }
}
