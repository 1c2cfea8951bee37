/*
 * Redeems codes through the enter-code screen and checks the pack count held by PackController. An
 * unknown code and a reused code show their messages and leave the count alone, while PACKS3 adds
 * three packs. A scanned URL yields its trailing code, and an empty scan redeems nothing. A launch
 * URL's code is prefilled until it is redeemed. Picking the QR option on the unlock-select screen
 * opens the scanner. OpenCube and Redeem hold the tap sequences the tests share.
 */
using Controllers;
using Models;
using Peldevio.Sections;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace StickerAlbum.Tests
{
    public class CodeTests : Scene
    {
        private ISwitcher Switcher => Binder.GetInstance<ISwitcher>();
        private int Packs => Binder.GetInstance<PackController>().Info.Amount;

        /// <summary>
        /// LaunchUrl is static, so it is cleared here to keep one test's launch code from reaching
        /// the next test's Start.
        /// </summary>
        public override void Dispose()
        {
            AndroidJavaClass.LaunchUrl = null;
            base.Dispose();
        }

        [Fact]
        public void AValidCodeRaisesThePackCountOnceAndOtherCodesShowTheirError()
        {
            Start();
            Login();
            OpenCube();
            // The count is read only after the screen is open, so each later comparison is
            // relative to this value.
            var before = Packs;
            Redeem("NOPE");
            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("This code is not valid.", Text("MessageLabel"));
            Tap("OkButton");

            Redeem("PACKS3");
            // A good code returns to the main dashboard, whose label shows the old count plus 3.
            RunUntil(() => Switcher.Current.Name == Screens.Dashboard.Main && Text("PackAmount") == (before + 3).ToString());

            OpenCube();
            Redeem("PACKS3");
            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("This code was already used.", Text("MessageLabel"));
            // The reused code must not change the count.
            Assert.Equal(before + 3, Packs);
        }

        [Fact]
        public void AScannedUrlYieldsItsCodeAndAnEmptyCodeIsNotRedeemed()
        {
            Start();
            Login();
            OpenCube();
            var before = Packs;
            // With an empty input, the redeem button is disabled.
            Assert.False(Find("RedeemButton").GetComponent<UnityEngine.UI.Button>().interactable);
            Tap("ScanButton");
            // An empty scan is still accepted by the reader, but it must not lead to a redeem or
            // to an error message.
            Assert.True(QRScanner.Read(""));
            Tap("ScanButton");
            Assert.True(QRScanner.Read("https://stickeralbum.example/code/PACK1"));

            // The URL's last segment, PACK1, is worth one pack, so the count must rise by exactly
            // 1.
            RunUntil(() => Packs == before + 1);
            Assert.Null(Text("MessageLabel"));
        }

        [Fact]
        public void TheLaunchUrlsCodeIsPrefilledUntilRedeemed()
        {
            // The launch URL is set before Start so the app sees it when it boots.
            AndroidJavaClass.LaunchUrl = "fifastwc://stickeralbum.example/PACKS3";
            Start();
            Login();
            RunUntil(() => Text("CodeLabel") == "PACKS3");
            Tap("UseButton");
            RunUntil(() => Find("PreEnteredCode") != null);
            Assert.Equal("PACKS3", Text("CodeLabel"));
            // The prefilled code replaces the typed input field.
            Assert.Null(Find("CodeInput"));
            var before = Packs;
            Tap("RedeemButton");

            RunUntil(() => Packs == before + 3);
            OpenCube();
            // Once redeemed, the prefilled code is not offered again.
            Assert.Null(Find("PreEnteredCode"));
        }

        [Fact]
        public void AnUnlockSelectOptionLeadsWhereItsNameSays()
        {
            Start();
            Login();
            RunUntil(() => Switcher.Current?.Name == Screens.Dashboard.Main);
            // The unlock-select screen is opened directly with its enter-code info instead of
            // through taps.
            Switcher.To(Screens.Dashboard.UnlockSelect, UnlockSelectInfo.ForEnterCode(Binder.GetInstance<IBootConfigController>().Config, null));
            RunUntil(() => Find("QrCode") != null);
            var slide = Find("QrCode").transform;
            Assert.Equal("Scan a QR code", slide.Find("Title").GetComponent<TMPro.TMP_Text>().text);
            PointerInput.Click(slide.Find("UseButton").gameObject);

            RunUntil(() => Find("ScanButton") != null);
            // The QR option leads to the scanner, not to the typed-code input.
            Assert.Null(Find("CodeInput"));
        }

        private void OpenCube()
        {
            RunUntil(() => Switcher.Current?.Name == Screens.Dashboard.Main && Find("EnterCode") != null);
            Tap("EnterCode");
            RunUntil(() => Find("CodeInput") != null);
        }

        private static void Redeem(string code)
        {
            Type("CodeInput", code);
            Tap("RedeemButton");
        }
    }
}
