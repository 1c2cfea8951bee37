using Scanner.Models;

namespace Scanner.Views.ObjectScanner
{
	/// <summary>
	/// Section data: the mode picks the marker and texts, the context the dataset and the name sent
	/// to the server.
	/// </summary>
	public class ObjectScannerPayload
	{
		public ObjectScannerPayload (ScanMode mode, ScanContext context)
		{
			Mode = mode;
			Context = context;
		}

		public ScanMode Mode { get; private set; }

		public ScanContext Context { get; private set; }
	}
}
