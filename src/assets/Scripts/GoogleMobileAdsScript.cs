/*
 * Shows a top banner and an interstitial ad. The first Refresh creates both and starts loading the
 * interstitial. Every Refresh then reloads and shows the banner and stores the banner height in
 * ScreenAdapter.BannerOffset. The interstitial appears only when NeedToShowInterstitial is set and
 * an ad is loaded; showing it starts the next load and clears the flag. DestroyAll needs a prior
 * Refresh.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsScript : MonoBehaviour
{
	public string m_BannerUnitId;
	public string m_InterstitialUnitId;

	private IGoogleMobileAdsBannerClient m_BannerView;
	private InterstitialAd m_Interstitial;

	public bool NeedToShowInterstitial { get; set; }

	public void Refresh()
	{
		if ( m_BannerView == null )
		{
			m_BannerView = new BannerClient();
			m_BannerView.CreateBannerView( m_BannerUnitId, AdSize.Banner, AdPosition.Top );
			m_Interstitial = new InterstitialAd( m_InterstitialUnitId );
			m_Interstitial.LoadAd( new AdRequest.Builder().Build() );
		}

		m_BannerView.LoadAd( new AdRequest.Builder().Build() );
		m_BannerView.ShowBannerView();
		ScreenAdapter.BannerOffset = AdSize.Banner.Height;

		if ( NeedToShowInterstitial && m_Interstitial.IsLoaded() )
		{
			m_Interstitial.Show();
			m_Interstitial.LoadAd( new AdRequest.Builder().Build() );
			NeedToShowInterstitial = false;
		}
	}

	public void DestroyAll()
	{
		m_BannerView.DestroyBannerView();
		m_Interstitial.Destroy();
	}
}
