/*
 * Converts stickers between raw dictionaries and Sticker objects, including the nested info block,
 * which the private StickerInfoMapper handles in both directions. Write emits the same keys that
 * Read takes, with info as a nested dictionary.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class StickerMapper : IDataMapper<Sticker>
{
public StickerMapper()
{
}

public Sticker Read(Dictionary<string, object> data)
{
    // Missing numbers default to -1 and missing strings to empty, but pos_slot uses LongNullable
    // with a null default so an absent slot stays null, and a missing info block becomes a new
    // StickerInfo.
    return new Sticker
    {
        id = Reader.Long(data, "id", -1L),
        label = Reader.String(data, "label", string.Empty),
        group_uid = Reader.String(data, "group_uid", string.Empty),
        index_in_group = Reader.Long(data, "index_in_group", -1L),
        pos = Reader.String(data, "pos", string.Empty),
        pos_slot = Reader.LongNullable(data, "pos_slot", null),
        order_index = Reader.Long(data, "order_index", -1L),
        info = Reader.Nested<Sticker.StickerInfo>(data, "info", new StickerInfoMapper(), new Sticker.StickerInfo())
    };
}

public Dictionary<string, object> Write(Sticker sticker)
{
    // Expects sticker.info to be set, since it is written through StickerInfoMapper.Write, which
    // reads its fields.
    return new Dictionary<string, object>
    {
        {
            "id",
            sticker.id
        },
        {
            "label",
            sticker.label
        },
        {
            "group_uid",
            sticker.group_uid
        },
        {
            "index_in_group",
            sticker.index_in_group
        },
        {
            "pos",
            sticker.pos
        },
        {
            "pos_slot",
            sticker.pos_slot
        },
        {
            "order_index",
            sticker.order_index
        },
        {
            "info",
            new StickerInfoMapper().Write(sticker.info)
        }
    };
}

/// <summary>
/// Private to StickerMapper and maps only the info block.
/// </summary>
private sealed class StickerInfoMapper : IDataMapper<Sticker.StickerInfo>
{
    public StickerInfoMapper()
    {
    }

    public Sticker.StickerInfo Read(Dictionary<string, object> data)
    {
        // Flags default to false, counts to 0 and number_in_album to null, unlike the -1 defaults
        // of the sticker's own numbers.
        return new Sticker.StickerInfo
        {
            rotated = Reader.Bool(data, "rotated", false),
            own_lineup = Reader.Bool(data, "own_lineup", false),
            number_in_album = Reader.String(data, "number_in_album", null),
            num_matches = Reader.Long(data, "num_matches", 0L),
            num_goals = Reader.Long(data, "num_goals", 0L)
        };
    }

    public Dictionary<string, object> Write(Sticker.StickerInfo info)
    {
        return new Dictionary<string, object>
        {
            {
                "rotated",
                info.rotated
            },
            {
                "own_lineup",
                info.own_lineup
            },
            {
                "number_in_album",
                info.number_in_album
            },
            {
                "num_matches",
                info.num_matches
            },
            {
                "num_goals",
                info.num_goals
            }
        };
    }
}
}
}
