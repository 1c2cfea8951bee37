using Message.Mobile;
using Models;
using Models.GroupSelector;
using Models.StickerMovement;
using Peldevio.Async;
using Peldevio.Build;
using Peldevio.Collections;
using Peldevio.Gestures;
using Peldevio.Hardware;
using Peldevio.I18n;
using Peldevio.I18n.Backends;
using Peldevio.Logging;
using Peldevio.Memory;
using Peldevio.Network.Http;
using Peldevio.Notifications;
using Peldevio.Pooling;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.SelectionPopup;
using Peldevio.Suspending;
using Peldevio.Timing;
using Peldevio.UI;
using Peldevio.UI.Animation;
using Peldevio.UI.ListView;
using Profile.Controllers;
using Profile.Controllers.Tellers;
using Profile.Models;
using Push.Controllers;
using Push.Services;
using Scanner;
using Scanner.Controllers;
using Scanner.Localizers;
using Scanner.Services;
using Scenes.Dashboard.Services;
using Scenes.Dashboard.Services.VirtualAlbum;
using Scenes.Dashboard.Views.Base;
using Scenes.Dashboard.Views.Base.DragAndDrop;
using Scenes.Dashboard.Views.Layouters;
using Scenes.Dashboard.Views.OpenPack;
using Scenes.Dashboard.Views.UnlockSelect;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages;
using Scenes.Dashboard.Views.VirtualMagicCube;
using Scenes.Dashboard.Views.VirtualMagicCube.EnterCode;
using Scenes.Dashboard.Views.VirtualMagicCube.MagicCube;
using Utils.Models;

namespace Message.Mobile
{
    public static class Share
    {
        public const string Achievement     =  "share/achievement";
        public const string Challenge       =  "share/challenge";
        public const string Group           =  "share/group";
        public const string SwapRule        =  "share/swap_rule";
        public const string OpenPack        =  "share/open_pack";
        public const string Swap            =  "share/swap";
        public const string AlbumProgress   =  "share/album_progress";
        public const string CollectorsTeam  =  "share/collectors_team";
    }
}
namespace Message.Mobile
{
    public static class TermsAndConditions
    {
        public const string Status  =  "terms_accepted";
        public const string Accept  =  "accept_terms";
    }
}
namespace Models
{
    public interface IStickerCollection
    {
        global::Peldevio.Collections.List<long> StickerIds
        {
            get;
        }
        
        bool HasSticker(long stickerId);
    }
}
namespace Models.GroupSelector
{
    public interface IAmountCalculator
    {
        int GetAmount(string groupUid);
    }
}
namespace Models.StickerMovement
{
    public interface IStickerMovement
    {
        StackType FromStack
        {
            get;
        }

        StackType ToStack
        {
            get;
        }

        bool IsEmpty
        {
            get;
        }

        global::Peldevio.Collections.List<long> StickerIds
        {
            get;
        }

        global::Peldevio.Collections.List<global::Peldevio.Collections.List<long>> Positions
        {
            get;
        }

        global::Utils.Remote.ApiObject ToApiObject();

        void Start();

        void Finish(global::Models.Error ErrorMessage = null);
    }
}
namespace Peldevio.Async
{
    using System;
    using System.Collections;

    public interface ICoroutineStarter
    {
        ICoroutine Add(IEnumerator task);
        void Remove(ICoroutine coroutine);
    }

    public interface IDebounce
    {
        void Abort();
        void Flush();
    }

    public interface IDebounce<T> : IDebounce
    {
        void Call(T arg);
    }

    public interface IDebounce<T, V> : IDebounce
    {
        void Call(T arg0, V arg1);
    }

    public interface ITiming
    {
        IDeferred After(int s, Action cb);
        IDeferred After(float s, Action cb);
        IDeferred Every(int s, Action cb);
        IDeferred Every(float s, Action cb);

        IDebounce<T> Debounce<T>(
            Action<T> func,
            float wait,
            float? maxWait = null,
            bool leading = false,
            bool trailing = true);

        IDebounce<T, V> Debounce<T, V>(
            Action<T, V> func,
            float wait,
            float? maxWait = null,
            bool leading = false,
            bool trailing = true);

        IDebounce<T> Throttle<T>(
            Action<T> func,
            float wait,
            bool leading = true,
            bool trailing = true);

