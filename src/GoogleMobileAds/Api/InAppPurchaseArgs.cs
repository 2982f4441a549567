namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Values follow declaration order: Failure 0, Success 1, Cancelled 2, InvalidProduct 3. An
	/// unset value therefore reads as Failure, and reordering changes any stored integer. Only
	/// Failure is meant to be retried.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// The purchase process was not successful but should be retried.
		/// </summary>
		Failure,
		/// <summary>
		/// The purchase was successful and is ready to be previewed.
		/// </summary>
		Success,
		/// <summary>
		/// The purchase was cancelled and should not be retried.
		/// </summary>
		Cancelled,
		/// <summary>
		/// The purchase had an invalid in-app purchase ID.
		/// </summary>
		InvalidProduct
	}

	/// <summary>
	/// ProductId appears on both the purchase and the result, so a processor can match them.
	/// </summary>
	public interface ICustomInAppPurchase {
		/// <summary>
		/// Records the purchase resultion.
		/// 
		/// <see cref="PurchaseResolutionType">
		/// </summary>
		void RecordResolution(PurchaseResolutionType resolution);

		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }
	}

	public interface IInAppPurchaseResult {
		/// <summary>
		/// Finishes the purchase after displaying any post purchase info to the
		/// user.
		/// </summary>
		void FinishPurchase();

		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }
	}

	public interface ICustomInAppPurchaseProcessor {
		/// <summary>
		/// Processes the in app purchase.
		/// 
		/// This should be implemented by the client.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	public interface IDefaultInAppPurchaseProcessor {
		/// <summary>
		/// Processes the completed in app purchase.
		/// 
		/// This should be implemented by the client if using an DefaultInAppPurchase
		/// Ad.
		/// </summary>
		/// <param name="result">Result.</param>
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		/// <summary>
		/// Determines whether the specified sku is valid.
		/// </summary>
		/// <returns><c>true</c> if the sku is valid; otherwise, <c>false</c>.</returns>
		/// <param name="sku">Sku.</param>
		bool IsValidPurchase(string sku);

		/// <summary>
		/// Gets the android public key.
		/// </summary>
		/// <value>The android public key.</value>
		string AndroidPublicKey { get; }
	}
}
