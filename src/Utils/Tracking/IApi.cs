/*
 * Tracking API contract with Init, an Available flag, and calls for views, shares, registration
 * start and completion, and code activation. Most of these calls are keyed by user id.
 */
namespace Utils.Tracking
{
	public interface IApi
	{
		void Init ();
		void TrackView (string userId, string locale, params string[] categories);
		void TrackShare (string socialMedia, string userId);
		bool Available { get; }
		void TrackRegistrationStart ();
		void TrackRegistrationComplete (string userId);
		void TrackCodeActivation (string code, string locale, string userId);
	}
}
