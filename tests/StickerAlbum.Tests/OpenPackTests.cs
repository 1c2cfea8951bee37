/*
 * Logs in as the seeded account and opens a pack from the pack pile, checking both the screen and
 * the server's state. The first test reads the drawn stickers back from the server's temp pile to
 * compare them with the labels shown. The second test seeds zero packs, so tapping the pile opens
 * the rules page instead.
 */
using System.Linq;
using Services;
using TMPro;
using UnityEngine;
using Xunit;

namespace StickerAlbum.Tests
{
    public class OpenPackTests : Scene
    {
        [Fact]
        public void OpeningAPackShowsItsStickersThenLowersThePackCountAndFillsTheTempPile()
        {
            Start();
            Login();
            RunUntil(() => Text("PackAmount") == "3");
            Tap("PackArea");
            RunUntil(() => Find("StickerArea")?.GetComponentsInChildren<TMP_Text>().Length == 5);
            // Four stickers are already on the temp pile before the pack opens, so Skip(4) leaves
            // the five just drawn, mapped to their labels in the same order the screen must show
            // them.
            var drawn = Server.State.Collections.Values.Single().Temp.Skip(4).Select(id => Binder.GetInstance<IStickerRepository>().Get(id).label);
            Assert.Equal(drawn, Find("StickerArea").GetComponentsInChildren<TMP_Text>().Select(t => t.text));
            Tap("CloseButton");
            RunUntil(() => Text("PackAmount") == "2");
            // The four earlier stickers plus the five drawn give 9.
            Assert.Equal("9", Find("TempStack").transform.Find("StickerAmount").GetComponent<TMP_Text>().text);
        }

        [Fact]
        public void WithNoPacksLeftThePackPileOpensTheRules()
        {
            // The seed runs before the app starts, so the first login already sees zero packs.
            Start(state => state.CollectionOf(state.Find(a => a.Name == "alice")).Packs = 0);
            Login();
            RunUntil(() => Text("PackAmount") == "0");
            Tap("PackArea");
            RunUntil(() => Application.OpenedUrls.Contains("https://stickeralbum.example/rules"));
        }
    }
}
