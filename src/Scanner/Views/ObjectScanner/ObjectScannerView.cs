using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;

namespace Scanner.Views.ObjectScanner
{
	/// <summary>
	/// The camera screen: what to point the camera at, and the result of a scan.
	/// </summary>
	public class ObjectScannerView : SectionView
	{
		public readonly Signal CloseSignal = new Signal ();

		private ObjectScannerMapping ui;

		public override void Init ()
		{
			ui = GetComponent<ObjectScannerMapping> ();
			UIHelper.DetectClick (ui.CloseButton, CloseSignal.Dispatch);
		}

		public void Show (string info, string unlock)
		{
			ui.InfoLabel.text = info;
			ui.ResultLabel.text = unlock;
			ui.ResultLabel.gameObject.SetActive (false);
		}

		/// <summary>
		/// A new result or error replaces the last one: the label shows only after a success.
		/// </summary>
		public void ShowResult (bool unlocked)
		{
			ui.ResultLabel.gameObject.SetActive (unlocked);
		}
	}
}
