/*
 * Holds the signal that sticker views dispatch to request sharing a sticker.
 */
using Peldevio.Signals;
using Models;
using Services;

namespace Swap.Views.ExecuteSwap
{
	public sealed class ExecuteSwapSignals
	{
		public readonly Signal<Sticker> ShareSticker = new Signal<Sticker>();
	}
}
