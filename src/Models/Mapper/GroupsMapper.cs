/*
 * Maps a Group to and from a dictionary holding uid and label, with empty strings as the read
 * defaults; the group's Stickers list is neither read nor written.
 */
namespace Models.Mapper
{
#region Using Directives

using System;
using Peldevio.Collections;
using Utils.Remote.Mapping;

#endregion

public sealed class GroupsMapper : IDataMapper<Group>
{
	public GroupsMapper ()
	{
	}

	public Group Read (Dictionary<string, object> data)
	{
		return new Group {
			uid = Reader.String (data, "uid", string.Empty),
			label = Reader.String (data, "label", string.Empty)
		};
	}

	public Dictionary<string, object> Write (Group group)
	{
		return new Dictionary<string, object> {
			{
				"uid",
				group.uid
			},
			{
				"label",
				group.label
			}
		};
	}
}
}
