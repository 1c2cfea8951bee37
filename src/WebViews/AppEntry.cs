using Controllers;
using Peldevio;

namespace WebViews
{
	/// <summary>
	/// Opens each page in the browser. The pages live under AppConfig.WebViews.FallbackUrl; the
	/// prizes page is the game config's link.
	/// </summary>
	public class AppEntry : IEntry
	{
		[Inject] public IGameConfigController GameConfigController { get; set; }

		public void EnterChallengeTerms (string url) => External.OpenUrl(url);
		public void EnterRankings () => page("rankings");
		public void EnterRules () => page("rules");
		public void EnterTermsAndConditions () => page("terms");
		public void EnterPrivacyTerms () => page("privacy");
		public void EnterPrizes () => External.OpenUrl(GameConfigController.GameConfigInfo.link_prizes.payload);
		public void EnterProfile () => page("profile");
		public void EnterFaq () => page("faq");

		private static void page (string name) => External.OpenUrl(AppConfig.WebViews.FallbackUrl + "/" + name);
	}
}
