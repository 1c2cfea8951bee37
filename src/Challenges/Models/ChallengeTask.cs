/*
 * Describes what a challenge task requires and works out its kind from which nested part is filled
 * in. The translator switches on that kind to put the task into words.
 */
namespace Challenges.Models
{
    /// <summary>
    /// What a challenge item asks for: exactly one of album, code and custom is set, and within
    /// it one kind of task.
    /// </summary>
    public class ChallengeTask
    {
        public class Album
        {
            public long sticker { get; set; }
            public string sticker_of_group { get; set; }
            public string entire_group { get; set; }
            public bool entire_album { get; set; }
        }

        public class Code
        {
            public class HiddenOnWebsite
            {
                public string url { get; set; }
                public string label { get; set; }
            }

            public class SingleCodes
            {
                public long amount { get; set; }
            }

            public class MultiCodes
            {
                public long amount { get; set; }
            }

            public HiddenOnWebsite hidden_on_website { get; set; }
            public SingleCodes single_codes { get; set; }
            public MultiCodes multi_codes { get; set; }
        }

        public class Custom
        {
            public string label { get; set; }
            public bool requires_sticker_checkin { get; set; }
            public bool requires_achievement_checkin { get; set; }
        }

        public Album album { get; set; }
        public Code code { get; set; }
        public Custom custom { get; set; }

        /// <summary>
        /// The checks run in order: album, then code, then custom. If more than one part were set,
        /// the earlier one decides. Within album, sticker wins over the group fields, and those win
        /// over entire_album.
        /// </summary>
        public ChallengeTaskType TaskType
        {
            get
            {
                if (album != null)
                {
                    // A sticker of -1 means no single sticker is asked for. Any other value, 0
                    // included, gives AlbumSticker, even when entire_album is also true.
                    if (album.sticker != -1) return ChallengeTaskType.AlbumSticker;
                    if (album.sticker_of_group != null) return ChallengeTaskType.AlbumStickerOfGroup;
                    if (album.entire_group != null) return ChallengeTaskType.AlbumEntireGroup;
                    if (album.entire_album) return ChallengeTaskType.AlbumEntireAlbum;
                }
                if (code != null)
                {
                    if (code.hidden_on_website != null) return ChallengeTaskType.CodeHiddenOnWebsite;
                    if (code.single_codes != null) return ChallengeTaskType.CodeSingleCodes;
                    if (code.multi_codes != null) return ChallengeTaskType.CodeMultiCodes;
                }
                // Also reached when album or code is set but none of its fields match. Custom then
                // decides, and otherwise the kind is Unknown.
                return custom != null ? ChallengeTaskType.Custom : ChallengeTaskType.Unknown;
            }
        }
    }
}
