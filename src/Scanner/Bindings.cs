/*
 * Maps the object scanner screen to its section and view, binds the scanner services as
 * singletons, pairs the view with its mediator, and runs two commands on context start.
 */
using Peldevio.Sections;
using Scanner.Commands;
using Scanner.Controllers;
using Scanner.Localizers;
using Scanner.Services;
using Scanner.Views.ObjectScanner;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace Scanner
{
	public static class Bindings
	{
		private const string SECTION_PREFIX = "Scanner/";

		public static void Perform(IInjectionBinder injectionBinder, IMediationBinder mediationBinder, ICommandBinder commandBinder)
		{
			// ISwitcher must already be bound when Perform runs, since its instance is fetched
			// here rather than bound.
			var switcher = injectionBinder.GetInstance<ISwitcher>();
			// The section name becomes "Scanner/Section - ObjectScanner".
			switcher.Map (Screens.Scanner.ObjectScanner, SECTION_PREFIX + "Section - ObjectScanner", typeof(ObjectScannerView));

			injectionBinder.Bind<IVuforiaScanner> ().To<RealVuforiaScanner> ().ToSingleton ();

			injectionBinder.Bind<IScanController>().To<ScanController>().ToSingleton();

			injectionBinder.Bind<IEntry> ().To<AppEntry> ().ToSingleton ();

			injectionBinder.Bind<IScanLocalizer> ().To<ScanLocalizer> ().ToSingleton ();

			mediationBinder.Bind<ObjectScannerView> ().To<ObjectScannerMediator> ();

			commandBinder.GetBinding (ContextEvent.START)
				.To<BootCommand>()
				.To<MockCommand>();
		}
	}
}
