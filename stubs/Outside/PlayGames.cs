// Stand-in for Google Play Games (GooglePlayGames): the local player signs in at once; scores, achievements and boards are printed.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }

            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public string Email { get { return string.Empty; } }

        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        public ILocalUser localUser { get { return user; } }

        /// <summary>
        /// Ignores the configuration; the real plugin builds its client from it, saved games
        /// included.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null) instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Does nothing here; the real call signs the player out.
        /// </summary>
        public void SignOut() { }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("[gpgs] score " + score + " to " + board);
            if (callback != null) callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("[gpgs] achievement " + achievementID + " " + progress);
            if (callback != null) callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("[gpgs] leaderboard shown");
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("[gpgs] achievements shown");
        }
    }
}
