/*
 * Scanner that does nothing: Start and Stop are empty, so its DetectSignal, created at
 * construction, never fires.
 */
using Peldevio.Signals;
using Scanner.Models;

namespace Scanner.Services
{
	public sealed class NullVuforiaScanner : IVuforiaScanner
	{
		public NullVuforiaScanner ()
		{
			DetectSignal = new Signal<string, bool> ();
		}

		public Signal<string, bool> DetectSignal { get; private set; }

		public void Start (ScanContext context, ScanMode mode)
		{
		}

		public void Stop ()
		{
		}
	}
}
