/*
 * Checks the album from several sides. Dragging a temp sticker onto the link opens its page, and
 * gluing it moves the sticker from the server's temp stack into the album. The Album model keeps
 * ids in position order and rejects a repeated glue. The stats mapper keeps null values. A refused
 * save shows the critical error, and the chapters follow the game config. An unseen achievement
 * pops up once. A glued sticker that a challenge needs can be checked in. Most tests seed server
 * state through the action passed to Start, then navigate by tapping named objects and waiting
 * with RunUntil.
 */
using System.Collections.Generic;
using System.Linq;
using Achievements.Controllers;
using Peldevio.Sections;
using Scenes.Dashboard.Views.Stacks;
using UnityEngine.EventSystems;
using Xunit;

namespace StickerAlbum.Tests
{
    public class AlbumTests : Scene
    {
        /// <summary>
        /// The account is looked up again on every read, so assertions see server state as the
        /// handlers left it.
        /// </summary>
        private global::Server.Account Alice { get { return Server.State.Find(a => a.Name == "alice"); } }


        /// <summary>
        /// The seed edits server state before the app starts; null keeps the default state.
        /// </summary>
        private void LoginAndOpenAlbum(System.Action<global::Server.State> seed = null)
        {
            Start(seed);
            Login();
            RunUntil(() => Find("Open") != null);
            Tap("Open");
        }

        private static void JumpTo(string chapter)
        {
            // The chapters button only appears once the album page has loaded, hence the wait
            // before the tap.
            RunUntil(() => Find("ChaptersButton") != null);
            Tap("ChaptersButton");
            Tap(chapter);
        }

        [Fact]
        public void AStickerDroppedOnTheLinkOpensItsPageAndGluingItSavesIt()
        {
            Start();
            Login();
            RunUntil(() => Find("TempStack") != null);
            Tap("TempStack");
            RunUntil(() => Find("OpenedStickerHolder")?.transform.childCount > 0);
            var view = Find("OpenedStickerHolder").transform.GetChild(0).gameObject;
            var sticker = view.GetComponent<StickerView>().Sticker;
            // Dropping the sticker on the Link object opens its page; the slot named after
            // number_in_album becomes interactable once that page is shown.
            PointerInput.Drag(view, Find("Link"));
            var number = sticker.info.number_in_album;
            RunUntil(() => Interactable(number));
            Assert.Equal(sticker.group_uid, Text("ChapterLabel"));

            Tap(number);
            // Tapping the slot sends move_stickers into the album, whose handler appends one [id,
            // position] pair, so the server album count goes from 0 to 1.
            RunUntil(() => Server.State.CollectionOf(Alice).Album.Count == 1);
            Assert.Equal(sticker.label, Text(number));
            Tap("CloseButton");
            RunUntil(() => Binder.GetInstance<ISwitcher>().Current.Name == Screens.Dashboard.Stacks);
            Tap("CloseButtons");
            // The default temp stack holds 4 stickers, as the dashboard test shows; gluing one
            // leaves 3 in both the label and the server's Temp list.
            RunUntil(() => Find("TempStack")?.transform.Find("StickerAmount").GetComponent<TMPro.TMP_Text>().text == "3");
            Assert.Equal(sticker.id, Server.State.CollectionOf(Alice).Album.Single()[0]);
            Assert.Equal(3, Server.State.CollectionOf(Alice).Temp.Count);
        }

        [Fact]
        public void TheAlbumKeepsItsIdsInPositionOrderAndARepeatedGlueLeavesThem()
        {
            var album = new Models.Album();
            // Glues go in out of position order (30, 10, 20), and StickerIds must come back sorted
            // by position as 5, 6, 7.
            album.GlueSticker(7, 30);
            album.GlueSticker(5, 10);
            album.GlueSticker(6, 20);
            Assert.Equal(new long[] { 5, 6, 7 }, album.StickerIds);
            // Repeating the glue of 6 at 20 must throw some ArgumentException and leave the three
            // ids untouched.
            Assert.ThrowsAny<System.ArgumentException>(() => album.GlueSticker(6, 20));
            Assert.Equal(new long[] { 5, 6, 7 }, album.StickerIds);
        }

