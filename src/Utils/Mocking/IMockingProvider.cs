/*
 * Labelled provider of mocking options that reports whether it responds to a given key.
 */
using Peldevio.Collections;

namespace Utils.Mocking
{
	public interface IMockingProvider
	{
		MockingOptions Options { get; }
		string Label { get; }

		bool RespondsTo (string key);
	}
}
