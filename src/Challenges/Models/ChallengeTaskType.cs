/*
 * Task kinds with explicit numeric values, with Unknown at 0, grouped as album, code and custom
 * tasks.
 */
namespace Challenges.Models
{
    public enum ChallengeTaskType
    {
        Unknown = 0,

        AlbumSticker = 1,
        AlbumStickerOfGroup = 2,
        AlbumEntireGroup = 3,
        AlbumEntireAlbum = 4,

        CodeHiddenOnWebsite = 5,
        CodeSingleCodes = 6,
        CodeMultiCodes = 7,

        Custom = 8,
    }
}
