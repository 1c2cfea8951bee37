/*
 * Builds a GameConfig from raw data, handing the fansticker and link_prizes sections to their own
 * mappers and reading album_chapters and scan_contexts as string lists. Each read gets a fresh
 * default object or empty list, the same as GameConfig's field initial values. Write throws
 * NotImplementedException.
 */
namespace Models.Mapper
{
#region Using Directives

using Models.GameConfigs;
using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class GameConfigMapper : IDataMapper<GameConfig>
{
    public GameConfigMapper()
    {
    }

    public GameConfig Read(Dictionary<string, object> data)
    {
        return new GameConfig
        {
            fansticker = Reader.Nested<GameConfig.FanSticker>(data, "fansticker", new FanStickerMapper(), new GameConfig.FanSticker()),
            link_prizes = Reader.Nested<GameConfig.LinkPrizes>(data, "link_prizes", new LinkPrizesMapper(), new GameConfig.LinkPrizes()),
            album_chapters = Reader.Lists.String(data, "album_chapters", new List<string>(0)),
            scan_contexts = Reader.Lists.String(data, "scan_contexts", new List<string>(0))
        };
    }

    public Dictionary<string, object> Write(GameConfig gameConfig)
    {
        throw new NotImplementedException();
    }
}
}
