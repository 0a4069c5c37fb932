// Plain stand-ins for the sign-in, leaderboard and achievement services (Unity's Social API with
// its local user, and Google Play Games' platform). Sign-in answers with the outcome the host or a
// test sets, success by default; reports are kept and printed, nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>For the host or a test: the outcome of the next sign-ins.</summary>
        public static bool SignInSucceeds = true;

        /// <summary>What was reported, oldest first.</summary>
        public static readonly List<string> Reports = new List<string>();

        private static readonly LocalUser _user = new LocalUser();

        public static ILocalUser localUser => _user;

        public static void ReportScore(long score, string board, Action<bool> callback) => Report("score " + score + " on " + board, callback);

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Report("progress " + progress + " on " + achievementID, callback);

        private static void Report(string what, Action<bool> callback)
        {
            Reports.Add(what);
            Console.WriteLine("Social: reported " + what);
            callback(_user.authenticated);
        }

        internal static void Reset()
        {
            SignInSucceeds = true;
            Reports.Clear();
            _user.authenticated = false;
        }

        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = SignInSucceeds;
                Console.WriteLine("Social: sign-in " + (authenticated ? "succeeded" : "failed"));
                callback(authenticated);
            }
        }
    }
}

namespace GooglePlayGames
{
    using UnityEngine;

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate() => Instance;

        public void ShowAchievementsUI() => Show("Achievements", Social.Reports.Where(r => r.StartsWith("progress")));

        public void ShowLeaderboardUI(string leaderboardId) => Show("Leaderboard " + leaderboardId, Social.Reports.Where(r => r.EndsWith(" on " + leaderboardId)));

        private static void Show(string title, IEnumerable<string> lines) =>
            Console.WriteLine(title + ": " + (lines.Any() ? string.Join("; ", lines) : "nothing reported"));
    }
}
