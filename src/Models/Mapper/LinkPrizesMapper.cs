/*
 * Reads and writes the prize link payload; the read default is null, which GameConfig.HasPrizes
 * treats like an empty payload.
 */
namespace Models.Mapper
{
#region Using Directives

using Models.GameConfigs;
using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class LinkPrizesMapper : IDataMapper<GameConfig.LinkPrizes>
{
public LinkPrizesMapper()
{
}

public GameConfig.LinkPrizes Read(Dictionary<string, object> data)
{
return new GameConfig.LinkPrizes
{
payload = Reader.String(data, "payload", null)
};
}

public Dictionary<string, object> Write(GameConfig.LinkPrizes prizes)
{
return new Dictionary<string, object>
{
{
"payload",
prizes.payload
}
};
}
}
}
