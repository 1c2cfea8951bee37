/*
 * Sets up dependency injection for the whole app when the context starts: each bind method
 * registers interfaces against implementations or ready-made instances, pairs views with mediators
 * and maps screens on the shared switcher, then three feature modules add their own bindings and
 * START is routed to StartCommand. Most services are singletons created on first request, but a
 * few controllers are created during binding. Bindings resolve lazily, so the order of the bind
 * methods matters only where a method calls GetInstance, because the object it builds needs its
 * injected dependencies already bound.
 */
using Account.Controllers;
using Account.Controllers.Tellers;
using Account.Views.AutoLogin;
using Account.Views.Login;
using Account.Views.LoginNotification;
using Account.Views.PasswordReset;
using Assets.Services;
using Assets.Views.DownloadProgress;
using Controllers;
using Controllers.Tellers;
using Hooks;
using Localizers;
using Peldevio.Async;
using Peldevio.Gestures;
using Peldevio.Hardware;
using Peldevio.I18n;
using Peldevio.I18n.Backends;
using Peldevio.Memory;
using Peldevio.Network.Http;
using Peldevio.Notifications;
using Peldevio.Sections;
using Peldevio.SelectionPopup;
using Peldevio.Suspending;
using Peldevio.Timing;
using Services;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using Utils.Hooks;
using Utils.Remote;
using Utils.Tracking.Signals;

