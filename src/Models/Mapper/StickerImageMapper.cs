/*
 * Maps a StickerImage to and from a dictionary with label and url, using empty strings as the read
 * defaults. category is left out both ways; StickerStatsMapper sets it when building images from
 * stats.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class StickerImageMapper : IDataMapper<StickerImage>
{
    public StickerImageMapper()
    {
    }

    public StickerImage Read(Dictionary<string, object> data)
    {
        return new StickerImage
        {
            label = Reader.String(data, "label", string.Empty),
            url = Reader.String(data, "url", string.Empty)
        };
    }

    public Dictionary<string, object> Write(StickerImage stickerImage)
    {
        return new Dictionary<string, object>
        {
            {
                "label",
                stickerImage.label
            },
            {
                "url",
                stickerImage.url
            }
        };
    }
}
}
