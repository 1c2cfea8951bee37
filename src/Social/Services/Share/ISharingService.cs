/*
 * Service contract with a void share method for each of the eight content kinds the share
 * controller configures. The open-pack and swap methods take lists of longs, and the collectors
 * team method takes a team uid and a password.
 */
using Achievements.Models;
using Challenges.Models;
using Services.Invitations.Models;
using Models;
using Swap.Models;
using Peldevio;
using Peldevio.Collections;


namespace Social.Services.Share
{
	public interface ISharingService
	{
		void ShareAchievement (Achievement achievement);
		void ShareChallenge (Challenge challenge);
		void ShareGroup (Group group);
		void ShareSwapRequest (SwapRequest swapRequest);
		void ShareOpenPack (List<long> gained);
		void ShareSwap (List<long> given, List<long> gained);
		void ShareAlbumProgress();
		void ShareCollectorsTeam(string teamUid, string password);
	}
}