        [Fact]
        public void StickerStatsKeepAPairWhoseValueIsNull()
        {
            // The JSON has one category whose first pair has a null value.
            var data = (Peldevio.Collections.Dictionary<string, object>)Peldevio.Json.Deserialize("{\"stats\": [{\"category\": \"club\", \"pairs\": [[\"goals\", null], [\"games\", 12]]}]}");
            var stats = new Models.Mapper.StickerStatsMapper().Read(data);
            // Both keys must survive in input order, and the null must not drop the goals pair.
            Assert.Equal(new[] { "goals", "games" }, stats.statistics.Select(s => s.key));
            Assert.Null(stats.statistics[0].value);
        }

        [Fact]
        public void ARefusedSaveShowsTheCriticalError()
        {
            LoginAndOpenAlbum();
            RunUntil(() => Interactable("Intro1"));
            // Clearing Temp after the page opened makes move_stickers find the sticker missing
            // from the from stack, so it answers move_stickers.impossible, which the client shows
            // as this message.
            Server.State.CollectionOf(Alice).Temp.Clear();
            Tap("Intro1");
            RunUntil(() => Text("MessageLabel") == "These stickers can't be moved any more.");
            Assert.Empty(Server.State.CollectionOf(Alice).Album);
        }

        [Fact]
        public void TheChaptersAreThoseOfTheGameConfigAndClosingWithoutGluingGoesBack()
        {
            // Only two chapters are configured, so the chapters list shows KSA and no RUS entry.
            LoginAndOpenAlbum(state => state.AlbumChapters = new[] { "intro", "ksa" });
            RunUntil(() => Find("ChaptersButton") != null);
            Tap("ChaptersButton");
            Assert.Equal("KSA (1)", Text("KSA"));
            Assert.Null(Find("RUS"));

            Tap("KSA");
            RunUntil(() => Interactable("KSA1"));
            // KSA is the last configured chapter, so there is no page to move on to.
            Assert.False(Interactable("NextButton"));
            Tap("CloseButton");
            // Closing without having glued returns to the main dashboard rather than to the stacks
            // screen.
            RunUntil(() => Binder.GetInstance<ISwitcher>().Current.Name == Screens.Dashboard.Main);
        }

        [Fact]
        public void AnUnseenAchievementShowsOnceWithConfettiAndEveryOneFillsTheAchievementsPage()
        {
            Start();
            Login();
            RunUntil(() => Find("Open") != null);
            // Two achievements are pushed and only explorer has seen false, so only it may show
            // the popup.
            Server.Push(Alice.Token, "received_achievements", new Dictionary<string, object> { { "achievements", new[]
            {
                new Dictionary<string, object> { { "uid", "explorer" }, { "type", "level_up" }, { "seen", false } },
                new Dictionary<string, object> { { "uid", "collector" }, { "type", "level_up" }, { "seen", true } },
            } } });
            RunUntil(() => Text("TitleLabel") == "Explorer");
            Assert.True(Find("Confetti").activeSelf);
            Tap("OkButton");
            RunUntil(() => Find("TitleLabel") == null);
            // After the popup is confirmed, the controller's unseen list must be empty.
            Assert.Empty(Binder.GetInstance<IAchievementController>().UnseenAchievements);

            Tap("Open");
            JumpTo("achievements");
            // Both achievements appear on the achievements page, whether seen or not.
            RunUntil(() => Text("explorer") == "Explorer" && Find("collector") != null);
        }

        [Fact]
        public void AGluedStickerAChallengeNeedsIsMarkedAndCheckedInFromItsSlot()
        {
            // Sticker 12 is glued at position 403, and the user has already accepted the terms of
            // the first challenge and joined it; that challenge's first task asks for sticker 12.
            LoginAndOpenAlbum(state =>
            {
                var alice = state.Find(a => a.Name == "alice");
                state.CollectionOf(alice).Album.Add(new[] { 12L, 403L });
                state.Challenges[0].AcceptedTerms.Add(alice);
                state.Challenges[0].Participants.Add(alice);
            });
            JumpTo("KSA");
            RunUntil(() => Find("CheckInButton") != null);
            // The check-in button must sit in the slot named KSA4.
            Assert.Equal("KSA4", Find("CheckInButton").transform.parent.name);

            Tap("CheckInButton");
            RunUntil(() => Find("CheckedInMark") != null);
            Assert.Null(Find("CheckInButton"));
            // Checking in must mark the first task of the first challenge completed by the user on
            // the server.
            Assert.True(Server.State.Challenges[0].Tasks[0].CompletedBy(Alice));
        }
    }
}
