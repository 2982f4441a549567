using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the shop's products through Unity IAP. Each eIAPStoreType is one store product; a
/// delivered purchase is granted by JFKIAPManager.
/// </summary>
public class VALVONIXUnityIAPManager : VALVONIXSingletonClass<VALVONIXUnityIAPManager>, IStoreListener {

	private const string PRODUCT_FIND_10X = "com.zennelix.onetfruit.find10x";
	private const string PRODUCT_FIND_30X = "com.zennelix.onetfruit.find30x";
	private const string PRODUCT_SHUFFLE_10X = "com.zennelix.onetfruit.shuffle10x";
	private const string PRODUCT_SHUFFLE_30X = "com.zennelix.onetfruit.shuffle30x";
	private const string PRODUCT_REMOVE_ADS = "com.zennelix.onetfruit.removeads";

	private IStoreController mStoreController;
	private IExtensionProvider mStoreExtensionProvider;

	private Dictionary<eIAPStoreType, string> mProductIdDict = new Dictionary<eIAPStoreType, string> {
		{ eIAPStoreType.eIAPStoreTypeFind10x, PRODUCT_FIND_10X },
		{ eIAPStoreType.eIAPStoreTypeFind30x, PRODUCT_FIND_30X },
		{ eIAPStoreType.eIAPStoreTypeShuffle10x, PRODUCT_SHUFFLE_10X },
		{ eIAPStoreType.eIAPStoreTypeShuffle30x, PRODUCT_SHUFFLE_30X },
		{ eIAPStoreType.eIAPStoreTypeRemoveAds, PRODUCT_REMOVE_ADS },
	};

	/// <summary>
	/// Registers the products in Awake, so prices can be ready before the shop rows are built in
	/// their Start.
	/// </summary>
	public override void Awake () {
		base.Awake ();
		initializePurchasing ();
	}

	private bool isInitialized () {
		return mStoreController != null && mStoreExtensionProvider != null;
	}

	private void initializePurchasing () {
		if (isInitialized ()) {
			return;
		}

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		// Finds and shuffles can be bought again and again; remove-ads is bought once.
		builder.AddProduct (PRODUCT_FIND_10X, ProductType.Consumable);
		builder.AddProduct (PRODUCT_FIND_30X, ProductType.Consumable);
		builder.AddProduct (PRODUCT_SHUFFLE_10X, ProductType.Consumable);
		builder.AddProduct (PRODUCT_SHUFFLE_30X, ProductType.Consumable);
		builder.AddProduct (PRODUCT_REMOVE_ADS, ProductType.NonConsumable);

		UnityPurchasing.Initialize (this, builder);
	}

	public void buyConsumableWithIapType (eIAPStoreType IAPStoreType) {
		buyProductID (mProductIdDict [IAPStoreType]);
	}

	public void buyNonConsumableWithIapType (eIAPStoreType IAPStoreType) {
		buyProductID (mProductIdDict [IAPStoreType]);
	}

	/// <summary>
	/// Nothing is bought before the store is ready; the result comes later through ProcessPurchase
	/// or OnPurchaseFailed.
	/// </summary>
	private void buyProductID (string productId) {
		if (!isInitialized ()) {
			Debug.Log ("IAP buy " + productId + ": store not ready, nothing bought");
			return;
		}

		Product product = mStoreController.products.WithID (productId);
		if (product != null && product.availableToPurchase) {
			Debug.Log ("IAP buy " + productId + ": purchase started");
			mStoreController.InitiatePurchase (product);
		} else {
			Debug.Log ("IAP buy " + productId + ": not sold by the store, nothing bought");
		}
	}

	/// <summary>
	/// The store's local price text for the product, or an empty string before the store is ready.
	/// </summary>
	public string fetchPrice (eIAPStoreType IAPStoreType) {
		if (!isInitialized ()) {
			return string.Empty;
		}

		Product product = mStoreController.products.WithID (mProductIdDict [IAPStoreType]);
		if (product == null) {
			return string.Empty;
		}
		return product.metadata.localizedPriceString;
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		Debug.Log ("IAP OnInitialized");
		mStoreController = controller;
		mStoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.Log ("IAP OnInitializeFailed " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		string productId = args.purchasedProduct.definition.id;
		bool found = false;
		foreach (KeyValuePair<eIAPStoreType, string> pair in mProductIdDict) {
			if (pair.Value == productId) {
				found = true;
				Debug.Log ("IAP ProcessPurchase " + productId + " -> " + pair.Key);
				VALVONIXSingletonClass<JFKIAPManager>.Instance.SuccessBuyIAP (pair.Key);
				break;
			}
		}
		if (!found) {
			Debug.Log ("IAP ProcessPurchase " + productId + ": unknown product, nothing granted");
		}
		// Complete tells the store the purchase was handled, so it is not delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
		Debug.Log ("IAP OnPurchaseFailed " + (product == null ? "none" : product.definition.id) + " " + failureReason + ", nothing granted");
	}
}
