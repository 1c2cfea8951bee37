/*
 * Data record for one sticker: id, label, group, position information, ordering and nested display
 * details in StickerInfo.
 */
namespace Models
{
	/** @model */
	public class Sticker {
		public Sticker () {
		}

		public long id { get ; set; }
		public string label { get ; set; }
		public string group_uid { get ; set; }
		public long index_in_group { get ; set; }
		public string pos { get ; set; }
		public long? pos_slot { get ; set; }
		public long order_index { get ; set; }
		public StickerInfo info { get ; set;	}
		public bool has_slot_in_pos_restriction {
			// True only when pos_slot is set and not negative. For example, null or -1 give false,
			// and 0 gives true.
			get { return pos_slot.HasValue && pos_slot.Value > -1; }
		}

		public class StickerInfo {
			public bool rotated { get; set; }
			public bool own_lineup { get; set; }
			public string number_in_album { get; set; }
			public long num_matches { get; set; }
			public long num_goals { get; set; }
		}
	}
}
