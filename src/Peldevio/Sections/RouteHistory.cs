/*
 * Keeps a stack of route entries, each a key with its data, with replace and reset operations
 * built from pop, add and clear.
 */
using Peldevio.Extensions;

namespace Peldevio.Sections
{
	public sealed class RouteHistory
	{
		Peldevio.Collections.Stack<RouteHistoryEntry> history = new Peldevio.Collections.Stack<RouteHistoryEntry>();

		public bool IsEmpty { get { return history.IsEmpty; } }

		public RouteHistoryEntry Pop()
		{
			return history.Pop();
		}

		public RouteHistoryEntry Peek()
		{
			return history.Peek;
		}

		public void Add(string key, object data)
		{
			history.Add(new RouteHistoryEntry(key, data));
		}

		public void ReplaceCurrent(string key, object data)
		{
			// With no current entry nothing is replaced and nothing is added.
			if (IsEmpty) return;
			Pop();
			Add(key, data);
		}

		public void ResetTo(string key, object data)
		{
			Clear();
			Add(key, data);
		}

		public void Clear()
		{
			history.Clear();
		}
	}
}
