/*
 * Drives the in-game shop through simulated clicks and checks what each purchase grants. An unpaid
 * buy changes nothing and leaves the shop open. A paid find pack adds ten finds that survive a
 * relaunch. A paid ad removal keeps banner, native and interstitial ads hidden.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void AnUnpaidPurchaseGrantsNothing ()
	{
		StartBoard ("Survival");
		Click ("Shop");
		Scene.Step ();
		Assert.Equal ("$0.99", Scene.Canvas.transform.FindChild ("ShopMenu/Scroll/ProductList/ShopRow(Clone) 2/Price").GetComponent<UnityEngine.UI.Text> ().text);
		Click ("ShopRow(Clone) 2/Buy");
		// Row 2 is the find pack and row 7 removes ads, as the paid tests below show.
		Click ("ShopRow(Clone) 7/Buy");
		Assert.Equal (0, VALVONIXGameManager.mGBFindValue);
		Assert.False (VALVONIXGameManager.mGRemoveAds);
		// The board starts with 3 finds shown, so an unchanged count proves no grant.
		Assert.Equal ("3", Text ("FindText"));
		Assert.True (Shown ("ShopMenu"));
	}

	[Fact]
	public void APaidFindPackAddsTenFindsThatAreSaved ()
	{
		StartBoard ("Relax");
		Click ("Shop");
		// Payment is switched on after opening the shop and before clicking Buy.
		StoreStandIn.SetPaidForTests (true);
		Click ("ShopRow(Clone) 2/Buy");
		Assert.Equal (10, VALVONIXGameManager.mGBFindValue);
		// 3 starting finds plus the 10 bought gives 13.
		Assert.Equal ("13", Text ("FindText"));
		Assert.False (Shown ("ShopMenu"));
		Assert.False (VALVONIXGameManager.Instance.mDisableGameTouch);

		// Relaunching shows the ten finds were saved.
		Launch ();
		Assert.Equal (10, VALVONIXGameManager.mGBFindValue);
	}

	[Fact]
	public void PaidRemoveAdsHidesTheBannerAndTheNativeAdForGood ()
	{
		StartBoard ("Relax");
		Click ("Shop");
		Assert.True (BannerView.Instances.Single ().IsVisible);
		StoreStandIn.SetPaidForTests (true);
		Click ("ShopRow(Clone) 7/Buy");
		Assert.True (VALVONIXGameManager.mGRemoveAds);
		Assert.False (BannerView.Instances.Single ().IsVisible);
		Click ("Pause");
		Assert.False (NativeExpressAdView.Instances.Single ().IsVisible);
		Click ("Exit");
		Assert.False (BannerView.Instances.Single ().IsVisible);
		// Exiting the board still shows no interstitial once ads are removed.
		Assert.Equal (0, InterstitialAd.Instances.Single ().ShowCount);
	}
}
