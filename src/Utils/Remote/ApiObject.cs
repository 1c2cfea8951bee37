using Peldevio.Collections;

namespace Utils.Remote
{
	/// <summary>
	/// The payload of a message to or from the server.
	/// </summary>
	public class ApiObject : Dictionary<string, object>
	{
		public ApiObject ()
		{
		}

		/// <summary>
		/// A payload holding the given pairs (a shallow copy).
		/// </summary>
		public ApiObject (System.Collections.Generic.IDictionary<string, object> data) : base (data)
		{
		}

		/// <summary>
		/// A new empty payload each time, so no caller can change another's.
		/// </summary>
		public static ApiObject Empty
		{
			get { return new ApiObject (); }
		}
	}
}
