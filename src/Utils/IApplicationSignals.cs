/*
 * Contract exposing pause and resume signals, with deactivation and activation requested per
 * pauser object.
 */
using Peldevio.Signals;

namespace Utils
{
	public interface IApplicationSignals
	{
		Signal PauseSignal { get; }
		Signal ResumeSignal { get; }

		void DeactivateFor(object pauser);
		void ActivateFor(object pauser);
	}
}
