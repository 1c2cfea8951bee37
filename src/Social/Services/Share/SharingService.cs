using System;
using Achievements.Models;
using Challenges.Models;
using Models;
using Peldevio.Collections;
using Peldevio.I18n;
using Services;
using Swap.Models;

namespace Social.Services.Share
{
	/// <summary>
	/// Shares through the device's share sheet. Only sharing stickers has a caller so far; the
	/// other kinds come with their screens.
	/// </summary>
	public class SharingService : ISharingService
	{
		[Inject] public INativeShare NativeShare { get; set; }
		[Inject] public IStickerRepository StickerRepo { get; set; }
		[Inject] public IBabel Babel { get; set; }

		/// <summary>
		/// Names the stickers gained.
		/// </summary>
		public void ShareOpenPack(List<long> gained)
		{
			var labels = string.Join(", ", gained.ConvertAll(id => StickerRepo.Get(id).label));
			NativeShare.Share(new ShareItem { text = Babel.Get("share.open_pack", "stickers", labels) });
		}

		public void ShareAchievement(Achievement achievement) => throw new NotImplementedException();
		public void ShareChallenge(Challenge challenge) => throw new NotImplementedException();
		public void ShareGroup(Group group) => throw new NotImplementedException();
		public void ShareSwapRequest(SwapRequest swapRequest) => throw new NotImplementedException();
		public void ShareSwap(List<long> given, List<long> gained) => throw new NotImplementedException();
		public void ShareAlbumProgress() => throw new NotImplementedException();
		public void ShareCollectorsTeam(string teamUid, string password) => throw new NotImplementedException();
	}
}
