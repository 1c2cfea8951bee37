/*
 * Collects achievements from each "received_achievements" message. Every item joins the full list;
 * an unseen one also joins the unseen queue, raises ReceivedUnseenAchievementSignal and goes to
 * the notifier with MarkAchievementAsSeen as its close callback. ChangedAchievementsSignal fires
 * once, after the whole list.
 */
using System;
using Achievements.Models;
using Peldevio.Collections;
using Peldevio.Notifications;
using Peldevio.Signals;
using Utils.Remote;
using Utils.Remote.Mapping;

namespace Achievements.Controllers
{
    /// <summary>
    /// Keeps the achievements that "received_achievements" brings, {achievements: [{uid, type,
    /// seen}]}. The unseen ones are shown one after the other, with confetti for the types AppConfig
    /// names, and each is marked seen when its popup closes.
    /// </summary>
    public class AchievementController : IAchievementController
    {
        [Inject] public IApi Api { get; set; }
        [Inject] public INotifier Notifier { get; set; }

        public Signal ChangedAchievementsSignal { get; } = new Signal();

        public Signal ReceivedUnseenAchievementSignal { get; } = new Signal();

        public List<Achievement> UnseenAchievements { get; } = new List<Achievement>();

        public List<Achievement> AllAchievements { get; } = new List<Achievement>();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Achievements.ReceivedAchievements, received);
        }

        public void MarkAchievementAsSeen()
        {
            // Takes the oldest queued entry rather than the one whose popup closed; the two match
            // only while popups close in the order they were queued.
            UnseenAchievements.First.seen = true;
            UnseenAchievements.RemoveAt(0);
        }

        public bool Has(string uid)
        {
            return Find(uid) != null;
        }

        public Achievement Find(string ui)
        {
            return AllAchievements.Find(achievement => achievement.uid == ui);
        }

        private void received(ApiResponse response)
        {
            ((List<object>)response.Data["achievements"]).ForEach(item =>
            {
                var data = (Dictionary<string, object>)item;
                var achievement = new Achievement
                {
                    uid = Reader.String(data, "uid", null),
                    type = Reader.String(data, "type", null),
                    seen = Reader.Bool(data, "seen", false)
                };
                AllAchievements.Add(achievement);
                if (achievement.seen) return;
                UnseenAchievements.Add(achievement);
                ReceivedUnseenAchievementSignal.Dispatch();
                // Confetti is chosen when the type is listed in
                // AppConfig.Achievements.TypesWithConfetti; a type not in the list gives IndexOf
                // -1 and so no confetti.
                Notifier.ShowAchievement(achievement, Array.IndexOf(AppConfig.Achievements.TypesWithConfetti, achievement.type) >= 0, MarkAchievementAsSeen);
            });
            ChangedAchievementsSignal.Dispatch();
        }
    }
}
