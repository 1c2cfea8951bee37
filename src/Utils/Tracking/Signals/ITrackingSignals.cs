/*
 * Holds one signal per tracking event, each named and typed like the matching ITracker method, so
 * an event can be raised as a signal carrying the same arguments.
 */
using Peldevio.Signals;

namespace Utils.Tracking.Signals
{
	public interface ITrackingSignals
	{
		Signal Launch { get; }

		/// <summary>
		/// Only the string form exists here; ITracker's object overload has no signal counterpart.
		/// </summary>
		Signal<string> ViewChange { get; }

		Signal RegistrationStart { get; }

		Signal RegistrationComplete { get; }

		Signal<string> CodeActivate { get; }

		/// <summary>
		/// Two strings, group uid then partial, in the same order as ITracker.SingleSticker.
		/// </summary>
		Signal<string, string> SingleSticker { get; }

		Signal<long> GlueSticker { get; }

		/// <summary>
		/// Page index first, then group uid, matching ITracker.AlbumPage.
		/// </summary>
		Signal<int, string> AlbumPage { get; }

		Signal<string> MagicCube { get; }

		Signal<string> Stack { get; }

		Signal<string> StacksDrag { get; }

		Signal<string, string> Share { get; }

		Signal<string> Login { get; }

		Signal<string, string> Achievement { get; }

		Signal<string, string> Scan { get; }

		Signal OpenPack { get; }

		Signal ExecuteSwap { get; }

		Signal CollectorsGroup_Create { get; }

		Signal CollectorsGroup_Join { get; }

		Signal CollectorsGroup_Leave { get; }

		Signal CollectorsGroup_SendMessage { get; }

		Signal FIFAB2C_Started { get; }

		Signal FIFAB2C_Success { get; }

		Signal FIFAB2C_Canceled { get; }

		Signal FIFAB2C_Error { get; }

		Signal DownloadPDF { get; }
	}
}
