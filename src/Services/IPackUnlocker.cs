/*
 * Contract that takes a code to redeem and exposes an unlock signal with no payload.
 */
using Peldevio.Signals;

namespace Services
{
	public interface IPackUnlocker
	{
		Signal UnlockSignal { get; }

		void RedeemCode(string code);
	}
}
