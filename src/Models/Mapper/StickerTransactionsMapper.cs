/*
 * Reads the sticker_transactions list into a StickerTransactions collection, mapping each item
 * with StickerTransactionMapper in list order. A missing or null key gives an empty collection
 * rather than null. Write throws NotImplementedException.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;

#endregion

public sealed class StickerTransactionsMapper : Utils.Remote.Mapping.IDataMapper<StickerTransactions>
{
    public StickerTransactionsMapper()
    {
    }

    public StickerTransactions Read(Dictionary<string, object> data)
    {
        // Presence and null are both checked, so a key sent as null takes the empty path.
        bool isData = data.ContainsKey("sticker_transactions") && data["sticker_transactions"] != null;
        if (isData)
        {
            List<object> apiItems = data["sticker_transactions"] as List<object>;
            StickerTransactions result = new StickerTransactions();
            StickerTransactionMapper transactionMapper = new StickerTransactionMapper();
            apiItems.ForEach((item) => {
                // An item that is not a dictionary is passed to the item mapper as null.
                Dictionary<string, object> apiItem = item as Dictionary<string, object>;
                result.Add(transactionMapper.Read(apiItem));
            });
            return result;
        }
        return new StickerTransactions();
    }

    public Dictionary<string, object> Write(StickerTransactions t)
    {
        throw new NotImplementedException();
    }
}
}
