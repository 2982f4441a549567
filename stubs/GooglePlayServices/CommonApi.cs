// Stand-in for Google Play services (Com.Google.Android.Gms.Common.Api): only the type names that src/Com needs.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}
