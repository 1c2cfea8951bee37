/*
 * Reads DailyPacksInfo from raw data, with -1 and false as the defaults, matching the class's own
 * field values. Write throws NotImplementedException, so this mapper only reads.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public class DailyPacksInfoMapper : IDataMapper<DailyPacksInfo>
{
    public DailyPacksInfoMapper()
    {
    }

    public DailyPacksInfo Read(Dictionary<string, object> data)
    {
        return new DailyPacksInfo
        {
            new_packs_in_sec = Reader.Int(data, "new_packs_in_sec", -1),
            has_new_packs_waiting = Reader.Bool(data, "has_new_packs_waiting", false)
        };
    }

    public Dictionary<string, object> Write(DailyPacksInfo obj)
    {
        throw new NotImplementedException();
    }
}
}
