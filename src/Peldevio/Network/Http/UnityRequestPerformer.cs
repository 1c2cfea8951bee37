/*
 * Sends a Request through UnityWebRequest, buffering the whole body, and builds a Response when
 * the send operation completes. The web request is disposed before the callback runs, so the
 * Response copies the headers and takes the body bytes first.
 */
using Peldevio.Collections;
using UnityEngine.Networking;

namespace Peldevio.Network.Http
{
	/// <summary>
	/// Performs a Request with UnityWebRequest and calls back once the answer is complete.
	/// </summary>
	public class UnityRequestPerformer : IRequestPerformer
	{
		public void Perform(Request request, FinishCallback callback)
		{
			var www = new UnityWebRequest(request.FullUrl, request.Method);
			www.downloadHandler = new DownloadHandlerBuffer();
			var payload = request.Payload;
			if (payload != null) www.uploadHandler = new UploadHandlerRaw(payload);
			request.Headers.ForEach(www.SetRequestHeader);
			www.SendWebRequest().completed += operation =>
			{
				var headers = www.GetResponseHeaders();
				// An HTTP error status still gives a null error; only network failures set it.
				var response = new Response(request, www.responseCode,
					headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers),
					www.downloadHandler.data, www.isNetworkError ? www.error : null);
				www.Dispose();
				callback(response);
			};
		}
	}
}
