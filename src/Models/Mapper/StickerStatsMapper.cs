/*
 * Reads sticker stats from raw data: unlock state and prize, a large image url, an external stats
 * url, and a stats list. Each stats entry may carry images, pairs or both, and everything it
 * yields is tagged with that entry's category. Images go to images and two-item pairs become
 * key/value statistics, both in list order. Write throws NotImplementedException.
 */
namespace Models.Mapper
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils.Remote.Mapping;

#endregion

public sealed class StickerStatsMapper : IDataMapper<StickerStats>
{
    public StickerStatsMapper()
    {
    }

    public StickerStats Read(Dictionary<string, object> data)
    {
        var result = new StickerStats();
        result.unlocked = Reader.Bool(data, "unlocked", false);
        result.unlock_prize = Reader.Long(data, "unlock_prize", -1L);
        result.large_image_url = Reader.String(data, "large_image_url", null);
        result.external_stats_url = Reader.String(data, "external_stats_url", null);
        // Both lists are created before parsing, so the result has lists even when stats is
        // absent.
        result.images = new List<StickerImage>();
        result.statistics = new List<StickerStatistic>();
        if (data.Has("stats"))
        {
            var stats = data["stats"] as List<object>;
            parseStatsAndAdd(result, stats);
        }
        return result;
    }

    public Dictionary<string, object> Write(StickerStats stickerStats)
    {
        throw new NotImplementedException();
    }

    private void parseStatsAndAdd(StickerStats target, List<object> stats)
    {
        stats.ForEach(delegate(object obj)
        {
            var stat = obj as Dictionary<string, object>;
            // Entries that are not dictionaries are skipped.
            if (stat == null) { return; }

            if (stat.Has("images"))
            {
                var images = stat["images"] as List<object>;
                images.ForEach(delegate(object apiImg)
                {
                    var img = apiImg as Dictionary<string, object>;
                    // url and label come straight from the image dictionary, while category comes
                    // from the enclosing stat, so images from one entry share a category.
                    var image = new StickerImage()
                    {
                        category = Reader.String(stat, "category", string.Empty),
                        url = img["url"] as string,
                        label = img["label"] as string
                    };
                    target.images.Add(image);
                }
                );
            }

            if (stat.Has("pairs"))
            {
                var pairs = stat["pairs"] as List<object>;
                pairs.ForEach(delegate(object apiPair)
                {
                    var pair = apiPair as List<object>;
                    // Only two-item pairs are kept; a three-item list adds nothing. First and Last
                    // become the key and value text, and a null item gives a null string through
                    // the ?. operator.
                    if (pair.Count == 2)
                    {
                        var statis = new StickerStatistic()
                        {
                            category = Reader.String(stat, "category", string.Empty),
                            key = pair.First?.ToString(),
                            value = pair.Last?.ToString()
                        };
                        target.statistics.Add(statis);
                    }
                }
                );
            }
        }
        );
    }
}
}
