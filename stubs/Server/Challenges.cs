// Stand-in for the game's backend (not available here): challenges with their tasks, participation, terms, the summary and sticker and achievement check-ins.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    /// <summary>
    /// A task as the client reads it ("album", "code" or "custom"), the sticker or achievement
    /// whose check-in does it, and each user's progress.
    /// </summary>
    public sealed class ChallengeTask
    {
        public Dictionary<string, object> Task;
        public long Sticker = -1;
        public string Achievement;
        public long Needed = 1;
        public readonly Dictionary<Account, long> Done = new Dictionary<Account, long>();

        public bool CompletedBy(Account account) => Done.GetValueOrDefault(account) >= Needed;
    }

    /// <summary>Running while seconds are left; every user is at level 1.</summary>
    public sealed class Challenge
    {
        public string Uid, Label, Description;
        public long SecondsLeft = 3 * 86400, MinLevel = 1;
        public bool NeedsTerms;
        public Dictionary<string, object> Prize;
        public List<ChallengeTask> Tasks = new List<ChallengeTask>();
        public readonly HashSet<Account> Participants = new HashSet<Account>(), AcceptedTerms = new HashSet<Account>();

        public bool Running => SecondsLeft > 0;
        public bool CompletedBy(Account account) => Tasks.All(t => t.CompletedBy(account));
    }

    public sealed partial class State
    {
        public readonly List<Challenge> Challenges = new List<Challenge>
        {
            new Challenge
            {
                Uid = "summer", Label = "Summer challenge", Description = "Check in sticker 12 and enter three codes.", NeedsTerms = true,
                Prize = new Dictionary<string, object> { { "label", "Signed ball" }, { "description", "A ball signed by the whole team." } },
                Tasks =
                {
                    new ChallengeTask { Task = Pair("album", Pair("sticker", 12L)), Sticker = 12 },
                    new ChallengeTask { Task = Pair("code", Pair("multi_codes", Pair("amount", 3L))), Needed = 3 },
                },
            },
            new Challenge
            {
                Uid = "winter", Label = "Winter challenge", Description = "Check in the Explorer achievement.", SecondsLeft = 10 * 86400, MinLevel = 5,
                Tasks = { new ChallengeTask { Task = Pair("custom", new Dictionary<string, object> { { "label", "Check in the Explorer achievement" }, { "requires_achievement_checkin", true } }), Achievement = "explorer" } },
            },
        };

        private static Dictionary<string, object> Pair(string key, object value) => new Dictionary<string, object> { { key, value } };
    }

    public sealed partial class GameServer
    {
        private void ChallengeHandlers()
        {
            Handlers["challenge_get"] = (session, data) => Challenger(session, account =>
            {
                var uid = (string)data["challenge_uid"];
                var challenge = uid == null ? State.Challenges.FirstOrDefault(c => c.Running) : State.Challenges.Find(c => c.Uid == uid);
                if (uid != null && challenge == null) return Error("challenge.unknown");
                var reply = new Dictionary<string, object> { { "available_challenges", State.Challenges.Select(c => c.Uid).ToList() } };
                if (challenge != null) reply["challenge"] = ChallengeJson(challenge, account);
                return reply;
            });
            Handlers["challenge_action"] = (session, data) => Challenger(session, account =>
            {
                var challenge = State.Challenges.Find(c => c.Uid == (string)data["challenge_uid"]);
                if (challenge == null) return Error("challenge.unknown");
                if ((bool?)data["accept_terms"] == true) challenge.AcceptedTerms.Add(account);
                if ((bool?)data["accept_terms"] == false) challenge.AcceptedTerms.Remove(account);
                if ((bool?)data["participate"] == true)
                {
                    if (!CanParticipate(challenge, account)) return Error("challenge.cannot_participate");
                    challenge.Participants.Add(account);
                }
                return new Dictionary<string, object>();
            });
            Handlers["challenge_summary"] = (session, data) => Challenger(session, account => new Dictionary<string, object>
            {
                { "has_just_completed_challenge", State.Challenges.Any(c => c.Running && c.Participants.Contains(account) && c.CompletedBy(account)) },
                { "has_new_challenge", State.Challenges.Any(c => c.Running && !c.Participants.Contains(account)) },
                { "num_available_challenges", (long)State.Challenges.Count(c => c.Running) },
            });
            Handlers["challenge_get_sticker_status"] = (session, data) => Challenger(session, account =>
                CheckInStatus(((JsonArray)data["stickers"]).Select(n => (object)(long)n), (t, id) => t.Sticker == (long)id, account));
            Handlers["challenge_get_achievement_status"] = (session, data) => Challenger(session, account =>
                CheckInStatus(((JsonArray)data["achievements"]).Select(n => (object)(string)n), (t, uid) => t.Achievement == (string)uid, account));
            Handlers["challenge_checkin_sticker"] = (session, data) => Challenger(session, account => ChallengeCheckIn(t => t.Sticker == (long)data["sticker"], account));
            Handlers["challenge_checkin_achievement"] = (session, data) => Challenger(session, account => ChallengeCheckIn(t => t.Achievement == (string)data["achievement"], account));
        }

        private object Challenger(Session session, System.Func<Account, object> handle)
        {
            var account = AccountOf(session);
            return account == null ? Error("session.unknown") : handle(account);
        }

        private static bool CanParticipate(Challenge challenge, Account account)
        {
            return challenge.Running && challenge.MinLevel <= 1 && (!challenge.NeedsTerms || challenge.AcceptedTerms.Contains(account));
        }

        /// <summary>The task of a running challenge the user takes part in that the matcher picks.</summary>
        private ChallengeTask ChallengeTaskOf(System.Func<ChallengeTask, bool> match, Account account)
        {
            return State.Challenges.Where(c => c.Running && c.Participants.Contains(account)).SelectMany(c => c.Tasks).FirstOrDefault(match);
        }

        /// <summary>{status: [[id, needed_for_challenge, already_checked_in]…]}</summary>
        private object CheckInStatus(IEnumerable<object> ids, System.Func<ChallengeTask, object, bool> match, Account account)
        {
            var status = ids.Select(id =>
            {
                var task = ChallengeTaskOf(t => match(t, id), account);
                return new List<object> { id, task != null, task != null && task.CompletedBy(account) };
            });
            return new Dictionary<string, object> { { "status", status.ToList() } };
        }

        private object ChallengeCheckIn(System.Func<ChallengeTask, bool> match, Account account)
        {
            var task = ChallengeTaskOf(match, account);
            if (task == null) return Error("challenge.checkin.not_needed");
            task.Done[account] = task.Needed;
            return new Dictionary<string, object>();
        }

        private static Dictionary<string, object> ChallengeJson(Challenge challenge, Account account)
        {
            var participates = challenge.Participants.Contains(account);
            var termsAccepted = !challenge.NeedsTerms || challenge.AcceptedTerms.Contains(account);
            var requirements = new Dictionary<string, object>
            {
                { "user_can_participate", !participates && CanParticipate(challenge, account) },
                { "user_level", new Dictionary<string, object> { { "current_user_level", 1L }, { "min_level", challenge.MinLevel }, { "fulfilled", challenge.MinLevel <= 1 } } },
            };
            if (challenge.NeedsTerms)
            {
                requirements["accept_terms"] = new Dictionary<string, object> { { "fulfilled", termsAccepted }, { "terms_url", "https://stickeralbum.example/challenges/" + challenge.Uid + "/terms" } };
            }
            var status = new Dictionary<string, object> { { "participates", participates }, { "requirements", requirements } };
            if (challenge.Running) status["running"] = new Dictionary<string, object> { { "seconds_left", challenge.SecondsLeft } };
            else status["over"] = new Dictionary<string, object> { { "fulfilled", participates && challenge.CompletedBy(account) } };
            var json = new Dictionary<string, object>
            {
                { "challenge_uid", challenge.Uid }, { "label", challenge.Label }, { "description", challenge.Description }, { "status", status },
                { "items", challenge.Tasks.Select(t => new Dictionary<string, object>(t.Task) { ["progress"] = new[] { t.Done.GetValueOrDefault(account), t.Needed }, ["completed"] = t.CompletedBy(account) }).ToList() },
            };
            if (challenge.Prize != null) json["prize"] = challenge.Prize;
            return json;
        }
    }
}
