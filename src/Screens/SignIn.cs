/*
 * Holds a single string constant naming the sign-in start screen.
 */
using Utils;
using Utils.Tracking.Signals;
using Utils.Views;

namespace Screens
{
	public static class SignIn
	{
		public const string Start ="Start";
	}
}
