using Peldevio.Events;

namespace Utils.Remote
{
	/// <summary>
	/// Hands each inbound message to the subscribers of its name.
	/// </summary>
	public class ApiDispatcher : Dispatcher<string, ApiResponse>
	{
	}
}
