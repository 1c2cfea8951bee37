/*
 * Turns each tracking call into a Dispatch on the matching signal of the injected
 * ITrackingSignals, passing the arguments through unchanged. Whatever reaches a tracking backend
 * comes from the listeners of those signals, not from here.
 */
namespace Utils.Tracking.Signals
{
	/// <summary>
	/// Dispatches the tracking signal that matches each call; the tracking backends listen to the
	/// signals.
	/// </summary>
	public class Tracker : ITracker
	{
		/// <summary>
		/// Read on every call, so each method throws NullReferenceException if injection has not
		/// filled it yet.
		/// </summary>
		[Inject] public ITrackingSignals Signals { get; set; }

		public void Launch () => Signals.Launch.Dispatch ();
		/// <summary>
		/// Uses the runtime type's simple name without its namespace, so an object of class
		/// ShopView is tracked as "ShopView". A null active throws before any signal is dispatched.
		/// </summary>
		public void ViewChange (object active) => ViewChange (active.GetType ().Name);
		/// <summary>
		/// Both ViewChange overloads end here, so each view change fires the ViewChange signal
		/// exactly once.
		/// </summary>
		public void ViewChange (string trackName) => Signals.ViewChange.Dispatch (trackName);
		public void GlueSticker (long id) => Signals.GlueSticker.Dispatch (id);
		public void AlbumPage (int pageIndex, string groupUid) => Signals.AlbumPage.Dispatch (pageIndex, groupUid);
		public void SingleSticker (string groupUid, string partial) => Signals.SingleSticker.Dispatch (groupUid, partial);
		public void RegistrationStart () => Signals.RegistrationStart.Dispatch ();
		public void RegistrationComplete () => Signals.RegistrationComplete.Dispatch ();
		public void CodeActivate (string code) => Signals.CodeActivate.Dispatch (code);
		public void MagicCube (string face) => Signals.MagicCube.Dispatch (face);
		public void Stack (string stack) => Signals.Stack.Dispatch (stack);
		public void StacksDrag (string stack) => Signals.StacksDrag.Dispatch (stack);
		public void Share (string channel, string content) => Signals.Share.Dispatch (channel, content);
		public void Login (string uid) => Signals.Login.Dispatch (uid);
		public void Achievement (string uid, string type) => Signals.Achievement.Dispatch (uid, type);
		public void Scan (string context, string uid) => Signals.Scan.Dispatch (context, uid);
		public void OpenPack () => Signals.OpenPack.Dispatch ();
		public void ExecuteSwap () => Signals.ExecuteSwap.Dispatch ();
		public void CollectorsGroup_Create () => Signals.CollectorsGroup_Create.Dispatch ();
		public void CollectorsGroup_Join () => Signals.CollectorsGroup_Join.Dispatch ();
		public void CollectorsGroup_Leave () => Signals.CollectorsGroup_Leave.Dispatch ();
		public void CollectorsGroup_SendMessage () => Signals.CollectorsGroup_SendMessage.Dispatch ();
		public void FIFAB2C_Started () => Signals.FIFAB2C_Started.Dispatch ();
		public void FIFAB2C_Success () => Signals.FIFAB2C_Success.Dispatch ();
		public void FIFAB2C_Canceled () => Signals.FIFAB2C_Canceled.Dispatch ();
		public void FIFAB2C_Error () => Signals.FIFAB2C_Error.Dispatch ();
		public void DownloadPDF () => Signals.DownloadPDF.Dispatch ();
	}
}
