using Models;
using Peldevio.Signals;
using UnityEngine;

namespace Scenes.Dashboard.Views.Base
{
	/// <summary>
	/// Sticker info given as is: where the sticker view appears, whether the sticker is new to the
	/// user and, when it may be shared, the signal that shares it.
	/// </summary>
	public sealed class DirectStickerInfo : IStickerInfo
	{
		public DirectStickerInfo(Sticker sticker, Vector3 position, bool isNew, Signal<Sticker> shareSignal = null)
		{
			Sticker = sticker;
			Position = position;
			IsNew = isNew;
			ShareSignal = shareSignal;
		}

		public Sticker Sticker { get; private set; }
		public bool IsNew { get; private set; }
		public Signal<Sticker> ShareSignal { get; private set; }
		public Vector3 Position { get; private set; }
	}
}
