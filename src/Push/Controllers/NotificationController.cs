/*
 * Registers the device for push after each login and reports the token to the server.
 * LoginObserver hooks post-login and calls RegisterDeviceToken. The push manager calls back with a
 * token type and token, and these are sent to the server when both are non-empty. Each wait, for
 * platform registration and for the server reply, is wrapped in a Suspender Delay and Finish on
 * this object.
 */
using System;
using Peldevio.Suspending;
using Push.Services;
using Utils.Hooks;
using Utils.Remote;

namespace Push.Controllers
{
	public class LoginObserver
	{
		public LoginObserver ()
		{
		}

		[Inject (Hooks.HookMoment.PostLogin)]
		public IHook PostLoginHook { get; set; }
		[Inject]
		public INotificationController NotificationController { get; set; }

		[PostConstruct]
		public void PostConstruct ()
		{
			PostLoginHook.Add (onPostLogin);
		}

		private void onPostLogin (Action done)
		{
			NotificationController.RegisterDeviceToken ();
			// Done is called right away, so login continues without waiting for the token
			// registration.
			done ();
		}
	}

	public class NotificationController : INotificationController
	{
		private const string BundleId = "com.example.stickeralbum.android";

		public NotificationController ()
		{
		}

		[Inject]
		public IMobileApi Api { get; set; }
		[Inject]
		public IPushManager PushManager { get; set; }
		[Inject]
		public ISuspender Suspender { get; set; }

		[PostConstruct]
		public void PostConstruct ()
		{
			Api.Dispatcher.AddSubscriber ("register_device_token", handleServer);
		}

		public void RegisterDeviceToken ()
		{
			Suspender.Delay (this);
			PushManager.RegisterForRemoteNotifications (handleRegistration);
		}

		public void ClearAll ()
		{
			PushManager.ClearAllNotifications ();
		}

		private void handleRegistration (string tokenType, string deviceToken)
		{
			Suspender.Finish (this);
			// A null or empty token, as from the unregistered callback, ends the wait without
			// contacting the server.
			if (!string.IsNullOrEmpty (tokenType) && !string.IsNullOrEmpty (deviceToken)) {
				sendTokenToServer (tokenType, deviceToken);
			}
		}

		private void sendTokenToServer (string tokenType, string deviceToken)
		{
			Suspender.Delay (this);
			Api.Send ("register_device_token", new ApiObject {
				{"bundle_id", BundleId},
				{"token_type", tokenType},
				{"device_token", deviceToken}
			});
		}

		private void handleServer (ApiResponse resp)
		{
			Suspender.Finish (this);
		}
	}
}
