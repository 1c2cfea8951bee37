using System;

namespace Utils.Code
{
	/// <summary>
	/// Reads codes out of the app's links: "fifastwc://", "http://" or "https://" on the deep-link
	/// host, whose last path segment is the code.
	/// </summary>
	public static class CodeNormalizer
	{
		public static string GetCodeFromUrl(string input, string fallback)
		{
			Uri uri;
			if (!Uri.TryCreate(input, UriKind.Absolute, out uri) || uri.Host != AppConfig.UrlDeeplinkHost) return fallback;
			if (uri.Scheme != AppConfig.UrlScheme && uri.Scheme != AppConfig.UrlSchemeHttp && uri.Scheme != AppConfig.UrlSchemeHttps) return fallback;
			var code = Uri.UnescapeDataString(uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf('/') + 1));
			return code.Length > 0 ? code : fallback;
		}
	}
}