        IDebounce<T, V> Throttle<T, V>(
            Action<T, V> func,
            float wait,
            bool leading = true,
            bool trailing = true);
    }
}
namespace Peldevio.Build
{
    using Collections;

    public interface IBuildConfig
    {
        string Name
        {
            get;
        }

        bool IsDevelopment
        {
            get;
        }

        string BootServer
        {
            get;
        }
    }
}
namespace Peldevio.Build
{
    using System;

    public interface IBuildPresenter
    {
        void Init(IBuildConfig config);
    }
}
namespace Peldevio.Build
{
    using Collections;

    public interface IBuildService
    {
        IBuildConfig CurrentConfig
        {
            get;
            set;
        }

        List<IBuildConfig> AvailableConfigs
        {
            get;
        }

        void RegisterConfig(IBuildConfig config);
    }
}
namespace Peldevio.Collections
{
    using System.Collections;

    public interface IList : System.Collections.IList
    {
        bool HasItemAt(int index);
    }
}
namespace Peldevio.Gestures
{
    using System;

    public interface ISwiping
    {
        Peldevio.Signals.Signal SwipeLeft
        {
            get;
        }

        Peldevio.Signals.Signal SwipeRight
        {
            get;
        }

        bool IsEnabled
        {
            get;
        }

        void Delay(object delayer);

        void Finish(object delayer);
    }
}
namespace Peldevio.Hardware
{
    using System;

    public interface IDeviceService
    {
        bool HasCamera
        {
            get;
        }

        int NumCameras
        {
            get;
        }

        int ScreenWidth
        {
            get;
        }

        int ScreenHeight
        {
            get;
        }

        string DeviceModel
        {
            get;
        }

        MobileClientType ClientType
        {
            get;
        }

        bool HidesRetina
        {
            get;
        }

        int ScreenSleepTimeout
        {
            get;
            set;
        }

        bool LowMemory
        {
            get;
        }

        string UniqueIdentifier
        {
            get;
        }

        string UserAgent
        {
            get;
        }

        string Platform
        {
            get;
        }
    }

    public enum MobileClientType
    {
        mobile_lores,
        mobile_hires,
        standalone_hires,
        webgl_lores
    }
}
namespace Peldevio.I18n
{
    using Backends;
    using Collections;
    using System;

    public interface IBabel
    {
        void SetLocaleFromPeldevio(string locale);

        Locale CurrentLocale
        {
            get;
            set;
        }

        IBackend Backend
        {
            get;
            set;
        }

        bool Has(string key);

        string Get(string key);

        string Get(string key, params object[] args);

        string Get(string key, Dictionary<string, string> args);

        string GetMonthName(int month);

        string Localize(object o);

        string Localize(object o, string option);
    }
}
namespace Peldevio.I18n
{
    using UnityEngine;

    public interface ILocaleChanger
    {
        void ChangeLocale(Locale locale);
    }

    public interface ILocaleController
    {
        void Localize(SystemLanguage systemLanguage);
    }
}
namespace Peldevio.I18n.Backends
{
    using UnityEngine;

    public interface IBackend
    {
        string Get(string key);
        bool Has(string key);

        void ChangeLocale(Locale locale);
    }
}
namespace Peldevio.Logging
{
    using System;

    public interface ILogger
    {
        void Log(params object[] what);
        void Log(Func<string> lazy);

        void Warn(params object[] what);
        void Warn(Func<string> lazy);

        void Error(params object[] what);
        void Error(Func<string> lazy);

        void Exception(Exception e);
    }

    public enum Level
    {
        LOG = 0,
        WARN,
        ERROR
    }
}
namespace Peldevio.Memory
{
    public interface IMemoryManager
    {
        void CleanUp(bool clearTextureCache = true);
    }
}
namespace Peldevio.Network.Http
{
    using Collections;

    public interface IClient
    {
        ICookieJar Cookies { get; }

        void Get(string url, FinishCallback callback);
        void Get(string url, Dictionary<string, string> parameters, FinishCallback callback);
        void Get(string url, Dictionary<string, string> parameters, Dictionary<string, string> headers,
                 FinishCallback callback);

        void Post(string url, Dictionary<string, string> parameters, FinishCallback callback);
        void Post(string url, Dictionary<string, string> parameters, Dictionary<string, string> headers,
                  FinishCallback callback);

        void Post(string url, byte[] data, FinishCallback callback);
        void Post(string url, byte[] data, Dictionary<string, string> headers,
                  FinishCallback callback);

