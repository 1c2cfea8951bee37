/*
 * Sends a scanned object's uid and context to the server and turns the reply into signals.
 * ErrorSignal carries a server error, and ScannedSignal fires for a valid scanned object. A reply
 * missing a uid or context produces no signal.
 */
using Peldevio.Signals;
using Peldevio.Suspending;
using Models;
using Scanner.Mapper;
using Scanner.Models;
using Utils.Remote;
using Utils.Tracking.Signals;
using ApiResponse = Utils.Remote.ApiResponse;
using ApiObject = Utils.Remote.ApiObject;

namespace Scanner.Controllers
{
	public class ScanController : IScanController
	{
		private readonly ScanObjectMapper mapper = new ScanObjectMapper ();

		public ScanController ()
		{
		}

		public Signal ScannedSignal { get; private set; }
		public Signal<Error> ErrorSignal { get; private set; }

		[Inject]
		public IApi Api { get; set; }

		[Inject]
		public ISuspender Suspender { get; set; }

		[Inject]
		public ITracker Tracker { get; set; }

		[PostConstruct]
		public void PostConstruct ()
		{
			ScannedSignal = new Signal ();
			ErrorSignal = new Signal<Error> ();
			Api.Dispatcher.AddSubscriber (Message.Scan.Object, processScanObject);
		}

		public void ScanObject (string uid, ScanContext context)
		{
			Suspender.Delay (this);
			Api.Send (Message.Scan.Object, new ApiObject {
				{"object_uid", uid},
				{"context", context.Name}
			});
		}

		private void processScanObject (ApiResponse response)
		{
			// Finished before any branch, so every reply balances the Delay in ScanObject,
			// including errors and invalid data.
			Suspender.Finish (this);
			if (response.HasError) {
				ErrorSignal.Dispatch (response.Error);
			} else {
				ScanObject scanObject = mapper.Read(response.Data);
				if (!scanObject.IsValid) {
					return;
				}

				// Tracked with the context and uid as the server returned them.
				Tracker.Scan (scanObject.context, scanObject.uid);
				ScannedSignal.Dispatch ();
			}
		}
	}
}
