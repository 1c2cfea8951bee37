/*
 * Holds the dialog's scene references; LoginNotificationView finds it with GetComponent on the
 * same object.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Account.Views.LoginNotification
{
	public class LoginNotificationMapping : ViewMapping
	{
		public CanvasGroup Dialog;
		public TMP_Text TitleLabel;
		public TMP_Text NotificationTextLabel;
		public Button OKButton;
	}
}
