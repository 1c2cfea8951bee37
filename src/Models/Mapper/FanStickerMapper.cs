/*
 * Reads and writes the fan sticker settings as a dictionary with the single key after_num_swaps,
 * with -1 as the read default, the same as the field's own initial value.
 */
namespace Models.Mapper
{
#region Using Directives

using Models.GameConfigs;
using Peldevio.Collections;
using Utils.Remote.Mapping;

#endregion

public sealed class FanStickerMapper : IDataMapper<GameConfig.FanSticker>
{
public FanStickerMapper()
{
}

public GameConfig.FanSticker Read(Dictionary<string, object> data)
{
return new GameConfig.FanSticker
{
after_num_swaps = Reader.Long(data, "after_num_swaps", -1L)
};
}

public Dictionary<string, object> Write(GameConfig.FanSticker fanSticker)
{
return new Dictionary<string, object>
{
{
"after_num_swaps",
fanSticker.after_num_swaps
}
};
}
}
}
