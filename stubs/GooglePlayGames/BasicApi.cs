// Stand-in for Google Play Games (GooglePlayGames.BasicApi): client configuration, status codes and player stats.
namespace GooglePlayGames.BasicApi
{
    /// <summary>The client configuration; the game asks for the default one and nothing in it is read here.</summary>
    public class PlayGamesClientConfiguration
    {
        private PlayGamesClientConfiguration()
        {
        }

        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    /// <summary>
    /// Status of a call. Successes are zero or below (a cached answer is below Success), so
    /// `code <= Success` means the call succeeded; failures are positive.
    /// </summary>
    public enum CommonStatusCodes
    {
        SuccessCached = -1,
        Success = 0,
        SignInRequired = 4,
        NetworkError = 7
    }

    /// <summary>Figures about the local player; DaysSinceLastPlayed is -1 when unknown.</summary>
    public class PlayerStats
    {
        internal PlayerStats(int daysSinceLastPlayed)
        {
            DaysSinceLastPlayed = daysSinceLastPlayed;
        }

        public int DaysSinceLastPlayed { get; private set; }

        public bool HasDaysSinceLastPlayed()
        {
            return DaysSinceLastPlayed >= 0;
        }
    }
}
