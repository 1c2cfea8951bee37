/*
 * Drives the download screen. On activation it asks the asset manager for missing files: only
 * localisation files when signed out, and also config and sticker images when signed in. It then
 * reacts to each change of the download info. A start state shows the progress dialog, finish
 * moves on to the dashboard or sign-in, and error shows a notification whose callback loads the
 * main level.
 */
using Account.Controllers;
using Assets.Models;
using Assets.Services;
using Models;
using Peldevio.Extensions;
using Peldevio.I18n;
using Peldevio.I18n.Backends;
using Peldevio.Notifications;
using Peldevio.Sections;
using Peldevio.Suspending;
using Services;
using UnityEngine;

namespace Assets.Views.DownloadProgress
{
    public class DownloadProgressMediator : SectionMediator
    {
        /// <summary>
        /// The field is static, so the asset-backed localisation backend is created and chained in
        /// front of Babel's backend only once across all mediator instances.
        /// </summary>
        private static AssetsBackend _assetI18NBackend;

        [Inject]
        public DownloadProgressView View { get; set; }

        [Inject]
        public INotifier Notifier { get; set; }

        [Inject]
        public ILevelLoader LevelLoader { get; set; }

        [Inject]
        public IAssetManager AssetManager { get; set; }

        [Inject]
        public IBabel Babel { get; set; }

        [Inject]
        public ISessionController SessionController { get; set; }

        [Inject]
        public ISuspender Suspender { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data)
        {
            Listeners.Register(AssetManager.Info.ChangeSignal, onChange);
        }

        protected override void Activate()
        {
            // The delay set here is finished in onChange as soon as the state leaves Prepare.
            Suspender.Delay(this, false);

            if (isLoggedIn)
            {
                AssetManager.FetchMissingFiles(AssetType.Babel, AssetType.Config, AssetType.StickerImages);
            }
            else
            {
                AssetManager.FetchMissingFiles(AssetType.Babel);
            }
        }

        private void onChange()
        {
            // This runs before the state branches, so Finish is called on every change past
            // Prepare, including repeated ones.
            if (AssetManager.Info.State != DownloadState.Prepare)
            {
                Suspender.Finish(this);
            }

            if (AssetManager.Info.State == DownloadState.Start)
            {
                View.Show(AssetManager.Info);
                return;
            }

            if (AssetManager.Info.State == DownloadState.Finish)
            {
                if (isLoggedIn)
                {
                    advanceToDashboard();
                }
                else
                {
                    advanceToSignin();
                }

                return;
            }

            if (AssetManager.Info.State != DownloadState.Error)
            {
                return;
            }

            Notifier.ShowError(new Error("download.failure"), LevelLoader.LoadMain);
        }

        private void advanceToSignin()
        {
            // Only the sign-in path installs the asset backend; the dashboard path loads without
            // it.
            prepareBabel();
            LevelLoader.LoadSignin();
        }

        private void advanceToDashboard()
        {
            LevelLoader.LoadDashboard();
        }

        private void prepareBabel()
        {
            if (_assetI18NBackend == null)
            {
                _assetI18NBackend = new AssetsBackend(AssetManager);
                Babel.Backend = new ChainBackend(_assetI18NBackend, Babel.Backend);
            }

            // Assigning the locale to itself runs the setter again after the backend change.
            Babel.CurrentLocale = Babel.CurrentLocale;
        }

        private bool isLoggedIn => SessionController.Current != null && SessionController.Current.Login.IsLoggedIn;
    }
}
