/*
 * Generic mapper that reads a T from a string-keyed dictionary and writes it back to one.
 */
using Peldevio.Collections;

namespace Utils.Remote.Mapping
{
	public interface IDataMapper<T>
	{
		T Read (Dictionary<string, object> data);
		Dictionary<string, object> Write (T obj);
	}
}
