/*
 * Connects five title buttons to navigation signals once injection has finished. Each click
 * dispatches a MainSignals signal, which MainMediator turns into a section switch or an entry
 * point.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main
{
	public sealed class TitlesMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button Scan;
		[Reference(ReferenceType.Required)] public Button Stacks;
		[Reference(ReferenceType.Required)] public Button Album;
		[Reference(ReferenceType.Required)] public Button EnterCode;
		[Reference(ReferenceType.Required)] public Button OpenPack;
	}

	public sealed class TitlesView : View
	{
		[Inject] public MainSignals Signals { get; set; }

		private TitlesMapping ui;
		
		[PostConstruct]
		public void PostConstruct()
		{
			ui = GetComponent<TitlesMapping>();

			// Scan raises the pillar signal, which MainMediator routes to the scan-object entry.
			ui.Scan.DetectClick(Signals.NavPillar.Dispatch);
			ui.Stacks.DetectClick(Signals.NavTempStack.Dispatch);
			ui.Album.DetectClick(Signals.NavAlbum.Dispatch);
			// Enter Code raises NavMagicCube, which MainMediator handles with its guest-restricted
			// enter-code entry, not DirectEnterCode.
			ui.EnterCode.DetectClick(Signals.NavMagicCube.Dispatch);
			ui.OpenPack.DetectClick(Signals.NavOpenPack.Dispatch);
		}
	}
}