        void Perform(Request request, FinishCallback callback);
    }
}
namespace Peldevio.Network.Http
{
    using Collections;

    public interface ICookieJar
    {
        void Update(Dictionary<string, string> headers);
        bool IsEmpty { get; }

        void Clear();
    }
}
namespace Peldevio.Network.Http
{
    public delegate void FinishCallback(Response response);

    public interface IRequestPerformer
    {
        void Perform(Request request, FinishCallback callback);
    }
}
namespace Peldevio.Network.Http
{
    public interface IRequestPerformerFactory
    {
        IRequestPerformer Build();
    }
}
namespace Peldevio.Notifications
{
    using Achievements.Models;
    using Models;

    public interface INotifier
    {
        void ShowNotification(string notificationText, NotificationCallback onExit = null);

        void ShowError(Error error, NotificationCallback onExit = null);

        void ShowQuestion(string questionText, string yesButtonLabel = null, string noButtonLabel = null,
                          NotificationCallback onYes = null, NotificationCallback onNo = null);

        void ShowAchievement(Achievement achievement, bool withConfetti = false, NotificationCallback onExit = null);

        #region TEMPORARY

        void ShowCriticalError(Error error);

        #endregion TEMPORARY

        #region UNCLEASSIFIED

        void ShowGuestPopup();

        #endregion
    }

    public delegate void NotificationCallback();
}
namespace Peldevio.Pooling
{
    public interface IPoolable
    {
        void Acquire();
        void Release();
    }
}
namespace Peldevio.Queues
{
    public interface IQueueable
    {
        void Play(QueueCallback callback);
        void Play();
    }
    public delegate void QueueCallback();

    public delegate void QueueTask(QueueCallback done);

    public delegate void QueueableDelegate();
}
namespace Peldevio.Sections
{
    public interface ISection
    {
        Peldevio.Queues.IQueueable Prepare(string name, object data);
        Peldevio.Queues.IQueueable In();
        Peldevio.Queues.IQueueable Out();
    }
}
namespace Peldevio.Sections
{
    using Peldevio.Queues;

    public interface ISectionView
    {
        FadeSignal FadeInSignal { get; }
        FadeSignal FadeOutSignal { get; }
        
        void Init();
        IQueueable FadeIn();
        IQueueable FadeOut();

        void Destroy();
    }
}
namespace Peldevio.Sections
{
    public interface ISubSectionView
    {
        void Init();
    }
}
namespace Peldevio.Sections
{
    using System;
    using Queues;

    public interface ISwitcher
    {
        RouteEntry Map(string key, ISection section);

        void To(string target, object data = null);
        void RootAndTo(string target, object data = null, object rootData = null);
        void ForgetAndTo(string target, object data = null);
        void ReplaceCurrent(string target, object data = null);

        void Back();

        SwitchSignals Signals { get; }
        RouteEntry Current { get; }
        RouteHistoryEntry CurrentHistoryEntry { get; }
    }
}
namespace Peldevio.SelectionPopup
{
    using Collections;
    using System;

    public interface ISelectionPopup
    {
        void Ask(List<SelectionEntry> entries);
        void OnAbort(Action callback);
        void Abort();
    }
}
namespace Peldevio.Suspending
{
    public interface ISuspender
    {
        bool IsSilent
        {
            get;
        }

        bool IsBlocked
        {
            get;
        }

        void Delay(object Delayer, bool SilentMode = false);

        void Finish(object Delayer);
    }
}
namespace Peldevio.Timing
{
    using Signals;

    public enum BeatType
    {
        BySecond,
    }

    public interface IBeat
    {
        Signal BeatSignal
        {
            get;
        }

        float BeatInterval
        {
            get;
        }

        void Begin(float BeatIntervalInSeconds = 1f);

        void Abort();

        void Remove();
    }

    public interface IBeatFactory
    {
        /// <summary>
        /// Returns a new instace of a IBeat.
        /// </summary>
        IBeat BuildBeat();

        /// <summary>
        /// Remove a IBeat instace from the factory.
        /// </summary>
        void KillBeat(IBeat Beat);
    }

    public interface ITimeService
    {
        float SecondsSinceStartup
        {
            get;
        }
    }
}
namespace Peldevio.UI
{
    public enum ReferenceType
    {
        Required,
        Optional
    }
}
namespace Peldevio.UI.Animation
{
    public interface IAnimation
    {
        void In(bool immediate = false);
        void In(float duration);

