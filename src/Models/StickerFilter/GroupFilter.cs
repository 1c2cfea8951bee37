/*
 * Picks stickers by group into a new list, keeping their input order.
 */
using Peldevio.Collections;

namespace Models.StickerFilter {
	public class GroupFilter
	{
		public GroupFilter ()
		{}

		public List<Sticker> Filter(ICollection<Sticker> Stickers, string GroupUid) {
			var groupSticker = new List<Sticker> ();
			Stickers.ForEach ((Sticker s) => {
				// A null GroupUid matches every sticker, so the result is a copy of the whole
				// input. Otherwise group_uid must be exactly equal.
				if (GroupUid == null || s.group_uid == GroupUid) {
					groupSticker.Add (s);
				}
			});
			return groupSticker;
		}
	}
}
