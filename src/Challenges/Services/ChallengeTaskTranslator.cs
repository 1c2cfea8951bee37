/*
 * Turns a challenge task into display text. It switches on the derived kind and fills a localised
 * template with the one value that kind needs.
 */
using Challenges.Models;
using Peldevio.I18n;

namespace Challenges.Services
{
    /// <summary>
    /// Tells in words what a challenge task asks for; a custom task brings its own label.
    /// </summary>
    public class ChallengeTaskTranslator
    {
        [Inject]
        public IBabel Babel { get; set; }

        /// <summary>
        /// Each case reads only the nested part that TaskType found set, which keeps each key
        /// paired with its argument. For example, single_codes.amount 3 gives the code_single_codes
        /// template with amount 3. Unknown gives an empty string. A null task throws on the
        /// TaskType read.
        /// </summary>
        public string Translate(ChallengeTask task)
        {
            switch (task.TaskType)
            {
                case ChallengeTaskType.AlbumSticker:
                    return Babel.Get("challenge.task.album_sticker", "sticker", task.album.sticker);
                case ChallengeTaskType.AlbumStickerOfGroup:
                    return Babel.Get("challenge.task.album_sticker_of_group", "group", task.album.sticker_of_group);
                case ChallengeTaskType.AlbumEntireGroup:
                    return Babel.Get("challenge.task.album_entire_group", "group", task.album.entire_group);
                case ChallengeTaskType.AlbumEntireAlbum:
                    return Babel.Get("challenge.task.album_entire_album");
                case ChallengeTaskType.CodeHiddenOnWebsite:
                    return Babel.Get("challenge.task.code_hidden_on_website", "label", task.code.hidden_on_website.label);
                case ChallengeTaskType.CodeSingleCodes:
                    return Babel.Get("challenge.task.code_single_codes", "amount", task.code.single_codes.amount);
                case ChallengeTaskType.CodeMultiCodes:
                    return Babel.Get("challenge.task.code_multi_codes", "amount", task.code.multi_codes.amount);
                case ChallengeTaskType.Custom:
                    // The custom label is returned as is, with no lookup.
                    return task.custom.label;
            }
            return string.Empty;
        }
    }
}