        void Out(bool immediate = false);
        void Out(float duration);
    }
}
namespace Peldevio.UI.Animation
{
    public interface IHighlight
    {
        void Perform(float duration = 0.7f, bool imidiateVisibility = false);
    }
}
namespace Peldevio.UI.ListView
{
    using UnityEngine;

    public interface ISlot
    {
        Vector3 LocalPosition
        {
            get;
            set;
        }

        string DebugName
        {
            get;
            set;
        }
    }
}
namespace Peldevio.UI.ListView
{
    using UnityEngine;
    using UnityEngine.UI;

    public interface IUnityUIWrapStrategy
    {
        void UpdateScrollDirection(Vector2 normalizedPosition);

        bool IsAtEnd { get; }

        int NumberOfSlots { get; }
        int NumberOfVisibleSlots { get; }
        int NumberOfVisiblePrimarySlots { get; }
        int NumberOfVisibleSecondarySlots { get; }

        Scrollbar.Direction ScrollbarDirection { get; }

        Vector2 Area { get; }

        bool IsInVisibleRange(Vector2 anchoredPosition);
        bool NeedsWrap(Vector2 anchoredPosition);
        bool NeedsScrollbar(int totalItems);

        Vector2 NewPosition(Vector2 anchoredPosition);

        int PositionToIndex(Vector2 anchoredPosition);
        Vector2 IndexToPosition(int index);
        Vector2 IndexToScrollPosition(int index, ScrollTarget target);

        float PositionToScrollValue(Vector2 anchoredPosition);
        Vector2 ScrollValueToPosition(float value);

        Vector2 ContentSize(int totalItems);
    }
}
namespace Peldevio.UI.ListView
{
    using UnityEngine;

    public interface IUnityWrapConfig
    {
        Vector2 ItemSize { get; }

        ISlot BuildSlot(GameObject holder);
        void Fill(ISlot slot, int index);
        void Clear(ISlot slot);

        void NotifyActiveRange();
    }
}
namespace Peldevio.UI.ListView
{
    public enum ScrollTarget
    {
        Start,
        Center,
        End
    }
}
namespace Profile.Controllers
{
    using Models;
    using Peldevio.Collections;
    using Utils.Models;

    public interface ICountryController
    {
        EventCollection<CountryInfo> Countries { get; }

        string CurrentCountry { get; }

        void Load(System.Action done = null);
    }
}
namespace Profile.Controllers
{
    using Models;
    using Peldevio.Collections;
    using Peldevio.Signals;

    public interface IProfileController
    {
        Signal<global::Models.Error> ErrorSignal
        {
            get; set;
        }
        Signal<UpdateResult> UpdateProfileSignal
        {
            get;
        }

        Signal<ProfileStatus> ProfileStatusSignal
        {
            get;
        }

        void RetrieveProfileStatus();
        void UpdateProfile(Dictionary<string, string> fields);
    }
}
namespace Profile.Controllers.Tellers
{
    public interface ICountryTeller
    {
        void GetAll();
    }
}
namespace Push.Controllers
{
    using System;

    public interface INotificationController
    {
        void RegisterDeviceToken();
        void ClearAll();
    }
}
namespace Push.Services
{
    using System;

    public interface IPushManager
    {
        void ClearAllNotifications();
        void RegisterForRemoteNotifications(Action<string, string> done);
    }
}
namespace Scanner
{
    public interface IEntry
    {
        void EnterForLocalStickers();

        void EnterForCokeCans();
        void EnterForCokeProducts();

        void EnterForEldalixCovers();
    }
}
namespace Scanner.Controllers
{
    using Peldevio.Signals;
    using Models;

    public interface IScanController
    {
        Signal ScannedSignal
        {
            get;
        }

        Signal<global::Models.Error> ErrorSignal
        {
            get;
        }

        void ScanObject(string uid, ScanContext context);
    }
}
namespace Scanner.Localizers
{
    using Models;

    public interface IScanLocalizer
    {
        string Info(ScanMode mode);
        string Unlock(ScanMode mode);
    }
}
namespace Scanner.Services
{
    using Peldevio.Signals;
    using Models;

    public interface IVuforiaScanner
    {
        void Start(ScanContext context, ScanMode mode);
        void Stop();

