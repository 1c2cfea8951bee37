/*
 * Holds the window and backdrop canvas groups that notification popups animate.
 */
using Peldevio.Mediation;
using UnityEngine;

namespace Peldevio.Notifications
{
	public class AbstractNotificationMapping : ViewMapping
	{
		public CanvasGroup NotificationWindow, NotificationBackdrop;
	}
}
