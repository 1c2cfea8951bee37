/*
 * Reads one sticker transaction: a stack string defaulting to null, and the lists of sticker ids
 * to remove and add, each defaulting to an empty list. Write throws NotImplementedException.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class StickerTransactionMapper : IDataMapper<StickerTransaction>
{
    public StickerTransactionMapper()
    {
    }

    public StickerTransaction Read(Dictionary<string, object> data)
    {
        return new StickerTransaction
        {
            stack = Reader.String(data, "stack", null),
            remove = Reader.Lists.Long(data, "remove", new List<long>(0)),
            add = Reader.Lists.Long(data, "add", new List<long>(0))
        };
    }

    public Dictionary<string, object> Write(StickerTransaction transaction)
    {
        throw new NotImplementedException();
    }
}
}
