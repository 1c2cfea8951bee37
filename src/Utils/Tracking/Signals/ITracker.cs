/*
 * Tracker contract with one void method per tracked event. Each method matches a signal in
 * ITrackingSignals with the same name and argument types, except for the extra ViewChange(object)
 * overload. Events include launch, view changes, sticker gluing, album pages, stacks, shares,
 * login, achievements, scans, pack opening, swaps, group actions and PDF download.
 */
namespace Utils.Tracking.Signals
{
	public interface ITracker
	{
		void Launch ();
		/// <summary>
		/// A string argument binds to the string overload below, since that is the more specific
		/// match; other values go to this overload.
		/// </summary>
		void ViewChange (object active);
		void ViewChange (string trackName);
		void GlueSticker (long id);
		void AlbumPage (int pageIndex, string groupUid);
		void SingleSticker (string groupUid, string partial);
		void RegistrationStart ();
		void RegistrationComplete ();
		void CodeActivate (string code);
		void MagicCube (string face);
		void Stack (string stack);
		void StacksDrag (string stack);
		void Share (string channel, string content);
		void Login (string uid);
		void Achievement (string uid, string type);
		void Scan (string context, string uid);
		void OpenPack ();
		void ExecuteSwap ();
		void CollectorsGroup_Create ();
		void CollectorsGroup_Join ();
		void CollectorsGroup_Leave ();
		void CollectorsGroup_SendMessage ();
		void FIFAB2C_Started ();
		void FIFAB2C_Success ();
		void FIFAB2C_Canceled ();
		void FIFAB2C_Error ();
		void DownloadPDF();
	}
}