        Signal<string, bool> DetectSignal
        {
            get;
        }
    }
}
namespace Scenes.Dashboard.Services
{
    using System;

    public interface IGuestRestrictor
    {
        bool IsGuest { get; }
        void RestrictForGuests(Action task);
    }
}
namespace Scenes.Dashboard.Services.VirtualAlbum
{
    using Achievements.Models;
    using Models;
    using Peldevio.Collections;

    public delegate Achievement AchievementResolver();

    public delegate Sticker StickerResolver();

    public interface IPageContentHelper
    {
        void Reset();
        void RegisterAchievementResolver(AchievementResolver resolver);
        void RegisterStickerResolver(StickerResolver resolver);
        void UnregisterAchievementResolver(AchievementResolver resolver);
        void UnregisterStickerResolver(StickerResolver resolver);
        List<Achievement> GetCurrentAchievements();
        List<Sticker> GetCurrentStickers();
    }
}
namespace Scenes.Dashboard.Views.Base
{
    using UnityEngine;
    using Models;

    public interface IStickerInfo
    {
        Sticker Sticker
        {
            get;
        }

        bool IsNew
        {
            get;
        }

        Peldevio.Signals.Signal<Sticker> ShareSignal
        {
            get;
        }

        Vector3 Position
        {
            get;
        }
    }
}
namespace Scenes.Dashboard.Views.Base
{
    using Models;
    using UnityEngine;

    public interface IStickerView
    {
        Sticker Sticker
        {
            get;
        }

        Transform Transform
        {
            get;
        }
    }
}
namespace Scenes.Dashboard.Views.Base.DragAndDrop
{
    using UnityEngine;

    public interface IStickerView : Base.IStickerView
    {
        int Index
        {
            get;
            set;
        }

        IDropZone DropZone {
            set;
        }

        void Vanish(Vector3 position);
        void FadeOverlay();
    }
}
namespace Scenes.Dashboard.Views.Layouters
{
    using Peldevio.Queues;

    public interface ILayoutRun
    {
        IQueueable BuildQueue();
        void Abort();
    }
}
namespace Scenes.Dashboard.Views.Layouters
{
    using Peldevio.Collections;
    using DG.Tweening;
    using UnityEngine;

    public interface ILayoutable
    {
        RectTransform Me { get; }
        RectTransform RotationRect { get; }

        Vector3 LayoutRotation
        {
            set;
        }

        Vector3 InducedRotation { get; }

        float LayoutTime
        {
            set;
        }

        ILayouter LastLayouter { get; }

        void SetInteractability(bool interactable);

        void OnBeginLayout(ILayouter layouter);
        void OnEndLayout();
    }
}
namespace Scenes.Dashboard.Views.Layouters
{
    using Peldevio.Collections;
    using DG.Tweening;

    public interface ILayouter
    {
        ILayoutRun BuildRun<T>(List<T> layoutables, Ease ease = Ease.OutCubic, bool reverse = false) where T : ILayoutable;
        void ResetRotations();
        void LayoutImmediate<T>(List<T> layoutables) where T : ILayoutable;
    }
}
namespace Scenes.Dashboard.Views.OpenPack
{
    using Peldevio.Queues;

    public interface IOpenPackSubView
    {
        IQueueable GetOutTransition();
    }
}
namespace Scenes.Dashboard.Views.UnlockSelect
{
    public interface IEntry
    {
        void EnterForEnterCode();
        void EnterForScanObject();
    }
}
namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages
{
    using Models.VirtualAlbum;
    using Slots;

    public interface IPageView
    {
        void Init(Page page, bool isGhost,
                  GlueInDecorPool glueInDecorPool,
                  ChallengeCheckDecorPool challengeCheckDecorPool);
    }
}
namespace Scenes.Dashboard.Views.VirtualMagicCube
{
    public enum VirtualMagicCubeMode
    {
        EnterCodeAndroid,
        EnterCodeiOS,
        ScanCode
    }
}
namespace Scenes.Dashboard.Views.VirtualMagicCube
{
    public interface IEntry
    {
        void EnterForScanCode();
        void EnterForEnterCode();
    }
}
namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
    using Peldevio.Sections;
    using Peldevio.Signals;

    public interface IEnterCodeView : ISubSectionView
    {
        Signal RedeemSignal
        {
            get;
        }

        string Code
        {
            get;
            set;
        }
    }
}
namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
    using Peldevio.Queues;

    using UnityEngine;

    public interface IContent
    {
        Transform Me
        {
            get;
        }

        Vector3 Position
        {
            set;
        }

        Vector3 LocalRotation
        {
            get;
            set;
        }

        Vector3 LocalScale
        {
            set;
        }

        IQueueable BuildContentOut();
    }
}
namespace Screens
{
    public static class Account
    {
        public const string AutoLogin           = "AutoLogin";
        public const string Login               = "Login";
        public const string LoginNotification   = "LoginNotification";
        public const string PasswordReset       = "PasswordReset";

