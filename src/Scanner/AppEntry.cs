/*
 * Opens the object scanner screen in one of four setups. Each pairs the ScanMode and ScanContext
 * of the same name in the payload that Switcher.To passes along with the screen id.
 */
using Peldevio.Sections;
using Scanner.Models;
using Scanner.Views.ObjectScanner;

namespace Scanner
{
	public class AppEntry : IEntry
	{
		public AppEntry ()
		{
		}

		[Inject]
		public ISwitcher Switcher { get; set; }

		public void EnterForLocalStickers ()
		{
			Switcher.To (Screens.Scanner.ObjectScanner, new ObjectScannerPayload (ScanMode.LocalStickers, ScanContext.LocalStickers));
		}

		public void EnterForCokeCans ()
		{
			Switcher.To (Screens.Scanner.ObjectScanner, new ObjectScannerPayload (ScanMode.CokeCans, ScanContext.CokeCans));
		}

		public void EnterForCokeProducts ()
		{
			Switcher.To (Screens.Scanner.ObjectScanner, new ObjectScannerPayload (ScanMode.CokeProducts, ScanContext.CokeProducts));
		}

		public void EnterForEldalixCovers ()
		{
			Switcher.To (Screens.Scanner.ObjectScanner, new ObjectScannerPayload (ScanMode.EldalixCovers, ScanContext.EldalixCovers));
		}
	}
}
