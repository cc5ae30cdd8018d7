// Stand-ins for the Google Play Services and Google Mobile Ads types that src/Com and
// src/GoogleMobileAds name: empty types, so that those files build.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd { }
}
