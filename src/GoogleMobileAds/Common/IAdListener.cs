namespace GoogleMobileAds.Common
{
	/// <summary>
	/// An ad event listener.
	/// </summary>
	interface IAdListener
	{
		/// <summary>
		/// Called when an ad is loaded.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Called when an ad fails to load.
		/// </summary>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Called when an ad is clicked.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Called when an ad action has caused the user to leave the application.
		/// </summary>
		void FireAdLeftApplication();

		/// <summary>
		/// Called when an ad is closing.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Called when an ad is closed and control has returned to the application.
		/// </summary>
		void FireAdClosed();
	}
}
