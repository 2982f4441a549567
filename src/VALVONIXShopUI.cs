/*
 * Builds the shop panel once in Start. It creates eight product rows, records each row's starting
 * anchored position, and sets up row i as shop type i, giving each row its description, icon,
 * price and a click listener that calls the ads or IAP manager. updateShopPanel runs from Start
 * and again on every show. It hides the time-ad row in relax mode, moves the visible rows into the
 * recorded slots in order, and resizes the scroll content to fit. show stops the game timer and
 * shows the banner; CloseButtonPressed restarts the timer and hides the banner.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class VALVONIXShopUI : VALVONIXPanelUI<VALVONIXObjectPool> {

	public List<Vector2> mPosArray = new List<Vector2> ();

	public override void Start ()
	{
		base.Start ();
		// The count of eight matches the eight shop types handled in the switch below.
		createProductView (8, ePanelScroolType.ePanelScroolTypeVerticalBottom, 80f, 1, 25f);



		for (int i = 0; i < mProductArray.Count; i++) {
			VALVONIXShopProductUI _product = mProductArray [i] as VALVONIXShopProductUI;
			// Captured before any reordering, so mPosArray[k] is always the k-th slot of the
			// original layout.
			mPosArray.Add (_product.GetComponent<RectTransform> ().anchoredPosition);

			// The row index is cast straight to a shop type, so row order follows enum order. An
			// index that matches no case falls to default and its row stays unconfigured.
			switch ((eShopType)i) {
			case eShopType.eShopTypeWatchADSTime:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Watch ads to get 3 minutes longer");
				_product.updatePrice ();
				_product.updateImage ("WatchAdsTimeIcon");
				_product.useIAPType ();
				// Listeners are added only here. Start runs once per component, so each button
				// gets a single listener.
				_product.mAdsButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
					VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mVideoReward.show(eVideoRewardType.eVideoRewardWatchTime);
					VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackTimeVideoReward();
				});

				break;

			case eShopType.eShopTypeWatchADSFind:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Watch ads to get 2x finds");
				_product.updatePrice ();
				_product.updateImage ("WatchAdsFindIcon");
				_product.useIAPType ();
				_product.mAdsButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
					VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mVideoReward.show(eVideoRewardType.eVideoRewardWatchFind);
					VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackFindVideoReward();
				});
				break;

			case eShopType.eShopTypeBUYFind10x:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Get 10x finds to solve more faster");
				_product.updatePrice ();
				_product.updateImage ("Find10xIcon");
				_product.useIAPType ();
				// The note is enabled only for consumable purchases, not for ad rewards or ad
				// removal.
				_product.useNote ();
				_product.mBuyButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
					VALVONIXSingletonClass<VALVONIXUnityIAPManager>.Instance.buyConsumableWithIapType(eIAPStoreType.eIAPStoreTypeFind10x);
				});
				break;

			case eShopType.eShopTypeBuyFind30x:

				_product.setShopType ((eShopType)i);
				_product.updateDesc("Get 30x finds to become onet master");
				_product.updatePrice ();
				_product.updateImage ("Find30xIcon");
				_product.useIAPType ();
				_product.useNote ();
				_product.mBuyButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

					VALVONIXSingletonClass<VALVONIXUnityIAPManager>.Instance.buyConsumableWithIapType(eIAPStoreType.eIAPStoreTypeFind30x);
				});
				break;
			case eShopType.eShopTypeWatchADSShuffle:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Watch ads to get 2x shuffle");
				_product.updatePrice ();
				_product.updateImage ("WatchAdsShuffleIcon");
				_product.useIAPType ();
				_product.mAdsButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
					VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mVideoReward.show(eVideoRewardType.eVideoRewardWatchShuffle);
					VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackShuffleVideReward();
				});


				break;

			case eShopType.eShopTypeBuyShuffle10x:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Get 10x Shuffles to find more easy pairs");
				_product.updatePrice ();
				_product.updateImage ("Shuffle10xIcon");
				_product.useIAPType ();
				_product.useNote ();
				_product.mBuyButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

					VALVONIXSingletonClass<VALVONIXUnityIAPManager>.Instance.buyConsumableWithIapType(eIAPStoreType.eIAPStoreTypeShuffle10x);
				});
				break;
			case eShopType.eShopTypeBuyShuffle30x:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Get 30x Shuffles to find more easy pairs");
				_product.updatePrice ();
				_product.updateImage ("Shuffle30xIcon");
				_product.useIAPType ();
				_product.useNote ();
				_product.mBuyButton.onClick.AddListener (delegate {
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

					VALVONIXSingletonClass<VALVONIXUnityIAPManager>.Instance.buyConsumableWithIapType(eIAPStoreType.eIAPStoreTypeShuffle30x);
				});

				break;
			case eShopType.eShopTypeRemoveAds:
				_product.setShopType ((eShopType)i);
				_product.updateDesc("Remove ads from game");
				_product.updatePrice ();
				_product.updateImage ("RemoveAdsIcon");
				_product.useIAPType ();
				_product.mBuyButton.onClick.AddListener (delegate {
					// Ad removal goes through the non-consumable purchase path, and here the sound
					// plays after the purchase call instead of before it.
					VALVONIXSingletonClass<VALVONIXUnityIAPManager>.Instance.buyNonConsumableWithIapType(eIAPStoreType.eIAPStoreTypeRemoveAds);
					VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

				});

				break;
			default:
				break;
			}

		}
		updateShopPanel ();
	}

	public void updateShopPanel ()
	{
		// Relax mode hides the row that rewards extra time. Every other mode shows all rows.
		if (VALVONIXBoardManager.Instance.mModeType == eModeType.eModeTypeRelax) {

			List<VALVONIXShopProductUI> _showArray = new List<VALVONIXShopProductUI> ();
			for (int i = 0; i < mProductArray.Count; i++) {
				VALVONIXShopProductUI _product = mProductArray [i] as VALVONIXShopProductUI;
				if (_product.mShopType != eShopType.eShopTypeWatchADSTime) {
					_product.gameObject.SetActive (true);
					_showArray.Add (_product);
				} else {
					_product.gameObject.SetActive (false);
				}
			}
			// Visible rows fill slots 0 to n-1 in row order. For example, if the time row held
			// slot 0, the find-ad row moves from slot 1 to slot 0, and the seven visible rows take
			// slots 0 through 6.
			for (int i = 0; i < _showArray.Count; i++) {

				VALVONIXShopProductUI _product = _showArray [i];
				RectTransform _rt = _product.GetComponent<RectTransform> ();
				_product.gameObject.SetActive (true);

				// Prices are re-read on every refresh, so a row that showed an empty or stale
				// price is updated when the shop opens.
				_product.updatePrice ();
				_rt.anchoredPosition = mPosArray [i];

			}
			// Content height is rows × (mRT height + 25) + half the mRT height + 80. With an mRT
			// height of 100 and seven rows, that gives 7 × 125 + 50 + 80 = 1005; eight rows give
			// 1130.
			mProductList.sizeDelta = new Vector2 (mProductList.sizeDelta.x, _showArray.Count * (mRT.sizeDelta.y + 25.0f) + 1 * mRT.sizeDelta.y * 0.5f + 80.0f);
		} else {
			// Outside relax mode, every row returns to its original slot, which undoes any earlier
			// reordering from relax mode.
			for (int i = 0; i < mProductArray.Count; i++) {

				VALVONIXShopProductUI _product = mProductArray [i] as VALVONIXShopProductUI;
				RectTransform _rt = _product.GetComponent<RectTransform> ();
				_product.gameObject.SetActive (true);

				_product.updatePrice ();
				_rt.anchoredPosition = mPosArray [i];

			}
			mProductList.sizeDelta = new Vector2 (mProductList.sizeDelta.x, mProductArray.Count * (mRT.sizeDelta.y + 25.0f) + 1 * mRT.sizeDelta.y * 0.5f + 80.0f);
		}
	}

	public override void show ()
	{
		base.show ();

		// The game timer is paused while the shop is open and restarted in CloseButtonPressed.
		VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mIsStartCount = false;
		updateShopPanel ();
		VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mBanner.show();
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.stopTimeTicking();
		VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackOpenIAP();
	}

	public override void CloseButtonPressed ()
	{
		base.CloseButtonPressed ();
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
		// Restarts the timer that show paused.
		VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mIsStartCount = true;
		VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mBanner.hide();
	}





}
