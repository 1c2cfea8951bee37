/*
 * Holds the scene references an achievement notification needs: title and description labels, an
 * OK button and a confetti object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.Notifications
{
	public class AchievementMapping : AbstractNotificationMapping
	{
		public TMP_Text TitleLabel, DescriptionLabel;
		public Button OkButton;
		public GameObject Confetti;
	}
}
