/*
 * Loads the sticker config text from the asset manager on the first call to any public method,
 * maps its groups and stickers, indexes stickers by id and adds each to its group; later calls
 * reuse those lists.
 */
using Assets.Services;
using Models;
using Models.Mapper;
using Peldevio;
using Peldevio.Collections;
using Utils.Remote.Mapping;

namespace Services
{
	/// <summary>
	/// The stickers and groups of the downloaded sticker config, read on first use.
	/// </summary>
	public class StickerRepository : IStickerRepository
	{
		[Inject] public IAssetManager AssetManager { get; set; }

		private List<Sticker> stickers;
		private List<Group> groups;
		private readonly Dictionary<long, Sticker> byId = new Dictionary<long, Sticker>();

		public List<Sticker> All ()
		{
			load();
			return stickers;
		}

		public List<Group> Groups ()
		{
			load();
			return groups;
		}

		/// <summary>
		/// Null for an unknown id.
		/// </summary>
		public Sticker Get (long id)
		{
			load();
			return byId.Get(id);
		}

		public Group GetGroup (string uid)
		{
			load();
			return groups.Find(group => group.uid == uid);
		}

		private void load ()
		{
			if (stickers != null) return;
			var config = (Dictionary<string, object>)Json.Deserialize(AssetManager.GetText(AssetType.Config, AppConfig.Assets.StickerConfigFile));
			groups = Reader.Lists.OfType(config, "groups", new GroupsMapper());
			stickers = Reader.Lists.OfType(config, "stickers", new StickerMapper());
			stickers.ForEach(sticker =>
			{
				byId[sticker.id] = sticker;
				// GetGroup re-enters load, which returns at once because stickers is already set;
				// a sticker whose group_uid matches no group is indexed but joins none.
				GetGroup(sticker.group_uid)?.AddSticker(sticker);
			});
		}
	}
}
