using System.Text;
using Models.Boot;
using Peldevio;
using Peldevio.Collections;
using Peldevio.Network.Http;

namespace Utils.Remote
{
	/// <summary>
	/// REST calls to the game server: each message is POSTed under "mobile/" with the current
	/// session, and its answer is dispatched under the message name.
	/// </summary>
	public class MobileApi : IMobileApi
	{
		[Inject] public IClient Client { get; set; }

		[Inject] public Config Config { get; set; }

		/// <summary>
		/// The polled connection, whose session the calls carry.
		/// </summary>
		[Inject] public IApi Connection { get; set; }

		private readonly List<IApiTransformer> transformers = new List<IApiTransformer> ();

		public ApiDispatcher Dispatcher { get; } = new ApiDispatcher ();

		/// <summary>
		/// An answer that is no JSON object (a network error) arrives as the error
		/// "connection_error".
		/// </summary>
		public void Send (string message, ApiObject data)
		{
			var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
			var api = Connection as Api;
			if (api != null && api.Session != null) headers["X-Session"] = api.Session;
			var url = Config.api.endpoint + AppConfig.RestfulApi.Endpoint + message;
			var request = new Request ("POST", url, null, headers, Encoding.UTF8.GetBytes (Json.Serialize (data ?? ApiObject.Empty)));
			transformers.ForEach (transformer => transformer.TransformRequest (request));
			Client.Perform (request, response =>
			{
				transformers.ForEach (transformer => transformer.TransformResponse (response));
				var answer = response.Error == null ? Json.Deserialize (response.Text) as Dictionary<string, object> : null;
				Receive (message, answer == null ? new ApiObject { { "error", Message.Connection.Error } } : new ApiObject (answer));
			});
		}

		public void Send (string message)
		{
			Send (message, ApiObject.Empty);
		}

		public void Receive (string message, ApiObject data)
		{
			var response = new ApiResponse (message, data);
			Dispatcher.Dispatch (message, response);
			Dispatcher.Dispatch (Message.Connection.__AnyMessage__, response);
		}

		public void AddTransformer (IApiTransformer transformer)
		{
			transformers.Add (transformer);
		}
	}
}
