/*
 * Checks the Peldevio framework pieces the app is built on, using the test scene and advancing
 * time with Frames.RunSeconds. The pieces are section switcher history, scripts and parallel
 * steps, signal listener groups, and the suspender's spinner timing. Also checked are aborted
 * animation steps, RandomHelper.Some with repeated values, list scroll positions, Babel lookup and
 * interpolation, JSON round trips and notifier callbacks. Recorder is a section that writes each
 * prepare, in and out call into a shared log, so the switcher test can compare call order.
 */
using System.Collections.Generic;
using System.IO;
using Peldevio;
using Peldevio.Gestures;
using Peldevio.I18n;
using Peldevio.I18n.Backends;
using Peldevio.Notifications;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.Suspending;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace StickerAlbum.Tests
{
    public class FrameworkTests : Scene
    {
        private sealed class Recorder : ISection
        {
            private readonly string name;
            private readonly List<string> log;
            public Recorder(string name, List<string> log) { this.name = name; this.log = log; }
            /// <summary>
            /// Prepare logs its data too, so the log shows which data each visit used.
            /// </summary>
            public IQueueable Prepare(string key, object data) { return Q.Delegation(() => log.Add(name + ".prepare " + data)); }
            public IQueueable In() { return Q.Delegation(() => log.Add(name + ".in")); }
            public IQueueable Out() { return Q.Delegation(() => log.Add(name + ".out")); }
        }

        [Fact]
        public void SwitcherKeepsHistoryForBackReplaceAndRoot()
        {
            var log = new List<string>();
            var switcher = new Switcher();
            switcher.Map("Main", new Recorder("main", log)).AsRoot();
            switcher.Map("A", new Recorder("a", log));
            switcher.Map("B", new Recorder("b", log));

            switcher.To("A", 1);
            switcher.To("B", 2);
            switcher.Back();
            // Moving to B takes A out before preparing B, and Back takes B out and prepares A
            // again with its first data, 1, so history keeps each entry's data.
            Assert.Equal(new[] { "a.prepare 1", "a.in", "a.out", "b.prepare 2", "b.in", "b.out", "a.prepare 1", "a.in" }, log);
            Assert.Equal("A", switcher.Current.Name);

            log.Clear();
            // ReplaceCurrent calls no section, so the log stays empty, but it rewrites the history
            // entry; going back later prepares A with 3.
            switcher.ReplaceCurrent("A", 3);
            Assert.Empty(log);
            switcher.To("B");
            switcher.Back();
            // The last entry is a.in, so the prepare sits second from the end.
            Assert.Equal("a.prepare 3", log[log.Count - 2]);

            // 4 is B's data and 5 is the data the root gets on the way back, as the next assertion
            // shows.
            switcher.RootAndTo("B", 4, 5);
            log.Clear();
            switcher.Back();
            Assert.Equal(new[] { "b.out", "main.prepare 5", "main.in" }, log);
            // Once only the root is left, Back keeps Main current.
            switcher.Back();
            Assert.Equal("Main", switcher.Current.Name);
        }

        [Fact]
        public void ScriptPlaysInOrderAndParallelWaitsForAll()
        {
            var log = new List<string>();
            var finished = false;
            // The delegation in Parallel runs at once, but Parallel ends only when its 0.2 s
            // timeout does.
            Q.Script(
                Q.Parallel(Q.Timeout(0.2f), Q.Delegation(() => log.Add("quick"))),
                Q.Delegation(() => log.Add("after both")),
                Q.Timeout(0.1f),
                Q.Delegation(() => log.Add("last"))
            ).Play(() => finished = true);

            // Only the synchronous delegation has run before any frame passes.
            Assert.Equal(new[] { "quick" }, log);
            Frames.RunSeconds(0.25f);
            // At 0.25 s the parallel step has ended, but the 0.1 s timeout still holds back the
            // last step.
            Assert.Equal(new[] { "quick", "after both" }, log);
            Assert.False(finished);
            Frames.RunSeconds(0.15f);
            // At 0.4 s the timeout is over, so the script has finished and logged last.
            Assert.True(finished);
            Assert.Equal("last", log[2]);
        }

        [Fact]
        public void ListenersAttachOnlyOnAddAllAndDetachOnRemoveAll()
        {
            var signal = new Signal<int>();
            var heard = new List<int>();
            // Register only records the pair; nothing is attached yet.
            var listeners = new Listeners().Register(signal, heard.Add);

            signal.Dispatch(1);
            listeners.AddAll();
            signal.Dispatch(2);
            listeners.RemoveAll();
            signal.Dispatch(3);

            // Only the dispatch made between AddAll and RemoveAll is heard.
            Assert.Equal(new[] { 2 }, heard);
        }

        [Fact]
        public void SuspenderShowsTheSpinnerOnlyForAVisibleBlock()
        {
            var suspender = new Suspender();
            object loud = new object(), silent = new object();

            // A silent block blocks input but never brings up the spinner, even after 2 s.
            suspender.Delay(silent, true);
            Assert.True(suspender.IsBlocked);
            Assert.True(suspender.IsSilent);
            Frames.RunSeconds(2f);
            Assert.Null(Find("Kringler"));

            // A loud block on top makes the suspender no longer silent, and the spinner shows
            // within 2 s.
            suspender.Delay(loud);
            Assert.False(suspender.IsSilent);
            Frames.RunSeconds(2f);
            Assert.NotNull(Find("Kringler"));

            suspender.Finish(loud);
            suspender.Finish(silent);
            Frames.RunSeconds(1f);
            Assert.False(suspender.IsBlocked);
            // With both blocks finished, the overlay is gone after a further second.
            Assert.Null(Find("BlockOverlay(Clone)"));

            // A loud block that ends before the spinner is due leaves a silent one without it.
            suspender.Delay(loud);
            suspender.Delay(silent, true);
            Frames.RunSeconds(0.5f);
            suspender.Finish(loud);
            Frames.RunSeconds(2f);
            // The silent block still holds on its own.
            Assert.True(suspender.IsBlocked);
            Assert.Null(Find("Kringler"));

            // A loud block that comes back before the shown spinner is silenced keeps it.
            suspender.Delay(loud);
            Frames.RunSeconds(2f);
            suspender.Finish(loud);
            // The loud block is away for only 0.2 s before it returns.
            Frames.RunSeconds(0.2f);
            suspender.Delay(loud);
            Frames.RunSeconds(1f);
            Assert.NotNull(Find("Kringler"));
        }

        [Fact]
        public void AnAbortedAnimationStepFinishesOnce()
        {
            var step = new QAnimation(new GameObject("Animated").AddComponent<Animation>());
            var finished = 0;
            step.Play(() => finished++);
            // Play then Abort must call the finish callback exactly once, even after another
            // second of frames.
            step.Abort();
            Frames.RunSeconds(1f);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void SomeWithoutDuplicatesEndsWhenTheInputRepeatsValues()
        {
            // The run is bounded to 5 s so that a loop which never ends fails the test instead of
            // hanging it; the input has only two distinct values, yet 3 are asked for.
            var some = System.Threading.Tasks.Task.Run(() => RandomHelper.Some(new[] { 1, 1, 1, 2 }, 3));
            Assert.True(some.Wait(5000));
            Assert.Equal(3, some.Result.Length);
        }

        [Fact]
        public void AVerticalListScrollsAnItemToTheViewportsEnd()
        {
            var scroll = new GameObject("List").AddComponent<UnityEngine.UI.ScrollRect>();
            scroll.transform.SetParent(new GameObject("Canvas").AddComponent<Canvas>().transform);
            scroll.viewport = new GameObject("Viewport").AddComponent<RectTransform>();
            scroll.viewport.sizeDelta = new Vector2(300, 500);
            scroll.content = new GameObject("Content").AddComponent<RectTransform>();
            // The items are 100 by 100 in a 300 by 500 viewport, so three fit on each line and
            // five lines are visible.
            var strategy = new Peldevio.UI.ListView.UnityUIWrapVerticalStrategy(scroll, new Vector2(100, 100));

            // Item 16 is on the sixth line, whose bottom lies 600 down: the content moves up by 100.
            Assert.Equal(new Vector2(0, 100), strategy.IndexToScrollPosition(16, Peldevio.UI.ListView.ScrollTarget.End));
        }

        [Fact]
        public void BabelLooksUpThroughTheChainAndInterpolates()
        {
            // The locale file is written to a fresh temp folder, and Resources.Root points there
            // only inside the try; finally restores it for other tests.
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Locales"));
            File.WriteAllText(Path.Combine(root, "Locales", "en.json"), "{\"en\": {\"packs\": {\"left\": \"%{amount} of %{total} left\"}}}");
            var saved = Resources.Root;
            Resources.Root = root;
            try
            {
                var babel = new Babel(new ChainBackend(new StaticBackend(), new MissingBackend()));
                babel.SetLocaleFromPeldevio("en");
                // The arguments come as name/value pairs that fill the %{} placeholders.
                Assert.Equal("3 of 5 left", babel.Get("packs.left", "amount", 3, "total", 5));
                // A missing key falls through the chain to MissingBackend, which returns the key
                // with its locale prefix.
                Assert.Equal("en.packs.right", babel.Get("packs.right"));
            }
            finally
            {
                Resources.Root = saved;
            }
        }

        [Fact]
        public void JsonRoundTripKeepsTheTree()
        {
            // The text mixes escaped quotes, an integer, a double, a bool, a null and a nested
            // empty list, with no spaces, so serializing must reproduce it exactly, key order
            // included.
            var text = "{\"name\":\"a \\\"b\\\"\",\"count\":3,\"ratio\":0.5,\"ok\":true,\"none\":null,\"list\":[1,\"x\",[]]}";
            var tree = (Peldevio.Collections.Dictionary<string, object>)Json.Deserialize(text);

            Assert.Equal("a \"b\"", tree["name"]);
            // Integers parse as long and fractions as double.
            Assert.Equal(3L, tree["count"]);
            Assert.Equal(0.5, tree["ratio"]);
            Assert.IsType<Peldevio.Collections.List<object>>(tree["list"]);
            Assert.Equal(text, Json.Serialize(tree));
        }

        /// <summary>
        /// The Yes answer has a null callback, so answered stays empty, while No runs its callback.
        /// </summary>
        [Theory]
        [InlineData("YesButton", "")]
        [InlineData("NoButton", "no")]
        public void NotifierRunsOnlyTheCallbackOfTheAnswer(string button, string expected)
        {
            // Only the four services the notifier needs are bound.
            var binder = TestContext.Start(b =>
            {
                b.Bind<ISuspender>().To<Suspender>().ToSingleton();
                b.Bind<ISwiping>().ToValue(Swiping.Instance);
                b.Bind<IBabel>().To<Babel>().ToSingleton();
                b.Bind<INotifier>().To<Notifier>().ToSingleton();
            });
            binder.GetInstance<IBabel>().Backend = new MissingBackend();
            var answered = "";

            binder.GetInstance<INotifier>().ShowQuestion("Sure?", "Yes", "No", null, () => answered = "no");
            // Half a second lets the question appear before the click and lets it close
            // afterwards.
            Frames.RunSeconds(0.5f);
            PointerInput.Click(Find(button));
            Frames.RunSeconds(0.5f);

            Assert.Equal(expected, answered);
            Assert.Null(Find("Sure?"));
        }
    }
}
