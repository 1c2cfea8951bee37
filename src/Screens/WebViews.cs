/*
 * Two screen name constants: the default web view and a second, Flashdoor.
 */
using Utils.Views;

namespace Screens
{
	public static class WebViews
	{
		public const string Default = "WebView";
		public const string Flashdoor = "Flashdoor";
	}
}
