/*
 * Contract for a mocker holding mocking providers, which can be changed one at a time, by range,
 * or cleared. Select picks by key, with an optional payload that defaults to null.
 */
using Peldevio.Collections;

namespace Utils.Mocking
{
	public interface IMocker
	{	
		void Add (IMockingProvider provider);
		void AddRange (ICollection<IMockingProvider> providers);
		void Remove (IMockingProvider provider);
		void RemoveRange (ICollection<IMockingProvider> providers);
		void Clear ();

		void Select (string key, object payload = null);	
	}
}
