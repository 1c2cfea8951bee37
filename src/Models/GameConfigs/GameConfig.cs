/*
 * Plain game settings that GameConfigMapper fills: fan sticker rules, a prize link payload, album
 * chapters and scan contexts. Each field starts as an empty object or list, with after_num_swaps
 * at -1 and payload null.
 */
namespace Models.GameConfigs
{
using Peldevio.Collections;
using Utils.Remote.Mapping;

public class GameConfig
{
    public GameConfig()
    {
    }

    public bool HasPrizes
    {
        get
        {
            // Prizes count only when link_prizes is set and its payload is non-empty, so the null
            // payload LinkPrizesMapper reads by default counts as none.
            return this.link_prizes != null && !string.IsNullOrEmpty(this.link_prizes.payload);
        }
    }

    public GameConfig.FanSticker fansticker = new GameConfig.FanSticker();

    public GameConfig.LinkPrizes link_prizes = new GameConfig.LinkPrizes();

    public List<string> album_chapters = new List<string>(0);

    public List<string> scan_contexts = new List<string>(0);

    public class FanSticker
    {
        public FanSticker()
        {
        }

        public long after_num_swaps = -1L;
    }

    public class LinkPrizes
    {
        public LinkPrizes()
        {
        }

        public string payload;
    }
}
}
