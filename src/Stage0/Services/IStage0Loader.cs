/*
 * Contract that starts a load and exposes a Loaded signal along with the resulting info.
 */
using Peldevio;
using Peldevio.Signals;
using Stage0.Models;

namespace Stage0.Services
{
	public interface IStage0Loader
	{
		Signal Loaded { get; }
		Stage0Info Info { get; }

		void Load ();
	}
}
