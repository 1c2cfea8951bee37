using System.Text;
using Peldevio.Collections;

namespace Peldevio.Network.Http
{
	/// <summary>
	/// The answer to a Request. Error is set only when no answer arrived (a network error);
	/// an HTTP error shows in Status.
	/// </summary>
	public class Response
	{
		public Response(Request request, long status, Dictionary<string, string> headers, byte[] data, string error)
		{
			Request = request;
			Status = status;
			Headers = headers;
			Data = data;
			Error = error;
		}

		public Request Request { get; }

		public long Status { get; }

		public Dictionary<string, string> Headers { get; }

		public byte[] Data { get; set; }

		/// <summary>
		/// Data read as UTF-8; null when there is no data.
		/// </summary>
		public string Text => Data == null ? null : Encoding.UTF8.GetString(Data);

		public string Error { get; }
	}
}
