/*
 * An Album copy that mirrors a real album's stickers and positions, so it can be changed without
 * touching the source.
 */
namespace Models.VirtualAlbum {
	public sealed class TransientAlbum : Album {
		public TransientAlbum () : base()
		{
		
		}

		public void Sync(Album realAlbum) {
			// Both inherited collections are cleared first, so the copy holds exactly the real
			// album's stickers, in the order of its StickerIds.
			this.positions.Clear ();
			this.sortedStickerIds.Clear ();
			realAlbum.StickerIds.ForEach (stickerId => {
				var position = realAlbum.Position (stickerId);
				this.positions.Add (stickerId, position);
				this.sortedStickerIds.Add (stickerId);
			});
		}
	}
}
