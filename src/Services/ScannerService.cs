using System;

namespace Services
{
	/// <summary>
	/// The device's QR-scanner plug-in: it reports each text it reads, and "EVENT_CLOSED" when it
	/// closes.
	/// </summary>
	public class ScannerService : IScannerService
	{
		public void Init(Action<string> OnMessage, Action<string> OnEvent) => QRScanner.SetCallbacks(OnMessage, OnEvent);
		public void Scan(string label) => QRScanner.Open(label);
		public void Cleanup() => QRScanner.Release();
	}
}
