/*
 * Controller contract that builds a share configuration for one of eight kinds of content:
 * achievement, challenge, group, swap request, opened pack, swap, album progress or collectors
 * team. All eight methods return void, so callers listen on the two signals, one carrying a
 * ShareConfig and the other an Error.
 */
using Achievements.Models;
using Challenges.Models;
using Swap.Models;
using Models;
using Peldevio.Signals;
using Services.Invitations.Models;
using Social.Models.Share;
using Peldevio.Collections;

namespace Social.Controllers
{
	public interface IShareController
	{
		Signal<ShareConfig> ShareSignal { get; }
		Signal<Error> ErrorSignal { get; }

		void ConfigForAchievement (Achievement achievement);
		void ConfigForChallenge (Challenge challenge);
		void ConfigForGroup (Group group);
		void ConfigForSwapRequest (SwapRequest swapRequest);
		void ConfigForOpenPack (List<long> gained);
		void ConfigForSwap (List<long> given, List<long> gained);
		void ConfigForAlbumProgress();
		void ConfigForCollectorsTeam(string teamUid, string password);
	}
}
