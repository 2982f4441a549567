// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a native express ad view. Loads succeed; Show and Hide say whether it is on screen.
namespace GoogleMobileAds.Api
{
	public class NativeExpressAdView : AdView<NativeExpressAdView>
	{
		public NativeExpressAdView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId, adSize.Width + "x" + adSize.Height, position)
		{
		}
	}
}
