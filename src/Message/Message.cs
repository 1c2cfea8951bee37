/*
 * Groups string constants into one static class per feature, so callers write names such as
 * Challenge.Get or Packs.OpenPack instead of repeating literals. Because these are const fields,
 * each value is compiled into the code that references it, so changing a string means rebuilding
 * those callers as well. Every value is lowercase snake_case except Connection.__AnyMessage__.
 */
namespace Message
{
    #region Achievements
    /// <summary>
    /// Achievements and CollectorsTeam share their names with other namespaces of the program.
    /// Inside namespace Message, C# name lookup finds the static classes here first, so code in
    /// this namespace that means those namespaces must qualify them, for example with global::.
    /// </summary>
    public static class Achievements
    {
        public const string ReceivedAchievements = "received_achievements";
    }
    #endregion

    #region Album
    public static class Album
    {
        public const string AlbumProgress = "album_progress";
    }
    #endregion

    #region basic
    public static class Basic
    {
        public const string Init = "init";
        public const string GameConfig = "game_config";
        public const string Poll = "poll";
        public const string Log = "log";
        public const string PollInterval = "poll_interval";
        public const string OwnUserInfo = "own_user_info";
    }
    #endregion

    #region Challenges

    public static class Challenge
    {
        public const string Summary = "challenge_summary";
        public const string Get = "challenge_get";
        public const string Action = "challenge_action";

        /// <summary>
        /// The check-in and status names come in parallel pairs for stickers and achievements, and
        /// all of them carry the challenge_ prefix.
        /// </summary>
        public const string CheckInSticker = "challenge_checkin_sticker";
        public const string GetStickerStatus = "challenge_get_sticker_status";

        public const string CheckInAchievement = "challenge_checkin_achievement";
        public const string GetAchievementStatus = "challenge_get_achievement_status";
    }
    #endregion

    #region CollectorsTeam

    public static class CollectorsTeam
    {
        public const string TeamInfo = "team_info";
        public const string CreateTeam = "create_team";
        public const string JoinTeam = "join_team";
        public const string UpdateTeam = "update_team";
        public const string LeaveTeam = "leave_team";
        public const string KickFromTeam = "kick_from_team";
        public const string UpdateTeamMessages = "update_team_messages";
        public const string DeleteTeamMessage = "delete_team_message";
    }
    #endregion

    #region Connection
    public static class Connection
    {
        public const string Error = "connection_error";
        public const string Ready = "ready";
        /// <summary>
        /// Unlike every other value in this file, this one uses double underscores and mixed case,
        /// so it cannot equal any of the snake_case names here.
        /// </summary>
        public const string __AnyMessage__ = "__AnyMessage__";
    }
    #endregion

    #region DailyPacks
    public static class DailyPacks
    {
        public const string DailyPacksStatus = "daily_packs_status";
        public const string ReceiveDailyPacks = "receive_daily_packs";
    }
    #endregion

    #region OneToOneSwap
    public static class OneToOneSwap
    {
        /// <summary>
        /// After the onetooneswap_ prefix, the words in this group are joined without separators,
        /// as in onetooneswap_receiverequest.
        /// </summary>
        public const string Hub = "onetooneswap_hub";
        public const string ReceiveRequest = "onetooneswap_receiverequest";

        /// <summary>
        /// This class is nested, so its members are referenced as OneToOneSwap.CreateRequest.Create
        /// and OneToOneSwap.CreateRequest.GetConfig. Both values share the
        /// onetooneswap_createrequest_ prefix.
        /// </summary>
        public static class CreateRequest
        {
            public const string Create = "onetooneswap_createrequest_create";
            public const string GetConfig = "onetooneswap_createrequest_getconfig";
        }

    }
    #endregion

    #region Packs
    public static class Packs
    {
        public const string ReceivedPacks = "received_packs";
        public const string ReceivedStickers = "received_stickers";
        public const string UnlockPack = "unlock_pack";
        public const string OpenPack = "open_pack";
    }
    #endregion

    #region news
    public static class NewsStand
    {
        public const string News = "news";
    }
    #endregion

    #region quiz
    public static class Quiz
    {
        public const string ReceivedQuiz = "received_quiz";
        public const string GetQuiz = "get_quiz";
        public const string AnswerQuiz = "answer_quiz";
    }
    #endregion

    #region Rankings
    public static class Rankings
    {
        public const string Ranking = "ranking";
    }
    #endregion

    #region Scan
    public static class Scan
    {
        public const string Object = "scan_object";
    }
    #endregion
}