namespace Main
{
    /// <summary>
    /// The root context: binds the framework services and the app's parts, maps the sections and
    /// starts on the main level.
    /// </summary>
    public class MainContext : MVCSContext
    {
        /// <summary>
        /// The base constructor that takes a view starts the context at once, which runs
        /// mapBindings and then dispatches START.
        /// </summary>
        public MainContext(MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// bindFramework runs first because later methods call GetInstance on the ISwitcher bound
        /// there. bindApi comes before bindDashboard because the controllers created there inject
        /// IApi and subscribe to its dispatcher in PostConstruct.
        /// </summary>
        protected override void mapBindings()
        {
            bindFramework();
            bindBoot();
            bindApi();
            bindAccount();
            bindCodes();
            bindDashboard();
            bindOpenPack();
            bindStacks();
            bindSwaps();
            bindAlbum();

            // Bound here so that the START event, which the base class dispatches after
            // mapBindings, reaches StartCommand.
            commandBinder.Bind(ContextEvent.START).To<StartCommand>();
            // Each module receives the same three binders and adds its own injections, mediators
            // and commands. They run after the app's own bindings, so their bindings can rely on
            // everything bound above.
            Push.Bindings.Perform(injectionBinder, mediationBinder, commandBinder);
            Challenges.Bindings.Perform(injectionBinder, mediationBinder, commandBinder);
            Scanner.Bindings.Perform(injectionBinder, mediationBinder, commandBinder);

            mapSections(injectionBinder.GetInstance<ISwitcher>());
        }

        private void bindFramework()
        {
            // The beat is created and started here, with 1f passed to Begin, before anything
            // injects it. Consumers that request the BySecond name share this one running
            // instance.
            var beat = new Beat();
            beat.Begin(1f);
            injectionBinder.Bind<IBeat>().ToValue(beat).ToName(BeatType.BySecond);
            injectionBinder.Bind<ISwitcher>().To<Switcher>().ToSingleton();
            injectionBinder.Bind<INotifier>().To<Notifier>().ToSingleton();
            injectionBinder.Bind<ISuspender>().To<Suspender>().ToSingleton();
            // Setting the backend loads the texts of the current locale into it.
            injectionBinder.Bind<IBabel>().ToValue(new Babel { Backend = new ChainBackend(new StaticBackend(), new MissingBackend()) });
            injectionBinder.Bind<ISelectionPopup>().To<UnitySelectionPopup>().ToSingleton();
            // Both are existing shared instances bound as values, so the injector hands them out
            // instead of constructing its own.
            injectionBinder.Bind<ISwiping>().ToValue(Swiping.Instance);
            injectionBinder.Bind<ICoroutineStarter>().ToValue(CoroutineStarter.Instance);
            injectionBinder.Bind<ITiming>().To<Timing>().ToSingleton();
            injectionBinder.Bind<IMemoryManager>().To<MemoryManager>().ToSingleton();
            injectionBinder.Bind<IDeviceService>().To<UnityDeviceService>().ToSingleton();
            injectionBinder.Bind<ITimeService>().To<UnityTimeService>().ToSingleton();
            injectionBinder.Bind<IRequestPerformerFactory>().To<UnityRequestPerformerFactory>().ToSingleton();
            // The client is built from a new UnityRequestPerformerFactory created here, which is a
            // separate object from the factory singleton bound on the previous line.
            // BootConfigTeller receives this client for its boot request.
            injectionBinder.Bind<IClient>().ToValue(new Client(new UnityRequestPerformerFactory().Build()));
            injectionBinder.Bind<ITrackingSignals>().To<TrackingSignals>().ToSingleton();
            injectionBinder.Bind<ITracker>().To<Tracker>().ToSingleton();
            injectionBinder.Bind<IErrorLocalizer>().To<ErrorLocalizer>().ToSingleton();
        }

        private void bindApi()
        {
            // Both are singletons, so every controller that subscribes to Api.Dispatcher shares
            // one Api instance and its dispatcher.
            injectionBinder.Bind<IApi>().To<Api>().ToSingleton();
            injectionBinder.Bind<IMobileApi>().To<MobileApi>().ToSingleton();
        }

        /// <summary>
        /// Covers the boot step: the boot config model as one shared value, the boot config
        /// controller and the teller that loads its config, the level loader that StartCommand
        /// uses, and the asset download services.
        /// </summary>
        private void bindBoot()
        {
            // A single instance made now and bound by value, so every class injecting
            // Models.Boot.Config receives this same object.
            injectionBinder.Bind<Models.Boot.Config>().ToValue(new Models.Boot.Config());
            injectionBinder.Bind<IBootConfigController>().To<BootConfigController>().ToSingleton();
            injectionBinder.Bind<IBootConfigTeller>().To<BootConfigTeller>().ToSingleton();
            injectionBinder.Bind<ILevelLoader>().To<LevelLoader>().ToSingleton();
            injectionBinder.Bind<ISessionController>().To<SessionController>().ToSingleton();
            injectionBinder.Bind<ILocationResolver>().To<UnityLocationResolver>().ToSingleton();
            injectionBinder.Bind<IFileDownloader>().To<UnityFileDownloader>().ToSingleton();
            // Bound to itself with no interface, so consumers inject the concrete
            // PrebundledAssetsResolver type.
            injectionBinder.Bind<PrebundledAssetsResolver>().ToSingleton();
            injectionBinder.Bind<IAssetLoader>().To<UnityAssetLoader>().ToSingleton();
            injectionBinder.Bind<IAssetManager>().To<AssetManager>().ToSingleton();
            // Pairs the download view with its mediator: when that view registers with the
            // context, a DownloadProgressMediator is created for it.
            mediationBinder.Bind<DownloadProgressView>().To<DownloadProgressMediator>();
        }

        private void bindAccount()
        {
            injectionBinder.Bind<ISessionTeller>().To<SessionTeller>().ToSingleton();
            injectionBinder.Bind<ILoginController>().To<LoginController>().ToSingleton();
            injectionBinder.Bind<IRememberMeController>().To<RememberMeController>().ToSingleton();
            injectionBinder.Bind<IPasswordResetController>().To<PasswordResetController>().ToSingleton();
            injectionBinder.Bind<IDisconnectController>().To<DisconnectController>().ToSingleton();
            // Named binding: only injections that ask for the PostLogin name get this hook, which
            // leaves room for other hook moments to bind their own IHook.
            injectionBinder.Bind<IHook>().To<Hook>().ToSingleton().ToName(HookMoment.PostLogin);
            mediationBinder.Bind<AutoLoginView>().To<AutoLoginMediator>();
            mediationBinder.Bind<LoginView>().To<LoginMediator>();
            mediationBinder.Bind<PasswordResetView>().To<PasswordResetMediator>();
            mediationBinder.Bind<LoginNotificationView>().To<LoginNotificationMediator>();
        }

        private void bindCodes()
        {
            injectionBinder.Bind<IPackUnlocker>().To<PackUnlocker>().ToSingleton();
            injectionBinder.Bind<IScannerService>().To<ScannerService>().ToSingleton();
            // Creating the GameObject here puts a live component into the scene during binding.
            // That component instance is what gets injected as IApplicationSignals.
            injectionBinder.Bind<Utils.IApplicationSignals>().ToValue(new GameObject("ApplicationSignals").AddComponent<Utils.ApplicationSignals>());
            injectionBinder.Bind<IUnlockSelectLocalizer>().To<UnlockSelectLocalizer>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Views.UnlockSelect.UnlockSelectSignals>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Views.UnlockSelect.IEntry>().To<Scenes.Dashboard.Views.UnlockSelect.MobileEntry>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.VirtualMagicCubeSignals>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.IEntry>().To<Scenes.Dashboard.Views.VirtualMagicCube.AppEntry>().ToSingleton();
            mediationBinder.Bind<Scenes.Dashboard.Views.UnlockSelect.UnlockSelectView>().To<Scenes.Dashboard.Views.UnlockSelect.UnlockSelectMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.VirtualMagicCubeView>().To<Scenes.Dashboard.Views.VirtualMagicCube.VirtualMagicCubeMediator>();
            // Both the typed and the preentered code views use EnterCodeMediator. ToAbstraction
            // makes the mediator receive either view as IEnterCodeView, so it depends only on that
            // interface.
            mediationBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.EnterCodeView>().To<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.EnterCodeMediator>().ToAbstraction<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.IEnterCodeView>();
            mediationBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.PreenteredCodeView>().To<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.EnterCodeMediator>().ToAbstraction<Scenes.Dashboard.Views.VirtualMagicCube.EnterCode.IEnterCodeView>();
            mediationBinder.Bind<Scenes.Dashboard.Views.VirtualMagicCube.ScanCode.ScanCodeView>().To<Scenes.Dashboard.Views.VirtualMagicCube.ScanCode.ScanCodeMediator>();
            // Resolving the switcher works here because bindFramework already bound it as a
            // singleton. This is the same instance that mapSections receives later.
            var switcher = injectionBinder.GetInstance<ISwitcher>();
            switcher.Map(Screens.Dashboard.UnlockSelect, "Dashboard/Section - UnlockSelect", typeof(Scenes.Dashboard.Views.UnlockSelect.UnlockSelectView));
            switcher.Map(Screens.Dashboard.VirtualMagicCube, "Dashboard/Section - VirtualMagicCube", typeof(Scenes.Dashboard.Views.VirtualMagicCube.VirtualMagicCubeView));
        }

        private void bindDashboard()
        {
            injectionBinder.Bind<Scenes.Dashboard.Views.MainSignals>().ToSingleton();
            // Bound before the instances below are requested, since StackController injects
            // IStickerRepository when it is created.
            injectionBinder.Bind<IStickerRepository>().To<StickerRepository>().ToSingleton();
            injectionBinder.Bind<IStackController>().To<StackController>().ToSingleton();
            injectionBinder.Bind<PackController>().ToSingleton();
            injectionBinder.Bind<Controllers.Api.DailyPacksController>().ToSingleton();
            injectionBinder.Bind<IGameConfigController>().To<GameConfigController>().ToSingleton();
            injectionBinder.Bind<IOwnUserInfoController>().To<OwnUserInfoController>().ToSingleton();
            injectionBinder.Bind<Services.Code.IOpenUrlCodeService>().To<Services.Code.OpenUrlCodeService>().ToSingleton();
            injectionBinder.Bind<Services.Code.IRedeemedCodesServices>().To<Services.Code.RedeemedCodesServices>().ToSingleton();
            injectionBinder.Bind<IPrefilledCodeController>().To<PrefilledCodeController>().ToSingleton();
            injectionBinder.Bind<Swap.Controllers.SwapController>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Services.IGuestRestrictor>().To<Scenes.Dashboard.Services.GuestRestrictor>().ToSingleton();
            injectionBinder.Bind<Utils.CameraHelper.ICameraMan>().To<Utils.CameraHelper.CameraMan>().ToSingleton();
            injectionBinder.Bind<WebViews.IEntry>().To<WebViews.AppEntry>().ToSingleton();
            injectionBinder.Bind<CollectorsTeam.IEntry>().To<CollectorsTeam.AppEntry>().ToSingleton();
            mediationBinder.Bind<Scenes.Dashboard.Views.MainView>().To<Scenes.Dashboard.Views.MainMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.NavigationView>().To<Scenes.Dashboard.Views.Main.NavigationMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.PacksView>().To<Scenes.Dashboard.Views.Main.PacksMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.TempStackView>().To<Scenes.Dashboard.Views.Main.TempStackMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.SwapStackView>().To<Scenes.Dashboard.Views.Main.SwapStackMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.DailyPacksView>().To<Scenes.Dashboard.Views.Main.DailyPacksMediator>();
            mediationBinder.Bind<Scenes.Dashboard.Views.Main.PrefillCodeView>().To<Scenes.Dashboard.Views.Main.PrefillCodeMediator>();
            // Made now, so they hear the state the server sends as soon as the API connects.
            injectionBinder.GetInstance<IStackController>();
            // PackController injects IStackController, which the previous call already created as
            // a singleton. Pack openings therefore add stickers to the same stack info that
            // StackController holds.
            injectionBinder.GetInstance<PackController>();
            injectionBinder.GetInstance<IGameConfigController>();
            injectionBinder.GetInstance<IOwnUserInfoController>();
            // AsRoot is applied to the Main section only; no other Map call in this context uses
            // it.
            injectionBinder.GetInstance<ISwitcher>().Map(Screens.Dashboard.Main, "Dashboard/Section - Main", typeof(Scenes.Dashboard.Views.MainView)).AsRoot();
        }

        private void bindOpenPack()
        {
            mediationBinder.Bind<Scenes.Dashboard.Views.OpenPack.OpenPackView>().To<Scenes.Dashboard.Views.OpenPack.OpenPackMediator>();
            injectionBinder.GetInstance<ISwitcher>().Map(Screens.Dashboard.OpenPack, "Dashboard/Section - OpenPack", typeof(Scenes.Dashboard.Views.OpenPack.OpenPackView));
        }

        private void bindStacks()
        {
            injectionBinder.Bind<IBookmarkFinder>().To<BookmarkFinder>().ToSingleton();
            mediationBinder.Bind<Scenes.Dashboard.Views.StacksView>().To<Scenes.Dashboard.Views.StacksMediator>();
            injectionBinder.GetInstance<ISwitcher>().Map(Screens.Dashboard.Stacks, "Dashboard/Section - Stacks", typeof(Scenes.Dashboard.Views.StacksView));
        }

        private void bindSwaps()
        {
            injectionBinder.Bind<Swap.Views.ExecuteSwap.ExecuteSwapSignals>().ToSingleton();
            injectionBinder.Bind<Social.Services.Share.INativeShare>().To<Social.Services.Share.UnityNativeShare>().ToSingleton();
            injectionBinder.Bind<Social.Services.Share.ISharingService>().To<Social.Services.Share.SharingService>().ToSingleton();
            mediationBinder.Bind<Swap.Views.ExecuteSwap.ExecuteSwapView>().To<Swap.Views.ExecuteSwap.ExecuteSwapMediator>();
            // Made now, so it hears the received swaps the server sends as soon as the API connects.
            injectionBinder.GetInstance<Swap.Controllers.SwapController>();
            injectionBinder.GetInstance<ISwitcher>().Map(Screens.Swap.ExecuteSwap, "Swap/Section - ExecuteSwap", typeof(Swap.Views.ExecuteSwap.ExecuteSwapView));
        }

        private void bindAlbum()
        {
            injectionBinder.Bind<Scenes.Dashboard.Views.VirtualAlbum.SelectSlotSignal>().ToSingleton();
            injectionBinder.Bind<ISlotInAlbumResolver>().To<SlotInAlbumResolver>().ToSingleton();
            // VirtualAlbumController injects IStackController, bound in bindDashboard, and
            // ISlotInAlbumResolver, bound on the line above. Both are resolved only when the
            // controller is first requested.
            injectionBinder.Bind<IVirtualAlbumController>().To<VirtualAlbumController>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Services.VirtualAlbum.IPageContentHelper>().To<Scenes.Dashboard.Services.VirtualAlbum.PageContentHelper>().ToSingleton();
            injectionBinder.Bind<Achievements.Controllers.IAchievementController>().To<Achievements.Controllers.AchievementController>().ToSingleton();
            injectionBinder.Bind<Achievements.Services.IAchievementLocalizer>().To<Achievements.Services.AchievementLocalizer>().ToSingleton();
            // StickerStatsController subscribes to its stats message in PostConstruct, which runs
            // on its first request. It is not created during binding, unlike the achievement
            // controller below.
            injectionBinder.Bind<IStickerStatsController>().To<StickerStatsController>().ToSingleton();
            injectionBinder.Bind<Scenes.Dashboard.Views.VirtualAlbum.SingleSticker.SingleStickerSignals>().ToSingleton();
            mediationBinder.Bind<Scenes.Dashboard.Views.VirtualAlbum.VirtualAlbumView>().To<Scenes.Dashboard.Views.VirtualAlbum.VirtualAlbumMediator>();
            // Made now, so it hears the achievements the server sends as soon as the API connects.
            injectionBinder.GetInstance<Achievements.Controllers.IAchievementController>();
            injectionBinder.GetInstance<ISwitcher>().Map(Screens.Dashboard.VirtualAlbum, "Dashboard/Section - VirtualAlbum", typeof(Scenes.Dashboard.Views.VirtualAlbum.VirtualAlbumView));
        }

        /// <summary>
        /// Static, so it uses only the switcher passed in. These Assets and Account screens are
        /// mapped after the feature modules have run.
        /// </summary>
        private static void mapSections(ISwitcher switcher)
        {
            switcher.Map(Screens.Assets.Download, "Assets/Section - Download", typeof(DownloadProgressView));
            switcher.Map(Screens.Account.AutoLogin, "Account/Section - AutoLogin", typeof(AutoLoginView));
            switcher.Map(Screens.Account.Login, "Account/Section - Login", typeof(LoginView));
            switcher.Map(Screens.Account.PasswordReset, "Account/Section - PasswordReset", typeof(PasswordResetView));
            switcher.Map(Screens.Account.LoginNotification, "Account/Section - LoginNotification", typeof(LoginNotificationView));
        }
    }
}
