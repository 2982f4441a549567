/*
 * Shows one product row in the shop. The shop type stored by setShopType decides which button is
 * visible and where the price text comes from, so it must be set before useIAPType or updatePrice
 * is called. The other methods fill in the description, the icon and the visibility of the
 * purchase note.
 */
using UnityEngine;
using UnityEngine.UI;

public class VALVONIXShopProductUI : VALVONIXObjectPool {


	public Text mDesc;
	public Text mIAPNote;
	public Text mPricevalue;
	public Image mImage;
	public Button mBuyButton;
	public Button mAdsButton;
	public eShopType mShopType;

	public void setShopType (eShopType shopType)
	{
		mShopType = shopType;
	}

	public void useIAPType ()
	{
		// Ad-reward types show only the ad button and purchase types show only the buy button. An
		// unlisted type leaves both buttons as they are.
		switch (mShopType) {
		case eShopType.eShopTypeWatchADSTime:
			mBuyButton.gameObject.SetActive (false);
			mAdsButton.gameObject.SetActive (true);
			break;

		case eShopType.eShopTypeWatchADSFind:
			mBuyButton.gameObject.SetActive (false);
			mAdsButton.gameObject.SetActive (true);
			break;

		case eShopType.eShopTypeBUYFind10x:
			mBuyButton.gameObject.SetActive (true);
			mAdsButton.gameObject.SetActive (false);
			break;

		case eShopType.eShopTypeBuyFind30x:
			mBuyButton.gameObject.SetActive (true);
			mAdsButton.gameObject.SetActive (false);
			break;

		case eShopType.eShopTypeWatchADSShuffle:
			mBuyButton.gameObject.SetActive (false);
			mAdsButton.gameObject.SetActive (true);
			break;

		case eShopType.eShopTypeBuyShuffle10x:
			mBuyButton.gameObject.SetActive (true);
			mAdsButton.gameObject.SetActive (false);
			break;

		case eShopType.eShopTypeBuyShuffle30x:
			mBuyButton.gameObject.SetActive (true);
			mAdsButton.gameObject.SetActive (false);
			break;
		case eShopType.eShopTypeRemoveAds:
			mBuyButton.gameObject.SetActive (true);
			mAdsButton.gameObject.SetActive (false);
			break;
		default:
			break;

		}
	}

	public void updateImage (string imageName)
	{
		// Loads the sprite from Resources under "Art/". Resources.Load returns null when no sprite
		// has that name.
		mImage.sprite = Resources.Load<Sprite> ("Art/" + imageName);
	}

	public void updatePrice ()
	{
		// Ad rows show no price. Purchase rows ask the IAP manager for the price string every time
		// this runs, so calling it again re-reads the price.
		switch (mShopType) {
		case eShopType.eShopTypeWatchADSTime:
			mPricevalue.text = string.Empty;
			break;

		case eShopType.eShopTypeWatchADSFind:
			mPricevalue.text = string.Empty;
			break;

		case eShopType.eShopTypeBUYFind10x:
			mPricevalue.text = VALVONIXUnityIAPManager.Instance.fetchPrice (eIAPStoreType.eIAPStoreTypeFind10x);
			break;

		case eShopType.eShopTypeBuyFind30x:
			mPricevalue.text = VALVONIXUnityIAPManager.Instance.fetchPrice (eIAPStoreType.eIAPStoreTypeFind30x);
			break;

		case eShopType.eShopTypeWatchADSShuffle:
			mPricevalue.text = string.Empty;
			break;

		case eShopType.eShopTypeBuyShuffle10x:
			mPricevalue.text = VALVONIXUnityIAPManager.Instance.fetchPrice (eIAPStoreType.eIAPStoreTypeShuffle10x);
			break;

		case eShopType.eShopTypeBuyShuffle30x:
			mPricevalue.text = VALVONIXUnityIAPManager.Instance.fetchPrice (eIAPStoreType.eIAPStoreTypeShuffle30x);
			break;
		case eShopType.eShopTypeRemoveAds:
			mPricevalue.text = VALVONIXUnityIAPManager.Instance.fetchPrice (eIAPStoreType.eIAPStoreTypeRemoveAds);
			break;

		default:
			break;


		}
	}

	public void updateDesc (string desc)
	{
		mDesc.text = desc;
	}

	/// <summary>
	/// Shows the note text. The shop enables it only on the consumable find and shuffle purchases.
	/// </summary>
	public void useNote()
	{
		mIAPNote.gameObject.SetActive (true);
	}

	public void disableNote ()
	{
		mIAPNote.gameObject.SetActive (false);
	}
}
