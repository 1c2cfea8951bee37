using System.Collections.Generic;
using Peldevio.Collections;

namespace Models.VirtualAlbum {
	/// <summary>
	/// A stack copy that can be changed without touching the real one.
	/// </summary>
	public sealed class TransientStack : Stack
	{
		public TransientStack() : base()
		{
		}

		/** Copies the domain stickers, but can be modified without side-effects */
		public void Sync(Stack realStack)
		{
			// Copies every sticker copy, so the counts match the real stack.
			initStackItems (realStack.AllStickerIds);
		}
	}
}
