/*
 * Entry points for eight web view pages; only challenge terms takes a url.
 */
namespace WebViews
{
	public interface IEntry
	{
		void EnterChallengeTerms (string url);
		void EnterRankings ();
		void EnterRules ();
		void EnterTermsAndConditions ();
		void EnterPrivacyTerms ();
		void EnterPrizes ();
		void EnterProfile ();
		void EnterFaq ();
	}
}
