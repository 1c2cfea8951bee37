using System.Linq;
using Models;
using VirtualAlbum = Models.VirtualAlbum;

namespace Services
{
	/// <summary>
	/// Album slot numbers from a SlotCalculator over the sticker groups in config order and the
	/// album's positions and offsets from AppConfig.
	/// </summary>
	public class SlotInAlbumResolver : ISlotInAlbumResolver
	{
		[Inject] public IStickerRepository StickerRepository { get; set; }

		private VirtualAlbum.SlotCalculator calculator;

		public VirtualAlbum.Slot ResolveSlot(long slotInAlbum)
		{
			return Calculator.BuildSlot(slotInAlbum);
		}

		public long BuildSlotInAlbum(VirtualAlbum.Slot slot)
		{
			return Calculator.AlbumSlot(slot);
		}

		public Sticker FindMatchingSticker(VirtualAlbum.Slot slot, IStickerCollection collection)
		{
			return collection.StickerIds.ConvertAll(StickerRepository.Get).Find(slot.ForSticker);
		}

		/// <summary>
		/// Null when no sticker sits at the slot's number.
		/// </summary>
		public Sticker FindGluedSticker(VirtualAlbum.Slot slot, Album album)
		{
			var slotInAlbum = BuildSlotInAlbum(slot);
			var glued = album.StickerIds.FindAll(id => album.Position(id) == slotInAlbum);
			return glued.IsEmpty ? null : StickerRepository.Get(glued.First);
		}

		/// <summary>
		/// Built on first use, when the sticker config is there.
		/// </summary>
		private VirtualAlbum.SlotCalculator Calculator
		{
			get
			{
				return calculator ?? (calculator = new VirtualAlbum.SlotCalculator(
					StickerRepository.Groups().Select(group => group.uid).ToArray(),
					AppConfig.VirtualAlbum.Album.Positions,
					AppConfig.VirtualAlbum.Album.GroupOffset,
					AppConfig.VirtualAlbum.Album.PositionOffset));
			}
		}
	}
}
