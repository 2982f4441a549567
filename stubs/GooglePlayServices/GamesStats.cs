// Stand-in for Google Play services (Com.Google.Android.Gms.Games.Stats): only the type name that src/Com needs.
namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
