/*
 * Controller contract whose two void calls report back through signals: TermsStatus through a
 * status signal, and AcceptTerms through a success signal or an error signal.
 */
using Models;
using Peldevio.Signals;
using TermsAndConditions.Models;

namespace TermsAndConditions.Controllers
{
	public interface ITermsAndConditionsController
	{
		Signal<Status> TermsStatusSignal { get; }
		Signal AcceptTermsSucceedSignal { get; }
		Signal<Error> AcceptTermsFailedSignal { get; }

		void TermsStatus();
		void AcceptTerms();
	}
}
