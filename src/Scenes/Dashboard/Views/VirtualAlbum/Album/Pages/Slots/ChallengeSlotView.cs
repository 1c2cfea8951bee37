using Challenges.Controllers;
using Challenges.Models;
using Peldevio.Mediation;
using Peldevio.Signals;
using Peldevio.UI;
using Scenes.Dashboard.Services.VirtualAlbum;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// A slot whose content a challenge may need: the check-in button shows while the content is
    /// needed and not checked in, the mark once it is, both following the challenge controller's
    /// refreshes; a check-in from here that lands plays the check decor. A ghost slot, on the
    /// turning leaf, only shows.
    /// </summary>
    public abstract class ChallengeSlotView : View
    {
        [Inject]
        public IVirtualAlbumChallengeController ChallengeController { get; set; }
        [Inject]
        public IPageContentHelper PageContentHelper { get; set; }

        public Button CheckInButton;
        public GameObject CheckedInMark;

        protected readonly Listeners Listeners = new Listeners();
        private ChallengeCheckDecorPool decorPool;
        private bool checkingIn;

        protected abstract IInChallengeStatus Status { get; }

        protected abstract void CheckIn();

        /// <summary>
        /// Listeners that a subclass registers before this call are added along with the refresh.
        /// </summary>
        protected void Init(bool isGhost, ChallengeCheckDecorPool decorPool)
        {
            this.decorPool = decorPool;
            refresh();
            if (isGhost) return;
            UIHelper.DetectClick(CheckInButton, () =>
            {
                checkingIn = true;
                CheckIn();
            });
            Listeners.Register(ChallengeController.RefreshSignal, refresh).AddAll();
        }

        protected override void OnDestroy()
        {
            Listeners.RemoveAll();
            base.OnDestroy();
        }

        private void refresh()
        {
            var status = Status;
            bool checkedIn = status != null && status.already_checked_in;
            CheckInButton.gameObject.SetActive(status != null && status.needed_for_challenge && !checkedIn);
            CheckedInMark.SetActive(checkedIn);
            if (checkingIn && checkedIn)
            {
                checkingIn = false;
                decorPool.Play(transform).Play();
            }
        }
    }
}
