// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a banner view. Loads succeed; Show and Hide say whether it is on screen.
namespace GoogleMobileAds.Api
{
	public class BannerView : AdView<BannerView>
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId, adSize.ToString (), position)
		{
		}

		public void Destroy ()
		{
			IsVisible = false;
			mIsDestroyed = true;
			Instances.Remove (this);
			Log ("Destroy: off screen");
		}
	}
}
