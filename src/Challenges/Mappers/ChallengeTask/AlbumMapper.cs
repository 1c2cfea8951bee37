/*
 * Reads an album task's target: a sticker id, a group for a sticker-of-group or entire-group task,
 * or the entire-album flag.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeTask {

    public class AlbumMapper : IDataMapper<Challenges.Models.ChallengeTask.Album> { 

        public AlbumMapper() {}

        public Challenges.Models.ChallengeTask.Album Read(Dictionary<string, object> data) {
            // Absent fields read as -1 for the sticker, null for the groups and false for
            // entire_album.
            return new Challenges.Models.ChallengeTask.Album {
                sticker = Reader.Long(data, "sticker", -1),
                sticker_of_group = Reader.String(data, "sticker_of_group", null),
                entire_group = Reader.String(data, "entire_group", null),
                entire_album = Reader.Bool(data, "entire_album", false)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeTask.Album obj) {
            throw new NotSupportedException();
        }
    }
}
