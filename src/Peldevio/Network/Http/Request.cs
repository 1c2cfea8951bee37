using System;
using System.Text;
using Peldevio.Collections;

namespace Peldevio.Network.Http
{
	/// <summary>
	/// An HTTP request. Parameters go into the query string of a GET; a POST without Body sends
	/// them form-encoded. The given dictionaries are copied, so changing them here (as request
	/// transformers may) leaves the caller's untouched.
	/// </summary>
	public class Request
	{
		private const string Form = "application/x-www-form-urlencoded";

		public Request(string method, string url, Dictionary<string, string> parameters = null,
					   Dictionary<string, string> headers = null, byte[] body = null)
		{
			Method = method;
			Url = url;
			Parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
			Headers = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
			Body = body;
			if (body == null && method == "POST" && !Headers.Has("Content-Type")) Headers["Content-Type"] = Form;
		}

		public string Method { get; set; }

		public string Url { get; set; }

		public Dictionary<string, string> Parameters { get; }

		public Dictionary<string, string> Headers { get; }

		public byte[] Body { get; set; }

		/// <summary>
		/// The URL to call: for a GET with parameters, Url plus the encoded query.
		/// </summary>
		public string FullUrl =>
			Method == "GET" && !Parameters.IsEmpty ? Url + (Url.Contains("?") ? "&" : "?") + Encoded() : Url;

		/// <summary>
		/// The bytes to send: Body, or for a POST the encoded parameters; null for a GET.
		/// </summary>
		public byte[] Payload => Body ?? (Method == "POST" ? Encoding.UTF8.GetBytes(Encoded()) : null);

		private string Encoded()
		{
			var parts = new List<string>();
			Parameters.ForEach((name, value) => parts.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? "")));
			return string.Join("&", parts);
		}
	}
}
