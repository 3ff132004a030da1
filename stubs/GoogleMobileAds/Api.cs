// Stand-in for Google's ad SDK: serves no ads, prints one "ads:" line for what a device would do.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize( 320, 50 );

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize( int _width, int _height )
		{
			Width = _width;
			Height = _height;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		protected bool m_Loaded;

		public InterstitialAd( string _adUnitId )
		{
		}

		public void LoadAd( AdRequest _request )
		{
			// Loads at once, whereas the real SDK loads over the network and finishes later.
			m_Loaded = true;
			Console.WriteLine( "ads: interstitial loaded" );
		}

		public bool IsLoaded()
		{
			return m_Loaded;
		}

		public void Show()
		{
			m_Loaded = false;
			Console.WriteLine( "ads: interstitial shown" );
		}

		public void Destroy()
		{
			Console.WriteLine( "ads: interstitial destroyed" );
		}
	}
}
