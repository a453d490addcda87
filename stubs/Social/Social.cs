// Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the active platform is a local
// one by default; sign-in always succeeds and reported scores are kept in memory.
// Stand-in-only API: Local.ReportedScores (List<(string board, long score)>, in report order) and
// Local.LeaderboardShown (int, times the leaderboard UI was opened), read through (Local)Social.Active.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        static Social()
        {
            EngineHost.Resetting += () => Active = new Local();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback?.Invoke(true);
            }
        }

        private readonly LocalUser user = new LocalUser();

        public readonly List<(string board, long score)> ReportedScores = new List<(string board, long score)>();
        public int LeaderboardShown { get; private set; }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add((board, score));
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI()
        {
            LeaderboardShown++;
        }
    }
}
