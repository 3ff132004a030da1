using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common 
{
	/// <summary>
	/// Platform-neutral banner contract. The show, hide, load and destroy calls act on the view
	/// that CreateBannerView makes, so that call comes first.
	/// </summary>
	interface IGoogleMobileAdsBannerClient {
		/// <summary>
		/// Creates the banner view with the specified adUnitID, adSize, and position.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize,
							  GoogleMobileAds.Api.AdPosition position);
		
		/// <summary>
		/// Sends a request to Google Mobile Ads to load an ad into the banner view.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view on the screen.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner view from the screen.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the banner view.
		/// </summary>
		void DestroyBannerView();
	}
}
