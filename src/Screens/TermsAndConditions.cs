/*
 * One screen name constant whose value is the class name, not Confirm.
 */
using Utils.Views;

namespace Screens
{
	public static class TermsAndConditions
	{
		public const string Confirm = "TermsAndConditions";
	}
}
