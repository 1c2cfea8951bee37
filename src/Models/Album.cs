/*
 * Keeps an album as two views of the same stickers: a map from id to album position, and a list of
 * ids ordered by position. The constructors fill both from [id, position] pairs via
 * initAlbumItems, and GlueSticker adds one sticker to both.
 */
namespace Models
{
using Peldevio.Collections;
using System;

public class Album : IStickerCollection
{
    public Album(List<List<long>> StickerTuples)
    {
        this.initAlbumItems(StickerTuples);
    }

    public Album() : this(new List<List<long>>(0))
    {
    }

    public long Position(long stickerId)
    {
        return this.positions[stickerId];
    }

    public bool HasSticker(long stickerId)
    {
        return this.positions.ContainsKey(stickerId);
    }

    public bool HasStickers
    {
        get
        {
            return this.positions.Count > 0;
        }
    }

    public List<long> StickerIds
    {
        get
        {
            return new List<long>(this.sortedStickerIds);
        }
    }

    public void GlueSticker(long StickerId, long AlbumPosition)
    {
        this.positions.Add(StickerId, AlbumPosition);
        // Inserted before the first sticker at a higher position, so the ids stay in album order.
        var index = this.sortedStickerIds.FindIndex(id => this.positions[id] > AlbumPosition);
        // A negative index means no higher position exists, so the id goes last. Example:
        // positions 1, 3, 5 plus a new 4 gives index 2 and the order 1, 3, 4, 5.
        this.sortedStickerIds.Insert(index < 0 ? this.sortedStickerIds.Count : index, StickerId);
    }

    private void initAlbumItems(List<List<long>> stickerTuples)
    {
        // Sorting by element 1, the position, lets the loop append ids in order: [[7,3],[9,1]]
        // gives ids 9, 7.
        stickerTuples.Sort((List<long> a, List<long> b) => a[1].CompareTo(b[1]));
        this.positions.Clear();
        this.sortedStickerIds.Clear();
        stickerTuples.ForEach(delegate(List<long> tuple)
        {
            this.positions.Add(tuple[0], tuple[1]);
            this.sortedStickerIds.Add(tuple[0]);
        });
    }

    protected Dictionary<long, long> positions = new Dictionary<long, long>();

    protected List<long> sortedStickerIds = new List<long>();
}
}
