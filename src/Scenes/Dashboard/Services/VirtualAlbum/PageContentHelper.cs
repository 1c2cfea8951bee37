using Achievements.Models;
using Models;
using Peldevio.Collections;

namespace Scenes.Dashboard.Services.VirtualAlbum
{
	/// <summary>
	/// Tells what the pages on show hold, through the resolvers their slots register.
	/// </summary>
	public class PageContentHelper : IPageContentHelper
	{
		private readonly List<AchievementResolver> achievementResolvers = new List<AchievementResolver>();
		private readonly List<StickerResolver> stickerResolvers = new List<StickerResolver>();

		public void Reset()
		{
			achievementResolvers.Clear();
			stickerResolvers.Clear();
		}

		public void RegisterAchievementResolver(AchievementResolver resolver)
		{
			achievementResolvers.Add(resolver);
		}

		public void RegisterStickerResolver(StickerResolver resolver)
		{
			stickerResolvers.Add(resolver);
		}

		public void UnregisterAchievementResolver(AchievementResolver resolver)
		{
			achievementResolvers.Remove(resolver);
		}

		public void UnregisterStickerResolver(StickerResolver resolver)
		{
			stickerResolvers.Remove(resolver);
		}

		/// <summary>
		/// Asked at each call, so a slot glued since shows its sticker; an empty slot gives null.
		/// </summary>
		public List<Achievement> GetCurrentAchievements()
		{
			return achievementResolvers.ConvertAll(resolver => resolver());
		}

		public List<Sticker> GetCurrentStickers()
		{
			return stickerResolvers.ConvertAll(resolver => resolver());
		}
	}
}
