/*
 * Keeps a multiset of sticker ids in two parallel structures. _Amounts counts the copies of each
 * id, and lastAddedIds records every added id in order, duplicates included. AddSticker and
 * RemoveSticker update both together, so Size equals the length of AllStickerIds. The public
 * getters return new copies, so callers can't change the stack through them.
 */
using Peldevio.Collections;

namespace Models {

	/** @model */
	public class Stack : IStickerCollection {

		public Stack(List<long> StickerIds) : this() {
			initStackItems(StickerIds);
		}

		public Stack() {}

		/** Shows a mapping of (StickerId: Amount)
		 * E.g., if there are 3 stickers of id 12, then
		 * Amounts.Add(12, 3) ; Amounts.Get(12) -> 3
		 */
		protected Dictionary<long, int> _Amounts = new Dictionary<long, int>();

		/** WARNING : This list maintains multiple entries for same sticker id */
		protected List<long> lastAddedIds = new List<long>();

		public Dictionary<long, int> Amounts { 
			get { return new Dictionary<long, int>( _Amounts ) ; } 
		}
		public int Size {
			get { 
				int sum = 0;
				// Sums the per-id counts. For example, three of id 12 and one of id 7 give 4.
				_Amounts.ForEach((long key, int val) => sum += val);
				return sum;
			}
		}
		public List<long> StickerIds { get { return new List<long>(_Amounts.Keys); } }
		public List<long> AllStickerIds {
			get { return new List<long>(lastAddedIds); }
		}

		public void AddStickers(List<long> toAdd) {
			toAdd.ForEach (AddSticker);
		}

		public void AddSticker(long id) {
			// A first copy of an id starts its count at 1, and each later copy increments it.
			if (_Amounts.ContainsKey(id)) {
				_Amounts[id] ++;
			} else {
				_Amounts.Add (id, 1);
			}
			lastAddedIds.Add(id);
		}

		public void RemoveStickers(List<long> toRemove) {
			toRemove.ForEach (RemoveSticker);
		}

		public void RemoveSticker(long id) {
			// Removing an id that is not present does nothing. When its count reaches zero the key
			// is dropped, so StickerIds lists only ids still held.
			if (_Amounts.ContainsKey (id)) {
				if (_Amounts [id] > 1) {
					_Amounts [id] --;
				} else {
					_Amounts.Remove (id);
				}
				lastAddedIds.Remove (id);
			}
		}

		public List<long> TopMostFromSorted(int n) {
			var allStickerIds = AllStickerIds;
			allStickerIds.Sort ((long x, long y) => y.CompareTo (x)); // Descending order
			if (n < allStickerIds.Count) { 
				allStickerIds.RemoveRange (0, allStickerIds.Count - n);
			}
			return allStickerIds;
		}

		public long Amount(long StickerId) {
			// Unknown ids report 0 rather than throwing, which is what HasSticker relies on.
			return _Amounts.ContainsKey (StickerId) ? _Amounts [StickerId] : 0;
		}

		public bool HasSticker(long stickerId) {
			return Amount (stickerId) > 0;
		}

		/// <summary>
		/// Clears both structures before re-adding, so the stack ends up holding exactly the given
		/// ids with no leftovers.
		/// </summary>
		protected void initStackItems(List<long> stickerIds) {
			_Amounts.Clear();
			lastAddedIds.Clear();
			AddStickers (stickerIds);
		}
	}
}
