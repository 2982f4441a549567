// Stand-in for Unity IAP (UnityEngine.Purchasing): a local store. It initializes at once with a fixed price list and answers every purchase UNPAID unless a test switches it to paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product> ();
			foreach (ProductDefinition definition in builder.mProducts) {
				string price = StoreStandIn.priceOf (definition.id);
				products.Add (new Product (definition, new ProductMetadata (price), true));
				Debug.Log ("[UnityIAP] product " + definition.id + " (" + definition.type + ") costs " + price);
			}
			Debug.Log ("[UnityIAP] Initialize: " + products.Count + " products, store ready");
			listener.OnInitialized (new StandInStoreController (listener, new ProductCollection (products)), new StandInExtensionProvider ());
		}
	}

	/// <summary>
	/// The stand-in store's own switch, not Unity IAP's API. Only tests call it: the game and the
	/// example never do, so there every purchase fails unpaid.
	/// </summary>
	public static class StoreStandIn
	{
		// The store's price list, by product id; any other product costs the default.
		private const string DEFAULT_PRICE = "$0.99";
		private static readonly Dictionary<string, string> sPrices = new Dictionary<string, string> {
			{ "com.zennelix.onetfruit.find10x", "$0.99" },
			{ "com.zennelix.onetfruit.find30x", "$1.99" },
			{ "com.zennelix.onetfruit.shuffle10x", "$0.99" },
			{ "com.zennelix.onetfruit.shuffle30x", "$1.99" },
			{ "com.zennelix.onetfruit.removeads", "$2.99" },
		};

		private static bool sPaid;

		static StoreStandIn ()
		{
			EngineHost.ResetAll += () => sPaid = false;
		}

		// True: the next purchases are paid and delivered. False (the default, and after
		// EngineHost.ResetAll): they fail unpaid.
		public static void SetPaidForTests (bool paid)
		{
			sPaid = paid;
			Debug.Log ("[UnityIAP] test switch: purchases are now " + (paid ? "paid" : "unpaid"));
		}

		internal static bool isPaid {
			get { return sPaid; }
		}

		internal static string priceOf (string id)
		{
			string price;
			return id != null && sPrices.TryGetValue (id, out price) ? price : DEFAULT_PRICE;
		}
	}

	internal class StandInExtensionProvider : IExtensionProvider
	{
	}

	internal class StandInStoreController : IStoreController
	{
		private readonly IStoreListener mListener;
		private readonly ProductCollection mProducts;

		internal StandInStoreController (IStoreListener listener, ProductCollection products)
		{
			mListener = listener;
			mProducts = products;
		}

		public ProductCollection products {
			get { return mProducts; }
		}

		public void InitiatePurchase (Product product)
		{
			if (product == null || !product.availableToPurchase || mProducts.WithID (product.definition.id) != product) {
				Debug.Log ("[UnityIAP] InitiatePurchase " + (product == null ? "null" : product.definition.id) + ": not sold here, failed");
				mListener.OnPurchaseFailed (product, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (!StoreStandIn.isPaid) {
				Debug.Log ("[UnityIAP] InitiatePurchase " + product.definition.id + " for " + product.metadata.localizedPriceString + ": unpaid, failed, nothing delivered");
				mListener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			Debug.Log ("[UnityIAP] InitiatePurchase " + product.definition.id + " for " + product.metadata.localizedPriceString + ": paid, delivering");
			PurchaseProcessingResult result = mListener.ProcessPurchase (new PurchaseEventArgs (product));
			Debug.Log ("[UnityIAP] purchase of " + product.definition.id + " processed: " + result);
		}
	}
}
