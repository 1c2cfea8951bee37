using Controllers;
using Hooks;
using Models;
using Peldevio;
using Peldevio.Notifications;
using Peldevio.Sections;
using Peldevio.Signals;
using Utils.Hooks;

namespace Services
{
	/// <summary>
	/// Levels have no scenes of their own: each is a root section, entered with a fresh history.
	/// The main level checks the boot config; its outcome loads the download, the game over or the
	/// communication error.
	/// </summary>
	public class LevelLoader : ILevelLoader
	{
		[Inject] public ISwitcher Switcher { get; set; }
		[Inject] public INotifier Notifier { get; set; }
		[Inject] public IBootConfigController BootConfigController { get; set; }
		[Inject(HookMoment.PostLogin)] public IHook PostLoginHook { get; set; }

		public Signal LeaveLevel { get; } = new Signal();

		[PostConstruct]
		public void PostConstruct()
		{
			BootConfigController.GameConfigLoadedSignal.AddListener(LoadDownload);
			BootConfigController.GameIsOverSignal.AddListener(LoadGameOver);
			BootConfigController.CommunicationErrorSignal.AddListener(LoadCommunicationError);
		}

		public void LoadMain()
		{
			LeaveLevel.Dispatch();
			BootConfigController.Load();
		}

		/// <summary>
		/// Acknowledging the error tries the main level again.
		/// </summary>
		public void LoadCommunicationError()
		{
			LeaveLevel.Dispatch();
			Notifier.ShowError(new Error("communication.failure"), LoadMain);
		}

		/// <summary>
		/// The game over message stays; its link opens when the message is closed.
		/// </summary>
		public void LoadGameOver()
		{
			var gameOver = BootConfigController.Config.game_over;
			LeaveLevel.Dispatch();
			Notifier.ShowNotification(gameOver.title + "\n" + gameOver.text, () =>
			{
				if (gameOver.HasURL) External.OpenUrl(gameOver.url);
				LoadGameOver();
			});
		}

		public void LoadVersionMismatch() => load(Screens.Main.VersionCheck);
		public void LoadDownload() => load(Screens.Assets.Download);
		public void LoadSignin() => load(AppConfig.Account.UseAutoLogin ? Screens.Account.AutoLogin : Screens.Account.Login);

		/// <summary>
		/// The dashboard follows the login and the config download, so the post-login hook runs first.
		/// </summary>
		public void LoadDashboard() => PostLoginHook.Run(() => load(Screens.Dashboard.Main));

		public void LoadOfflineMode() => load(Screens.OfflineMode.Dashboard);

		private void load(string level)
		{
			LeaveLevel.Dispatch();
			Switcher.ForgetAndTo(level);
		}
	}
}
