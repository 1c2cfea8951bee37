using System;
using System.Text;
using Models.Boot;
using Peldevio;
using Peldevio.Async;
using Peldevio.Collections;
using Peldevio.Network.Http;

namespace Utils.Remote
{
	/// <summary>
	/// The polled connection to the game server. "init" opens a session; then a "poll" every poll
	/// interval (game time) carries the queued messages out and brings the server's messages in.
	/// A failed request ends the connection with "connection_error".
	/// </summary>
	public class Api : IApi
	{
		[Inject] public IClient Client { get; set; }

		[Inject] public Config Config { get; set; }

		[Inject] public ITiming Timing { get; set; }

		private readonly List<IApiTransformer> transformers = new List<IApiTransformer> ();
		private readonly List<object> outbox = new List<object> ();
		private float interval = 1f;
		private bool polling;
		// Bumped whenever a scheduled poll must no longer run.
		private int schedule;

		public ApiDispatcher Dispatcher { get; } = new ApiDispatcher ();

		public bool Ready { get; private set; }

		/// <summary>
		/// The session id the server gave on init; the REST calls of MobileApi carry it.
		/// </summary>
		public string Session { get; private set; }

		public void Connect (string loginToken)
		{
			Ready = false;
			schedule++;
			Post (Message.Basic.Init, new Dictionary<string, object> { { "token", loginToken } }, answer =>
			{
				Session = answer.Get ("session") as string;
				Ready = true;
				Dispatcher.Dispatch (Message.Connection.Ready, new ApiResponse (Message.Connection.Ready, null));
				Read (answer);
			});
		}

		/// <summary>
		/// Queues the message; when no poll is under way one goes out at once.
		/// </summary>
		public void Send (string action, ApiObject data)
		{
			outbox.Add (new Dictionary<string, object> { { "action", action }, { "data", data ?? ApiObject.Empty } });
			Poll ();
		}

		public void Send (string action)
		{
			Send (action, ApiObject.Empty);
		}

		/// <summary>
		/// Dispatches the message as if the server had sent it: under its name, then under
		/// "__AnyMessage__".
		/// </summary>
		public void Receive (string action, ApiObject data)
		{
			var response = new ApiResponse (action, data);
			Dispatcher.Dispatch (action, response);
			Dispatcher.Dispatch (Message.Connection.__AnyMessage__, response);
		}

		public void AddTransformer (IApiTransformer transformer)
		{
			transformers.Add (transformer);
		}

		private void Poll ()
		{
			if (!Ready || polling) return;
			schedule++;
			var messages = new List<object> (outbox);
			outbox.Clear ();
			Post (Message.Basic.Poll, new Dictionary<string, object> { { "session", Session }, { "messages", messages } }, Read);
		}

		private void Read (Dictionary<string, object> answer)
		{
			var seconds = answer.Get (Message.Basic.PollInterval);
			if (seconds is long || seconds is double) interval = Convert.ToSingle (seconds);
			var messages = answer.Get ("messages") as List<object>;
			if (messages != null)
			{
				foreach (var item in messages)
				{
					var message = item as Dictionary<string, object>;
					var action = message == null ? null : message.Get ("action") as string;
					var data = action == null ? null : message.Get ("data") as Dictionary<string, object>;
					if (action != null) Receive (action, data == null ? null : new ApiObject (data));
				}
			}
			if (outbox.Count > 0)
			{
				Poll ();
			}
			else if (Ready && !polling)
			{
				var at = ++schedule;
				Timing.After (interval, () =>
				{
					if (at == schedule) Poll ();
				});
			}
		}

		private void Post (string path, Dictionary<string, object> body, Action<Dictionary<string, object>> done)
		{
			polling = true;
			var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
			var request = new Request ("POST", Config.api.endpoint + path, null, headers, Encoding.UTF8.GetBytes (Json.Serialize (body)));
			transformers.ForEach (transformer => transformer.TransformRequest (request));
			Client.Perform (request, response =>
			{
				transformers.ForEach (transformer => transformer.TransformResponse (response));
				polling = false;
				var answer = response.Error == null && response.Status == 200 ? Json.Deserialize (response.Text) as Dictionary<string, object> : null;
				if (answer != null)
				{
					done (answer);
					return;
				}
				Ready = false;
				schedule++;
				Dispatcher.Dispatch (Message.Connection.Error, new ApiResponse (Message.Connection.Error, null));
			});
		}
	}
}
