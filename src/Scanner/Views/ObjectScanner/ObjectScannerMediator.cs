/*
 * Links the scan screen to the scanner and the scan controller. Init stores the payload and wires
 * the signals, and Activate and Deactivate then start and stop the camera with it, so Activate
 * relies on Init having run first. A success shows the result label, while an error hides it and
 * shows the error.
 */
using Models;
using Peldevio.Notifications;
using Peldevio.Sections;
using Scanner.Controllers;
using Scanner.Localizers;
using Scanner.Services;

namespace Scanner.Views.ObjectScanner
{
	/// <summary>
	/// The camera scans while the section is active; each detected target is sent to the server
	/// in the payload's context.
	/// </summary>
	public class ObjectScannerMediator : SectionMediator
	{
		[Inject]
		public ObjectScannerView View { get; set; }

		[Inject]
		public IVuforiaScanner VuforiaScanner { get; set; }

		[Inject]
		public IScanController ScanController { get; set; }

		[Inject]
		public IScanLocalizer Localizer { get; set; }

		[Inject]
		public INotifier Notifier { get; set; }

		private ObjectScannerPayload payload;

		public override ISectionView SectionView { get { return View; } }

		protected override void Init (object data)
		{
			// The cast throws if the section is entered with anything but an ObjectScannerPayload.
			payload = (ObjectScannerPayload)data;
			View.Show (Localizer.Info (payload.Mode), Localizer.Unlock (payload.Mode));
			Listeners
				.Register<string, bool> (VuforiaScanner.DetectSignal, onDetect)
				.Register (ScanController.ScannedSignal, () => View.ShowResult (true))
				.Register<Error> (ScanController.ErrorSignal, onError)
				.Register (View.CloseSignal, Switcher.Back);
		}

		protected override void Activate ()
		{
			VuforiaScanner.Start (payload.Context, payload.Mode);
		}

		protected override void Deactivate ()
		{
			VuforiaScanner.Stop ();
		}

		private void onError (Error error)
		{
			View.ShowResult (false);
			Notifier.ShowError (error);
		}

		private void onDetect (string uid, bool detected)
		{
			// A lost target (false) is ignored, so only a target becoming detected starts a scan.
			if (detected) {
				ScanController.ScanObject (uid, payload.Context);
			}
		}
	}
}
