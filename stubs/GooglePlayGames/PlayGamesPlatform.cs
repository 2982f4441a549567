// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): the platform behind Social for a local player; scores and achievements are kept and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// Plays the Play Games service on this machine. Reports are accepted only while the local
    /// player is signed in; accepted ones are kept in ReportedScores, AchievementProgress and
    /// AchievementSteps and printed. The instance is dropped when the host resets the scene.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesClientConfiguration sConfiguration;
        private static PlayGamesPlatform sInstance;

        private readonly PlayGamesClientConfiguration mConfiguration;
        private readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();

        static PlayGamesPlatform()
        {
            EngineHost.ResetAll += ResetState;
        }

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            mConfiguration = configuration;
        }

        public static bool DebugLogEnabled { get; set; }

        /// <summary>The platform; made with the initialized configuration (or a default one) on first use.</summary>
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new PlayGamesPlatform(sConfiguration ?? new PlayGamesClientConfiguration.Builder().Build());
                }
                return sInstance;
            }
        }

        /// <summary>Every accepted ReportScore, in order: (leaderboard id, score).</summary>
        public List<(string Leaderboard, long Score)> ReportedScores { get; } = new List<(string Leaderboard, long Score)>();

        /// <summary>Highest progress reported for each achievement (100 or more means unlocked).</summary>
        public Dictionary<string, double> AchievementProgress { get; } = new Dictionary<string, double>();

        /// <summary>Total steps added by IncrementAchievement for each achievement.</summary>
        public Dictionary<string, int> AchievementSteps { get; } = new Dictionary<string, int>();

        public ILocalUser localUser
        {
            get { return mLocalUser; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (sInstance != null)
            {
                Log("InitializeInstance: already initialized, the configuration is ignored");
                return;
            }
            sConfiguration = configuration;
            Log("InitializeInstance");
        }

        /// <summary>Makes the platform Social.Active and returns it.</summary>
        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = Instance;
            Social.Active = platform;
            Log("Activate: Social.Active is Play Games (debug log " + (DebugLogEnabled ? "on" : "off") + ")");
            return platform;
        }

        public void SignOut()
        {
            Log("SignOut");
            mLocalUser.SignOut();
        }

        /// <summary>
        /// Nothing goes to a server. The value is kept in memory only when higher than the one
        /// already kept for that id (30 then 20 keeps 30), and the callback runs before this method
        /// returns.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!mLocalUser.authenticated)
            {
                Log("ReportProgress " + achievementID + " " + progress + " refused: not signed in");
                Answer(callback, false);
                return;
            }
            double kept;
            if (!AchievementProgress.TryGetValue(achievementID, out kept) || progress > kept)
            {
                kept = progress;
                AchievementProgress[achievementID] = kept;
            }
            Log("ReportProgress " + achievementID + " " + progress + " (kept " + kept + (kept >= 100.0 ? ", unlocked)" : ")"));
            Answer(callback, true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (!mLocalUser.authenticated || steps <= 0)
            {
                Log("IncrementAchievement " + achievementID + " by " + steps + " refused: " + (steps <= 0 ? "steps must be positive" : "not signed in"));
                Answer(callback, false);
                return;
            }
            int total;
            AchievementSteps.TryGetValue(achievementID, out total);
            total += steps;
            AchievementSteps[achievementID] = total;
            Log("IncrementAchievement " + achievementID + " by " + steps + " (total " + total + ")");
            Answer(callback, true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!mLocalUser.authenticated)
            {
                Log("ReportScore " + score + " to " + board + " refused: not signed in");
                Answer(callback, false);
                return;
            }
            ReportedScores.Add((board, score));
            Log("ReportScore " + score + " to " + board + " (best " + BestScore(board) + ")");
            Answer(callback, true);
        }

        /// <summary>
        /// Only prints a count here; the real platform opens the Play Games achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            if (!mLocalUser.authenticated)
            {
                Log("ShowAchievementsUI: not signed in");
                return;
            }
            Log("ShowAchievementsUI: " + AchievementProgress.Count + " achievements with progress, " + AchievementSteps.Count + " with steps");
        }

        /// <summary>
        /// Only prints; the real platform opens the Play Games leaderboards screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            if (!mLocalUser.authenticated)
            {
                Log("ShowLeaderboardUI: not signed in");
                return;
            }
            Log("ShowLeaderboardUI: all leaderboards (" + ReportedScores.Count + " scores reported)");
        }

        /// <summary>
        /// Only prints the best score kept here, which is 0 when none was reported, since a
        /// negative score never beats the starting 0. The real platform opens that leaderboard's
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardID)
        {
            if (!mLocalUser.authenticated)
            {
                Log("ShowLeaderboardUI " + leaderboardID + ": not signed in");
                return;
            }
            Log("ShowLeaderboardUI " + leaderboardID + " (best " + BestScore(leaderboardID) + ")");
        }

        private long BestScore(string board)
        {
            long best = 0;
            foreach (var reported in ReportedScores)
            {
                if (reported.Leaderboard == board && reported.Score > best)
                {
                    best = reported.Score;
                }
            }
            return best;
        }

        private static void Answer(Action<bool> callback, bool success)
        {
            if (callback != null)
            {
                callback(success);
            }
        }

        internal static void Log(string message)
        {
            Debug.Log("[PlayGames] " + message);
        }

        private static void ResetState()
        {
            sInstance = null;
            sConfiguration = null;
            DebugLogEnabled = false;
        }
    }
}
