/*
 * Adds the message label and OK button that a plain notification popup uses.
 */
using TMPro;
using UnityEngine.UI;

namespace Peldevio.Notifications
{
	public class NotificationMapping : AbstractNotificationMapping
	{
		public TMP_Text MessageLabel;
		public Button OkButton;
	}
}
