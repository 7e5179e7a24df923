// Stand-in for the Google Play Games plugin and Unity's Social API (GooglePlayGames, .BasicApi,
// UnityEngine.Social, .SocialPlatforms): no service; it keeps the best score of each leaderboard.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        public Dictionary<string, long> scores = new Dictionary<string, long>();
        bool signedIn;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static void Activate() => Social.Active = instance;

        public ILocalUser localUser => this;

        // Signs this device's player in, answering on the next frame.
        public void Authenticate(Action<bool> callback) => Engine.Later(null, 0, 0, () => callback(signedIn = true));

        /// <summary>
        /// Unlike the Play Games service, nothing is sent: the score is stored only while signed in
        /// and above the board's kept score, and the callback gets the sign-in state.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!scores.ContainsKey(board) || scores[board] < score)) scores[board] = score;
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> s in scores) Debug.Log("Leaderboard " + s.Key + ": " + s.Value);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}
