/*
 * Builds the client's user-agent string on first read and caches it for every later read. The
 * string is made from the app version with the OS, the engine version, and a client type chosen
 * from screen width.
 */
using UnityEngine;

namespace Peldevio.Network
{
	public static class UserAgent
	{
		private static string _cache;

		public static string AsString
		{
			get { if (_cache == null) { _cache = buildUserAgent(); } return _cache; }
		}
		private static string buildUserAgent()
		{
			return new UserAgentBuilder()
				.Append("Unity", AppConfig.Version.ToString(), SystemInfo.operatingSystem)
				.Append("Unity", Application.unityVersion, null)
				.Append(clientType, null, null)
				.ToString();
		}
		/// <summary>
		/// Read only when the string is first built, so later screen changes have no effect; for
		/// example, width 1280 gives mobile_hires and width 1200 gives mobile.
		/// </summary>
		private static string clientType { get { return Screen.width > 1200 ? "mobile_hires" : "mobile"; } }
	}
}
