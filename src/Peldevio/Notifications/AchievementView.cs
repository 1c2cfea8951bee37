/*
 * Spawns an achievement pop-up from a prefab under Holder, then fills its title and description
 * through the injected localizer and shows or hides confetti. CreateInstance must be followed by
 * Init, and AchievementLocalizer must be set before Init runs.
 */
using Achievements.Models;
using Achievements.Services;
using Peldevio.Signals;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Notifications
{
	/// <summary>
	/// Pop-up for a newly received achievement, with confetti when asked. CloseSignal fires after
	/// the hide transition ends.
	/// </summary>
	public class AchievementView : AbstractNotificationView
	{
		private const string POPUP_PREFAB = "Peldevio/Notifications/Achievement";
		private AchievementMapping ui;
		public readonly Signal CloseSignal = new Signal();
		[Inject] public IAchievementLocalizer AchievementLocalizer { get; set; }
		public static AchievementView CreateInstance()
		{
			GameObject prefab = Instantiator.AsPrefab(POPUP_PREFAB);
			var child = ViewHelper.AddChild(Holder, prefab);
			// The component is added at runtime, so the labels stay unset until Init is called.
			return child.AddComponent<AchievementView>();
		}
		public void Init(Achievement achievement, bool withConfetti)
		{
			Init();
			// AchievementMapping must sit on the prefab root, or ui.OkButton below throws.
			ui = gameObject.GetComponent<AchievementMapping>();
			UIHelper.DetectClick(ui.OkButton, Hide);
			ui.TitleLabel.text = AchievementLocalizer.GetLabel(achievement);
			ui.DescriptionLabel.text = AchievementLocalizer.GetDescription(achievement);
			// Confetti is set explicitly either way, so the prefab's default active state doesn't
			// matter.
			ui.Confetti.SetActive(withConfetti);
		}
		protected override void OnHide() { CloseSignal.Dispatch(); }
	}
}
