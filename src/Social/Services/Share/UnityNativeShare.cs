using Peldevio.Signals;

namespace Social.Services.Share
{
	/// <summary>
	/// The device's share sheet, opened through the native share plug-in.
	/// </summary>
	public class UnityNativeShare : INativeShare
	{
		public Signal DoneSignal { get; } = new Signal();

		public void Share(ShareItem item)
		{
			NativeShare.Share(item.text, DoneSignal.Dispatch);
		}
	}
}
