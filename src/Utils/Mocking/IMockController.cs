/*
 * Contract that registers mocking providers under a key and returns a switcher controller.
 */
using Peldevio.Collections;

namespace Utils.Mocking
{
	public interface IMockController
	{
		SwitcherMockController Register (string key, params IMockingProvider[] providers);
	}
}