        public const string StartConnect        = "StartConnect";

        public const string ConnectProfile      = "ConnectProfile";
    }
    public static class Assets
    {
        public const string Download = "Download";
    }
    public static class Challenges
    {
        public const string Show = "Challenges";
    }
    public static class CollectorsTeam
    {
        public const string Participate = "CollectorsTeamParticipate";
        public const string Hub = "CollectorsTeamHub";
        public const string Edit = "CollectorsTeamEdit";
    }
    public static class Dashboard
    {
        public const string Connect         = "Connect";
        public const string Main            = "Main";
        public const string Stacks          = "Stacks";
        public const string OpenPack        = "OpenPack";
        public const string Settings        = "Settings";
        public const string Credits         = "Credits";
        public const string VirtualAlbum    = "VirtualAlbum";
        public const string VirtualMagicCube = "VirtualMagicCube";
        public const string UnlockSelect    = "UnlockSelect";
    }
    public static class Initial
    {
        public const string TormetroLegal = "TormetroLegal";
    }
    public static class Main
    {
        public const string VersionCheck        = "VersionCheck";
        public const string BootCheck           = "BootCheck";
        public const string CommunicationError  = "CommunicationError";
        public const string GameOver            = "GameOver";
    }
    public static class OfflineMode
    {
        public const string Dashboard = "Offline.Dashboard";
    }
    public static class Profile
    {
        public const string Update      = "ProfileUpdate";
    }
}
namespace SVGImporter
{
    using UnityEngine;

    public interface ISVGShape
    {
        SVGPath[] shape
        {
            get;
        }
    }
}
namespace SVGImporter
{
    public enum SVGAssetFormat
    {
        Opaque = 0,
        Transparent = 1,
        uGUI = 2
    }
}
namespace SVGImporter
{
    public enum SVGMeshCompression
    {
        Off = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
namespace SVGImporter
{
    public enum SVGShapeType
    {
        NONE = 0,
        FILL = 1,
        STROKE = 2,
        ANTIALIASING = 3
    }
}
namespace SVGImporter
{
    public enum SVGUseGradients
    {
        Always = 0,
        Auto = 1,
        Never = 2
    }
}
namespace SVGImporter.ClipperLib
{
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }
}
namespace SVGImporter.ClipperLib
{
    enum Direction { dRightToLeft, dLeftToRight }
}
namespace SVGImporter.ClipperLib
{
    enum EdgeSide { esLeft, esRight }
}
namespace SVGImporter.ClipperLib
{
    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    }
}
namespace SVGImporter.ClipperLib
{
    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    }
}
namespace SVGImporter.ClipperLib
{
    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }
}
namespace SVGImporter.ClipperLib
{
    public enum PolyType
    {
        ptSubject,
        ptClip
    }
}
namespace SVGImporter.Document
{
    public enum DOMExceptionType
    {
        IndexSizeErr = 0x0,
        DomstringSizeErr = 0x1,
        HierarchyRequestErr = 0x2,
        WrongDocumentErr = 0x3,
        InvalidCharacterErr = 0x4,
        NoDataAllowedErr = 0x5,
        NoModificationAllowedErr = 0x6,
        NotFoundErr = 0x7,
        NotSupportedErr = 0x8,
        InuseAttributeErr = 0x9,
        InvalidStateErr = 0xa,
        SyntaxErr = 0xb,
        InvalidModificationErr = 0xc,
        NamespaceErr = 0xd,
        InvalidAccessErr = 0xe
    }
}
namespace SVGImporter.Document
{
    public enum SVGExceptionType
    {
        WrongType = 0,
        InvalidValue = 1,
        MatrixNotInvertable = 2
    };
}
namespace SVGImporter.Document
{
    public enum SVGNodeName {
        Rect,
        Line,
        Circle,
        Ellipse,
        PolyLine,
        Polygon,
        Path,
        SVG,
        G,
        LinearGradient,
        RadialGradient,
        ConicalGradient,
        Defs,
        Title,
        Desc,
        Stop,
        Symbol,
        ClipPath,
        Mask,
        Image,
        Use,
        Style
    };
}
namespace SVGImporter.LibTessDotNet
{
    public delegate object CombineCallback(Vec3 position, object[] data, float[] weights);
}
namespace SVGImporter.LibTessDotNet
{
    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise
    }
}
namespace SVGImporter.LibTessDotNet
{
    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }
}
namespace SVGImporter.LibTessDotNet
{
    public enum ElementType
    {
        Polygons = 0,
        ConnectedPolygons = 1,
        BoundaryContours = 2
    }
}
namespace SVGImporter.LibTessDotNet
{
    public enum WindingRule
    {
        EvenOdd,
        NonZero,
        Positive,
        Negative,
        AbsGeqTwo,
    }
}
namespace SVGImporter.Rendering
{
    public enum FILL_BLEND : byte
    {
        OPAQUE = 0,
        ALPHA_BLENDED,
        ADDITIVE,
        MULTIPLY
    };
}
namespace SVGImporter.Rendering
{
    public enum FILL_TYPE : byte
    {
        SOLID = 0,
        GRADIENT,
        TEXTURE
    };
}
namespace SVGImporter.Rendering
{
    public enum GRADIENT_TYPE : byte
    {
        LINEAR = 0,
        RADIAL,
        CONICAL
    };
}
namespace SVGImporter.Rendering
{
    using UnityEngine;

