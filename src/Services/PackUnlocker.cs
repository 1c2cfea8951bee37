using Peldevio.Notifications;
using Peldevio.Signals;
using Peldevio.Suspending;
using Services.Code;
using Utils.Remote;
using Utils.Remote.Mapping;
using Utils.Tracking.Signals;

namespace Services
{
	/// <summary>
	/// Sends a code to "unlock_pack". The packs themselves arrive as "received_packs"; the answer
	/// names the code, which is then recorded as redeemed, or carries the error to show.
	/// </summary>
	public class PackUnlocker : IPackUnlocker
	{
		[Inject] public IApi Api { get; set; }
		[Inject] public ISuspender Suspender { get; set; }
		[Inject] public INotifier Notifier { get; set; }
		[Inject] public ITracker Tracker { get; set; }
		[Inject] public IRedeemedCodesServices RedeemedCodes { get; set; }

		public Signal UnlockSignal { get; } = new Signal();

		[PostConstruct]
		public void PostConstruct()
		{
			Api.Dispatcher.AddSubscriber(Message.Packs.UnlockPack, onUnlock);
		}

		public void RedeemCode(string code)
		{
			Suspender.Delay(this);
			Api.Send(Message.Packs.UnlockPack, new ApiObject { { "code", code } });
		}

		private void onUnlock(ApiResponse response)
		{
			Suspender.Finish(this);
			if (response.HasError)
			{
				Notifier.ShowError(response.Error);
				return;
			}
			string code = Reader.String(response.Data, "code", string.Empty);
			RedeemedCodes.AddRedeemedCode(code);
			Tracker.CodeActivate(code);
			UnlockSignal.Dispatch();
		}
	}
}
