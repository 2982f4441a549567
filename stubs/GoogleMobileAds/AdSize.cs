// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): ad sizes.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		// A smart banner spans the screen's width; it has no fixed size, so both values are 0.
		public static readonly AdSize SmartBanner = new AdSize (0, 0, true);

		private readonly int mWidth;
		private readonly int mHeight;
		private readonly bool mIsSmartBanner;

		public AdSize (int width, int height) : this (width, height, false)
		{
		}

		private AdSize (int width, int height, bool isSmartBanner)
		{
			mWidth = width;
			mHeight = height;
			mIsSmartBanner = isSmartBanner;
		}

		public int Width {
			get { return mWidth; }
		}

		public int Height {
			get { return mHeight; }
		}

		public override string ToString ()
		{
			return mIsSmartBanner ? "smart banner" : Width + "x" + Height;
		}
	}
}
