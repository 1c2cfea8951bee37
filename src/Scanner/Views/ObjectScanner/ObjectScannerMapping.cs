using Peldevio.Mediation;
using TMPro;
using UnityEngine.UI;

namespace Scanner.Views.ObjectScanner
{
	/// <summary>
	/// ResultLabel is shown while the last scan succeeded.
	/// </summary>
	public class ObjectScannerMapping : ViewMapping
	{
		public Button CloseButton;
		public TMP_Text InfoLabel;
		public TMP_Text ResultLabel;
	}
}
