/*
 * Adds the message label and OK button that the error popup fills and wires.
 */
using TMPro;
using UnityEngine.UI;

namespace Peldevio.Notifications
{
	public class ErrorMapping : AbstractNotificationMapping
	{
		public TMP_Text MessageLabel;
		public Button OkButton;
	}
}
