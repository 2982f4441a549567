// Stand-in for Google Play Games (GooglePlayGames.PlayGamesLocalUser): the local player, whose sign-in always succeeds.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// The player on this device. Authenticate signs in at once; SignOut ends the session and
    /// records it as the last time played, which GetStats reports in days.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        private bool mAuthenticated;
        private bool mStatsLoaded;

        internal PlayGamesLocalUser()
        {
        }

        /// <summary>When the player last played before this session (UTC); null for a new player. Tests may set it.</summary>
        public DateTime? LastPlayedUtc { get; set; }

        public bool authenticated
        {
            get { return mAuthenticated; }
        }

        public void Authenticate(Action<bool> callback)
        {
            if (mAuthenticated)
            {
                PlayGamesPlatform.Log("Authenticate: already signed in");
            }
            else
            {
                mAuthenticated = true;
                PlayGamesPlatform.Log("Authenticate: signed in as the local player");
            }
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary>
        /// Answers at once: SignInRequired when signed out, NetworkError without internet,
        /// otherwise Success the first time in a session and SuccessCached after that.
        /// </summary>
        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            CommonStatusCodes code;
            PlayerStats stats;
            if (!mAuthenticated)
            {
                code = CommonStatusCodes.SignInRequired;
                stats = new PlayerStats(-1);
            }
            else if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                code = CommonStatusCodes.NetworkError;
                stats = new PlayerStats(-1);
            }
            else
            {
                code = mStatsLoaded ? CommonStatusCodes.SuccessCached : CommonStatusCodes.Success;
                mStatsLoaded = true;
                stats = new PlayerStats(DaysSinceLastPlayed());
            }
            PlayGamesPlatform.Log("GetStats: " + code + (stats.HasDaysSinceLastPlayed() ? ", days since last played " + stats.DaysSinceLastPlayed : ""));
            if (callback != null)
            {
                callback(code, stats);
            }
        }

        internal void SignOut()
        {
            if (mAuthenticated)
            {
                LastPlayedUtc = DateTime.UtcNow;
            }
            mAuthenticated = false;
            mStatsLoaded = false;
        }

        private int DaysSinceLastPlayed()
        {
            if (!LastPlayedUtc.HasValue)
            {
                return -1;
            }
            double days = (DateTime.UtcNow - LastPlayedUtc.Value).TotalDays;
            return days < 0 ? 0 : (int)Math.Floor(days);
        }
    }
}
