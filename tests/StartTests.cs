/*
 * Start-up tests: the menu sits below the banner, and each ad shows once. Setting
 * NeedToShowInterstitial again makes the next screen show a second interstitial.
 */
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsTheMenuBelowTheBannerAndEachAdOnce()
	{
		StartGame();

		Assert.NotNull( Find( "Instructions" ) );
		Assert.Equal( 740, Find( "START!" ).Rect.y, 3 );
		Assert.Equal( 1, Count( "ads: banner shown" ) );
		Assert.Equal( 1, Count( "ads: interstitial shown" ) );
	}

	[Fact]
	public void InterstitialAskedForAgainIsShownAgain()
	{
		StartGame();
		m_Game.GetComponent<GoogleMobileAdsScript>().NeedToShowInterstitial = true;
		Click( "START!" );

		Assert.Equal( 2, Count( "ads: interstitial shown" ) );
	}
}
