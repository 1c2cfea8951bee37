namespace TermsAndConditions.Models
{
	/// <summary>
	/// The user's terms status, sent on ITermsAndConditionsController.TermsStatusSignal.
	/// </summary>
	public class Status
	{
	}
}
