// Stand-in for Google's ad SDK: a banner client that serves no ads and prints one "ads:" line for what a device would do.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		public void CreateBannerView( string _adUnitId, AdSize _adSize, AdPosition _position )
		{
			Console.WriteLine( "ads: banner {0}x{1} created at {2}", _adSize.Width, _adSize.Height, _position );
		}

		public void LoadAd( AdRequest _request )
		{
			Console.WriteLine( "ads: banner ad requested" );
		}

		public void ShowBannerView()
		{
			Console.WriteLine( "ads: banner shown" );
		}

		public void HideBannerView()
		{
			Console.WriteLine( "ads: banner hidden" );
		}

		public void DestroyBannerView()
		{
			Console.WriteLine( "ads: banner destroyed" );
		}
	}
}
