using Peldevio.Network.Http;
namespace Utils.Remote
{
	/// This is the interface that represents the backend API.
	public interface IApi
	{
		ApiDispatcher Dispatcher { get; }
		bool Ready { get; }

		/// <summary>
		/// Ready reports whether the connection is usable before sending.
		/// </summary>
		void Connect (string loginToken);
		void Send (string action, ApiObject data);
		void Send (string action);
		
		void Receive (string action, ApiObject data);
		void AddTransformer (IApiTransformer transformer);
	}
	
	public interface IApiCallHelper
	{
		/// <summary>
		/// With suspend set to true, calls are held back until SuspendUntil's action is reached.
		/// </summary>
		void OnNext (string action, System.Action<ApiResponse> callback, bool suspend = false);
		void SuspendUntil (string action);
	}

	/// This represents an object that can modify any request and response
	/// (almost like an interceptor).
	public interface IApiTransformer
	{
		/// <summary>
		/// Every added transformer sees each request before it is sent and each response after it
		/// arrives.
		/// </summary>
		void TransformRequest (Request request);
		void TransformResponse (Response response);
	}
}
