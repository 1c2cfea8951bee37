using Peldevio.Collections;

namespace Peldevio.Network.Http
{
	/// <summary>
	/// Sends requests through a performer (UnityWebRequest by default), adding the jar's cookies
	/// to each request and taking each response's cookies into the jar.
	/// </summary>
	public class Client : IClient
	{
		private readonly IRequestPerformer performer;
		private readonly CookieJar cookies = new CookieJar();

		public Client() : this(new UnityRequestPerformer()) { }

		public Client(IRequestPerformer performer)
		{
			this.performer = performer;
		}

		public ICookieJar Cookies => cookies;

		public void Get(string url, FinishCallback callback) => Get(url, null, null, callback);

		public void Get(string url, Dictionary<string, string> parameters, FinishCallback callback) =>
			Get(url, parameters, null, callback);

		public void Get(string url, Dictionary<string, string> parameters, Dictionary<string, string> headers,
						FinishCallback callback) =>
			Perform(new Request("GET", url, parameters, headers), callback);

		public void Post(string url, Dictionary<string, string> parameters, FinishCallback callback) =>
			Post(url, parameters, null, callback);

		public void Post(string url, Dictionary<string, string> parameters, Dictionary<string, string> headers,
						 FinishCallback callback) =>
			Perform(new Request("POST", url, parameters, headers), callback);

		public void Post(string url, byte[] data, FinishCallback callback) => Post(url, data, null, callback);

		public void Post(string url, byte[] data, Dictionary<string, string> headers, FinishCallback callback) =>
			Perform(new Request("POST", url, null, headers, data), callback);

		public void Perform(Request request, FinishCallback callback)
		{
			if (!cookies.IsEmpty) request.Headers["Cookie"] = cookies.Header;
			performer.Perform(request, response =>
			{
				cookies.Update(response.Headers);
				callback(response);
			});
		}
	}
}
