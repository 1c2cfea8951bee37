/*
 * Converts slots to and from a long encoding, and finds a slot's matching sticker in a collection
 * or its glued sticker in an album.
 */
using Models;
using VirtualAlbum = Models.VirtualAlbum;

namespace Services
{
	public interface ISlotInAlbumResolver
	{
		VirtualAlbum.Slot ResolveSlot(long slotInAlbum);
		long BuildSlotInAlbum(VirtualAlbum.Slot slot);
		Sticker FindMatchingSticker(VirtualAlbum.Slot slot, IStickerCollection collection);
		Sticker FindGluedSticker(VirtualAlbum.Slot slot, Album album);
	}
}
