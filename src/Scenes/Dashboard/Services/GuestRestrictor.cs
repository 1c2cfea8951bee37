using System;
using Controllers;
using Peldevio.Notifications;

namespace Scenes.Dashboard.Services
{
	/// <summary>
	/// A guest gets the guest popup instead of a task that needs an account.
	/// </summary>
	public class GuestRestrictor : IGuestRestrictor
	{
		[Inject] public IOwnUserInfoController OwnUserInfoController { get; set; }
		[Inject] public INotifier Notifier { get; set; }

		public bool IsGuest
		{
			get { return OwnUserInfoController.OwnUserInfo.guest; }
		}

		public void RestrictForGuests(Action task)
		{
			if (IsGuest)
				Notifier.ShowGuestPopup();
			else
				task();
		}
	}
}
