/*
 * Groups the app's tracking events as signals, one property each, all created in the constructor
 * so that none is null once an instance exists. Each Signal's generic arguments fix the payload
 * that dispatching that event carries, from none for launch or pack opening to two strings for
 * sharing or scanning.
 */
using Peldevio.Signals;

namespace Utils.Tracking.Signals
{
	public class TrackingSignals : ITrackingSignals
	{
		public TrackingSignals () 
		{
			// Every property below is assigned here; a property added later without an assignment
			// in this constructor would stay null and fail on first use.
			Launch                   = new Signal ();
			ViewChange               = new Signal <string>();
			RegistrationStart        = new Signal ();
			RegistrationComplete     = new Signal ();
			CodeActivate             = new Signal <string>();
			// GlueSticker is the only signal here with a long payload.
			GlueSticker              = new Signal <long>();
			// AlbumPage is the only signal that pairs an int with a string.
			AlbumPage                = new Signal<int, string> ();
			MagicCube                = new Signal <string>();
			Stack                    = new Signal <string>();
			StacksDrag               = new Signal <string>();
			SingleSticker            = new Signal <string, string>();
			Share                    = new Signal <string, string> (); 
            Login                    = new Signal <string>();
            Achievement              = new Signal <string, string>();
            Scan                     = new Signal <string, string> ();
			OpenPack                 = new Signal();
			ExecuteSwap              = new Signal();
			CollectorsGroup_Create	 = new Signal();
			CollectorsGroup_Join	 = new Signal();
			CollectorsGroup_Leave	 = new Signal();
			CollectorsGroup_SendMessage = new Signal();
			FIFAB2C_Started     	 = new Signal();
			FIFAB2C_Success 	     = new Signal();
			FIFAB2C_Canceled	     = new Signal();
			FIFAB2C_Error		     = new Signal();
			DownloadPDF			     = new Signal();
		}

		/// <summary>
		/// Private setters keep the instances created in the constructor as the ones that every
		/// subscriber and dispatcher shares for the object's lifetime.
		/// </summary>
		public Signal Launch { get; private set; }
		public Signal<string> ViewChange { get; private set;}
		public Signal RegistrationStart { get; private set; }
		public Signal RegistrationComplete { get; private set; }
		public Signal<string> CodeActivate { get; private set; }
		/// <summary>
		/// The declaration order differs from the constructor, which has no effect because each
		/// property is assigned by name.
		/// </summary>
		public Signal<string, string> SingleSticker { get; private set; }
		public Signal<long> GlueSticker { get; private set; }
		public Signal<int, string> AlbumPage { get; private set; }
		public Signal<string> MagicCube { get; private set; }
		public Signal<string> Stack { get; private set; }
		public Signal<string> StacksDrag { get; private set; }
		public Signal<string, string> Share { get; private set;}
        public Signal<string> Login { get; private set;}
        public Signal<string, string> Achievement { get; private set;}
        public Signal<string, string> Scan { get; private set;}
		public Signal OpenPack { get; private set;}
		public Signal ExecuteSwap { get; private set;}
		public Signal CollectorsGroup_Create { get; private set;}
		public Signal CollectorsGroup_Join { get; private set;}
		public Signal CollectorsGroup_Leave { get; private set;}
		public Signal CollectorsGroup_SendMessage { get; private set;}
		public Signal FIFAB2C_Started { get; private set; }
		public Signal FIFAB2C_Success { get; private set; }
		public Signal FIFAB2C_Canceled { get; private set; }
		public Signal FIFAB2C_Error { get; private set; }
		public Signal DownloadPDF { get; private set; }

	}
}
