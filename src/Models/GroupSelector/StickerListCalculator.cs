/*
 * Counts stickers per group uid: Update rebuilds the counts from a sticker list and GetAmount
 * reads them, returning 0 for groups not counted. A subclass can change the grouping key by
 * overriding groupUidFromSticker.
 */
namespace Models.GroupSelector
{
using Peldevio.Collections;

public class StickerListCalculator : IAmountCalculator
{
    public StickerListCalculator()
    {
    }

    public void Update(List<Sticker> stickers)
    {
        // Cleared first, so counts come only from the latest list.
        this.amounts.Clear();
        stickers.ForEach(delegate(Sticker sticker)
        {
            // Null entries are skipped. Example: stickers in groups A, A, B give A=2 and B=1.
            if (sticker != null)
            {
                string key = this.groupUidFromSticker(sticker);
                if (this.amounts.ContainsKey(key))
                {
                    this.amounts[key]++;
                }
                else
                {
                    this.amounts[key] = 1;
                }
            }
        });
    }

    public int GetAmount(string groupUid)
    {
        int result;
        if (this.amounts.ContainsKey(groupUid))
        {
            result = this.amounts[groupUid];
        }
        else
        {
            result = 0;
        }
        return result;
    }

    protected virtual string groupUidFromSticker(Sticker sticker)
    {
        return sticker.group_uid;
    }

    private readonly Dictionary<string, int> amounts = new Dictionary<string, int>();
}
}
