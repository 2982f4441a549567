using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Assets are looked up by string key. GetAvailableAssetNames lists the keys to use with
	/// GetText, GetImageByteArray and PerformClick. Images come back as raw bytes for the caller to
	/// decode.
	/// </summary>
	internal interface ICustomNativeTemplateClient {

		/// <summary>
		/// Returns the template ID of the ad.
		/// </summary>
		/// <returns>The template ID.</returns>
		string GetTemplateId();

		/// <summary>
		/// Gets the asset of type byte[] that is associated with the given key.
		/// </summary>
		/// <returns>The asset of type byte[].</returns>
		/// <param name="key">Key.</param>
		byte[] GetImageByteArray(string key);

		/// <summary>
		/// Gets the available asset names.
		/// </summary>
		/// <returns>The available asset names.</returns>
		List<string> GetAvailableAssetNames();

		/// <summary>
		/// Gets the text that is associated with the given key.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="key">Key.</param>
		string GetText(string key);

		/// <summary>
		/// Simualtes a click on the view corresponding to the given asset name.
		/// </summary>
		/// <param name="assetName">Asset name.</param>
		void PerformClick(string assetName);

		/// <summary>
		/// Records the impression.
		/// </summary>
		void RecordImpression();
	}
}
