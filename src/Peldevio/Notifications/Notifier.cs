/*
 * Shows popups one at a time. Each public Show method queues a closure and calls performQueue,
 * which runs the next closure only when no popup is showing. A display method sets the showing
 * flag and delays swiping, then subscribes once to the view's close signal. When the view closes,
 * the caller's callbacks run and afterDisplay clears the flag, ends the swipe delay and starts the
 * next queued popup.
 */
using Account.Views.Connect.Popup;
using Achievements.Models;
using Peldevio.Collections;
using Controllers;
using Peldevio.Gestures;
using Models;
using strange.extensions.injector.api;

namespace Peldevio.Notifications
{
	public class Notifier : INotifier
	{
		private delegate void PopupCall();
		/// <summary>
		/// Set from beforeDisplay until the shown view closes; while it is set, new requests wait
		/// in queuedCalls.
		/// </summary>
		private bool showingPopup;
		private Queue<PopupCall> queuedCalls = new Queue<PopupCall>();
		[Inject] public IInjectionBinder InjectionBinder { get; set; }
		[Inject] public ISwiping Swiping { get; set; }
		public Notifier() { }
		public void ShowNotification(string notificationText, NotificationCallback onExit = null)
		{
			queuedCalls.Add(delegate() { displayNotice(notificationText, onExit); });
			performQueue();
		}
		public void ShowError(Error error, NotificationCallback onExit = null)
		{
			queuedCalls.Add(delegate() { displayError(error, onExit); });
			performQueue();
		}
		public void ShowQuestion(string questionText, string yesButtonLabel = null, string noButtonLabel = null, NotificationCallback onYes = null, NotificationCallback onNo = null)
		{
			queuedCalls.Add(delegate() { displayQuestion(questionText, yesButtonLabel, noButtonLabel, onYes, onNo); });
			performQueue();
		}
		public void ShowAchievement(Achievement achievement, bool withConfetti = false, NotificationCallback onExit = null)
		{
			queuedCalls.Add(delegate() { displayAchievement(achievement, withConfetti, onExit); });
			performQueue();
		}
		public void ShowCriticalError(Error error)
		{
			queuedCalls.Add(delegate() { displayCriticalError(error); });
			performQueue();
		}
		public void ShowGuestPopup()
		{
			queuedCalls.Add(displayGuestPopup);
			performQueue();
		}
		/// <summary>
		/// Starts at most one entry; later entries are started from afterDisplay as each popup
		/// closes. Example: two ShowNotification calls in a row show the first at once and the
		/// second only after the first is closed.
		/// </summary>
		private void performQueue()
		{
			if (showingPopup || queuedCalls.IsEmpty) { return; }
			PopupCall call = queuedCalls.Dequeue();
			call();
		}
		private void displayNotice(string notification, NotificationCallback callback)
		{
			beforeDisplay();
			NotificationView view = NotificationView.CreateInstance();
			// The caller's callback runs before afterDisplay, so it finishes before the next
			// queued popup starts.
			view.CloseSignal.AddOnce(delegate() { if (callback != null) { callback(); } afterDisplay(); });
			view.Init(notification);
			view.Show();
		}
		private void displayQuestion(string question, string yesButtonLabel, string noButtonLabel, NotificationCallback yesCallback, NotificationCallback noCallback)
		{
			beforeDisplay();
			QuestionView view = QuestionView.CreateInstance();
			// An answer of true runs only yesCallback and false runs only noCallback; afterDisplay
			// runs in both cases.
			view.CloseSignal.AddOnce(
				delegate(bool answer) { if (answer) { if (yesCallback != null) { yesCallback(); } } else if (noCallback != null) { noCallback(); } afterDisplay(); }
			);
			view.Init(question, yesButtonLabel, noButtonLabel);
			view.Show();
		}
		private void displayError(Error error, NotificationCallback callback)
		{
			beforeDisplay();
			ErrorView view = ErrorView.CreateInstance();
			view.CloseSignal.AddOnce(
				delegate() { if (callback != null) { callback(); } afterDisplay(); }
			);
			view.Init(error);
			view.Show();
		}
		private void displayCriticalError(Error error)
		{
			beforeDisplay();
			ErrorView view = ErrorView.CreateInstance();
			// afterDisplay runs first, so a queued popup can start before OnDisconnect is called.
			view.CloseSignal.AddOnce(
				delegate() { afterDisplay(); InjectionBinder.GetInstance<IDisconnectController>().OnDisconnect(); }
			);
			view.Init(error);
			view.Show();
		}
		private void displayAchievement(Achievement achievement, bool withConfetti, NotificationCallback callback)
		{
			// A seen achievement shows nothing; because the showing flag stays unset, performQueue
			// moves straight on to the next entry.
			if (achievement.seen) { performQueue(); return; }
			beforeDisplay();
			AchievementView view = AchievementView.CreateInstance();
			view.CloseSignal.AddOnce(delegate() { if (callback != null) { callback(); } afterDisplay(); });
			view.Init(achievement, withConfetti);
			view.Show();
		}
		private void displayGuestPopup()
		{
			beforeDisplay();
			GuestPopupView view = GuestPopupView.CreateInstance();
			view.CloseSignal.AddOnce(delegate() { afterDisplay(); });
			view.Init();
			view.Show();
		}
		/// <summary>
		/// Passes this notifier to Swiping.Delay, and finishSwiping passes the same object to
		/// Finish.
		/// </summary>
		private void beforeDisplay() { showingPopup = true; delaySwiping(); }
		/// <summary>
		/// The flag must be cleared before performQueue, or the next queued popup would stay
		/// blocked.
		/// </summary>
		private void afterDisplay() { showingPopup = false; finishSwiping(); performQueue(); }
		private void delaySwiping() { Swiping.Delay(this); }
		private void finishSwiping() { Swiping.Finish(this); }
	}
}
