/*
 * Contract that shares one item and exposes a DoneSignal with no payload.
 */
using Peldevio;
using Peldevio.Signals;

namespace Social.Services.Share
{
	public interface INativeShare
	{
		Signal DoneSignal { get; }

		void Share (ShareItem item);
	}
}
