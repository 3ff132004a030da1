namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents the positions of an Ad on screen.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Only two anchors exist: the banner goes on the top or the bottom edge.
		/// </summary>
		Top, Bottom
	}
}