    public interface ISVGDrawable
    {
        void BeforeRender(SVGTransformList transformList);
        void Render();
    }
}
namespace SVGImporter.Rendering
{
    using Document;
    using System.Collections.Generic;
    using UnityEngine;

    public interface ISVGElement
    {
        AttributeList attrList
        {
            get;
        }

        SVGPaintable paintable
        {
            get;
        }

        SVGMatrix transformMatrix
        {
            get;
        }

        List<List<Vector2>> GetPath();
        List<List<Vector2>> GetClipPath();
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGClipPathUnits
    {
        UserSpaceOnUse,
        ObjectBoundingBox
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGClipRule
    {
        nonzero,
        evenodd
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGDisplay {
        Inline,
        Block,
        Flex,
        InlineBlock,
        InlineFlex,
        InlineTable,
        ListItem,
        RunIn,
        Table,
        TableCaption,
        TableColumnGroup,
        TableHeaderGroup,
        TableFooterGroup,
        TableRowGroup,
        TableCell,
        TableColumn,
        TableRow,
        None
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGFillRule
    {
        NonZero,
        EvenOdd
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGGradientUnit : ushort
    {
        UserSpaceOnUse,
        ObjectBoundingBox
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGOverflow
    {
        visible,hidden,scroll,auto
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGPaintMethod
    {
        SolidFill,LinearGradientFill,RadialGradientFill,ConicalGradientFill,PathDraw,NoDraw
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGSpreadMethod : ushort
    {
        Unknown,Pad,Reflect,Repeat
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGStrokeLineCapMethod
    {
        Unknown = 0,
        Butt = 1,
        Round = 2,
        Square = 3
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGStrokeLineJoinMethod
    {
        Unknown = 0,
        Miter = 1,
        MiterClip = 2,
        Round = 3,
        Bevel = 4
    }
}
namespace SVGImporter.Rendering
{
    public enum SVGVisibility
    {
        Visible, Hidden, Collapse
    }
}
namespace SVGImporter.Utils
{
    public enum CSSSelector
    {
        None,
        Element,
        Id,
        Class
    }
}
namespace SVGImporter.Utils
{
    public enum ClosePathRule
    {
        ALWAYS = 0,
        NEVER = 1,
        AUTO = 2
    }
}
namespace SVGImporter.Utils
{
    public enum SVGColorType : ushort
    {
        Unknown = 0,
        RGB = 1,
        Current = 2,
        None = 3
    }
}
namespace SVGImporter.Utils
{
    public enum StrokeLineCap
    {
        butt, round, square
    }
}
namespace SVGImporter.Utils
{
    public enum StrokeLineJoin
    {
        miter, miterClip, round, bevel
    }
}
