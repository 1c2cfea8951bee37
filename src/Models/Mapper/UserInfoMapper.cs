/*
 * Maps user info to and from a dictionary: ids, label, avatar and flag urls, album progress
 * counts, level and a guest flag. Reads default strings to empty, numbers to 0 and guest to false.
 */
namespace Models.Mapper
{
#region Using Directives

using System;
using Peldevio.Collections;
using Utils.Remote.Mapping;

#endregion

public sealed class UserInfoMapper : IDataMapper<UserInfo>
{
	public UserInfoMapper ()
	{
	}

	public UserInfo Read (Dictionary<string, object> data)
	{
		// album_completion_perc is taken as sent; nothing here derives it from the collected and
		// total counts.
		return new UserInfo {
			uid = Reader.String (data, "uid", string.Empty),
			profile_uid = Reader.String (data, "profile_uid", string.Empty),
			label = Reader.String (data, "label", string.Empty),
			avatar_url = Reader.String (data, "avatar_url", string.Empty),
			flag_url = Reader.String (data, "flag_url", string.Empty),
			album_completion_perc = Reader.Long (data, "album_completion_perc", 0L),
			album_collected_stickers = Reader.Long (data, "album_collected_stickers", 0L),
			album_total_stickers = Reader.Long (data, "album_total_stickers", 0L),
			user_level = Reader.Long (data, "user_level", 0L),
			guest = Reader.Bool (data, "guest", false)
		};
	}

	public Dictionary<string, object> Write (UserInfo UserInfo)
	{
		// Writes the same ten keys that Read looks for, though in a different order.
		return new Dictionary<string, object> {
			{
				"uid",
				UserInfo.uid
			},
			{
				"profile_uid",
				UserInfo.profile_uid
			},
			{
				"label",
				UserInfo.label
			},
			{
				"avatar_url",
				UserInfo.avatar_url
			},
			{
				"flag_url",
				UserInfo.flag_url
			},
			{
				"album_total_stickers",
				UserInfo.album_total_stickers
			},
			{
				"album_collected_stickers",
				UserInfo.album_collected_stickers
			},
			{
				"album_completion_perc",
				UserInfo.album_completion_perc
			},
			{
				"user_level",
				UserInfo.user_level
			},
			{
				"guest",
				UserInfo.guest
			}
		};
	}
}
}
