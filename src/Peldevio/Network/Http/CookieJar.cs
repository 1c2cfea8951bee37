using System;
using Peldevio.Collections;

namespace Peldevio.Network.Http
{
	/// <summary>
	/// Keeps the cookies the server sets (name and value only; attributes such as Path or
	/// Expires are ignored) and gives them back as a Cookie header.
	/// </summary>
	public class CookieJar : ICookieJar
	{
		private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();

		public bool IsEmpty => cookies.IsEmpty;

		/// <summary>
		/// The value of a Cookie request header, e.g. "a=1; b=2".
		/// </summary>
		public string Header
		{
			get
			{
				var parts = new List<string>();
				cookies.ForEach((name, value) => parts.Add(name + "=" + value));
				return string.Join("; ", parts);
			}
		}

		/// <summary>
		/// Takes the cookies of a Set-Cookie header (any letter case). Several cookies joined by
		/// commas are split; the comma in an Expires date starts no cookie, as the piece after it
		/// holds no "=" before its first ";".
		/// </summary>
		public void Update(Dictionary<string, string> headers)
		{
			if (headers == null) return;
			headers.ForEach((name, value) =>
			{
				if (!string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) return;
				foreach (var cookie in value.Split(','))
				{
					var pair = cookie.Split(';')[0];
					var equals = pair.IndexOf('=');
					if (equals > 0) cookies[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
				}
			});
		}

		public void Clear() => cookies.Clear();
	}
}
