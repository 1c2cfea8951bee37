/*
 * Encodes a (group, position, index) triple as one number and decodes it back, using the
 * registered group and position arrays for indices and two fixed offsets as place values. Encoding
 * is groupIndex*groupOffset + positionIndex*positionOffset + indexInPosition. Decoding reverses it
 * with division and remainder. A round trip returns the same triple only when indexInPosition is
 * below positionOffset and positions.Length*positionOffset does not exceed groupOffset.
 */
using System;

namespace Models.VirtualAlbum {
	public sealed class SlotCalculator {
		private string[] groupUids;
		private string[] positions;
		private int groupOffset;
		private int positionOffset;

		public SlotCalculator(string[] groupUids, string[] positions, int groupOffset, int positionOffset) {
			this.groupUids = groupUids;
			this.positions = positions;
			this.groupOffset = groupOffset;
			this.positionOffset = positionOffset;
		}

		public long AlbumSlot(Slot slot) {
			return AlbumSlot (slot.GroupUid, slot.Position, slot.IndexInPosition);
		}

		/// <summary>
		/// Unknown group or position throws. indexInPosition is not range-checked. For example,
		/// with offsets 100 and 10, group index 2, position index 3 and index 4 give 234.
		/// </summary>
		public long AlbumSlot(string groupUid, string position, long indexInPosition) {
			validateGroupAndPositionAvailability (groupUid, position);

			return (groupIndex(groupUid) * groupOffset)
				+ (positionIndex(position) * positionOffset)
				+ indexInPosition;
		}

		public Slot BuildSlot(long albumSlot)
		{
			// Values beyond int range are narrowed by this cast before decoding.
			int albumSlotInt = (int)albumSlot;
			// Decoding 234 with offsets 100 and 10: 234/100 is 2, 34/10 is 3 and 34%10 is 4.
			// Either offset being zero throws DivideByZeroException.
			int groupIndex = albumSlotInt / groupOffset;
			int positionIndex = (albumSlotInt % groupOffset) / positionOffset;
			int indexInPosition = (albumSlotInt % groupOffset) % positionOffset;
			validateGroupAndPositionIndices (albumSlot, groupIndex, positionIndex, indexInPosition);
			return new Slot (groupUids [groupIndex], positions [positionIndex], indexInPosition);
		}

		private void validateGroupAndPositionAvailability(string groupUid, string position) {
			if (groupIndex (groupUid) < 0) {
				throw new ArgumentException ("Group not registered, so can't calculate slot mapping! - " + groupUid);
			}
			if (positionIndex (position) < 0) {
				throw new ArgumentException ("Position not registered, so can't calculate slot mapping! - " + position);
			}
		}

		/// <summary>
		/// Catches decoded indices outside the registered arrays, and negative results, which come
		/// from a negative albumSlot.
		/// </summary>
		private void validateGroupAndPositionIndices(long albumSlot, int groupIndex, int positionIndex, int indexInPosition) {
			if (groupIndex < 0 || groupIndex > groupUids.Length - 1) {
				throw new ArgumentException ("GroupIndex invalid - " + groupIndex + " -> " + albumSlot);
			}

			if (positionIndex < 0 || positionIndex > positions.Length - 1) {
				throw new ArgumentException ("PositionIndex invalid - " + positionIndex + " -> " + albumSlot);
			}

			if (indexInPosition < 0) {
				throw new ArgumentException ("IndexInPosition invalid - " + indexInPosition + " -> " + albumSlot);
			}
		}

		/// <summary>
		/// Array.IndexOf returns -1 for an unregistered uid, which the validation above relies on.
		/// </summary>
		private int groupIndex(string groupUid) {
			return Array.IndexOf (groupUids, groupUid);
		}

		private int positionIndex(string position) {
			return Array.IndexOf (positions, position);
		}
	}
}
