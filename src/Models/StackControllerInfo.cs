/*
 * Holds the swap stack, temp stack and album as keyed attributes of an EventModel. Update turns
 * the raw id lists in incoming data into Stack and Album objects before the base class stores
 * them. The mutating helpers change a stack or the album in place and then dispatch a ChangeSignal
 * naming the affected part, so listeners are notified.
 */
using Models.GameConfigs;
using Utils.Models;
using Utils.Remote.Mapping;
using Peldevio.Collections;

namespace Models
{
	/** @model */
	public class StackControllerInfo : EventModel {
		/// <summary>
		/// Setting defaults through the setters means the getters return an empty stack or album
		/// before any Update arrives.
		/// </summary>
		public StackControllerInfo() : base() {
			Swap = new Stack ();
			Temp = new Stack ();
			Album = new Album ();
		}

		public Stack Swap { 
			get { return (Stack)Val ("swap"); } 
			set { this ["swap"] = value; }
		}
		public Stack Temp { 
			get { return (Stack)Val ("temp"); } 
			set { this ["temp"] = value; }
		}
		public Album Album { 
			get { return (Album)Val ("album");  }
			set { this ["album"] = value; }
		}

		/// <summary>
		/// The caller's dictionary is modified in place: each present raw list is replaced by its
		/// typed object, and missing values default to empty lists. Absent keys are left untouched.
		/// </summary>
		public override void Update (Dictionary<string, object> initial)
		{
			if (initial.ContainsKey("swap")) {
				initial ["swap"] = new Stack (Reader.Lists.Long(initial, "swap", new List<long>(0)));
			}
			if (initial.ContainsKey ("temp")) {
				initial ["temp"] = new Stack (Reader.Lists.Long(initial, "temp", new List<long>(0)));
			}
			if (initial.ContainsKey ("album")) {
				initial ["album"] = new Album (Reader.Lists.ListOfLong(initial, "album", new List<List<long>>(0)));
			}
			base.Update (initial);
		}

		public Stack GetStack(StackType stackType) {
			// Only "temp" and "swap" map to stacks. Any other name, including the album's, throws
			// ArgumentException.
			switch (stackType.Name) {
			case "temp":
				return Temp;
			case "swap":
				return Swap;
			default:
				throw new System.ArgumentException("StackType is unknown:" + stackType);
			}
		}

		public void AddStickersToStack(StackType stackType, List<long> toAdd) {
			var stack = GetStack (stackType);
			stack.AddStickers (toAdd);
			// The stack was changed in place, not through a setter, so the change must be
			// announced here explicitly.
			ChangeSignal.Dispatch (new ChangedAttributes(stackType.Name));
		}

		public void RemoveStickersFromStack(StackType stackType, List<long> toRemove) {
			var stack = GetStack (stackType);
			stack.RemoveStickers (toRemove);
			ChangeSignal.Dispatch (new ChangedAttributes(stackType.Name));
		}

		/// <summary>
		/// Expects exactly [stickerId, position], the same pair shape that AlbumMovement records.
		/// Any other length throws before the album is touched.
		/// </summary>
		public void GlueStickerToAlbum(List<long> stickerPositionTuple) {
			if (stickerPositionTuple.Count != 2) {
				throw new System.ArgumentException("Must be a tuple to glue in a sticker");
			}
			Album.GlueSticker (stickerPositionTuple [0], stickerPositionTuple [1]);
			ChangeSignal.Dispatch (new ChangedAttributes(StackType.Album.Name));
		}
	}
}
