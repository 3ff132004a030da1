/*
 * Menu tests: language, sound, instructions, quit, the title movie, and whether settings survive a
 * relaunch.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LanguageSwitchesMenuInstructionsAndRoundAndIsSaved()
	{
		StartGame();
		Click( "RU" );
		// The second click on RU must leave it selected, so picking the current language does not
		// switch it off.
		Click( "RU" );

		Assert.True( Find( "RU" ).On );
		// The default passed to GetInt differs from the expected value, so a key that was never
		// saved fails the assert.
		Assert.Equal( 1, PlayerPrefs.GetInt( "lng", 0 ) );
		Click( "Инструкции" );
		Assert.NotNull( Find( "СРАВНИТЕ свое время." ) );
		Click( "Ok" );
		Click( "СТАРТ!" );
		Wait( 3.5f );
		Assert.NotNull( Find( "Результат шимпанзе" ) );

		Click( "X" );
		Click( "EN" );
		Assert.NotNull( Find( "START!" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "lng", 1 ) );
	}

	[Fact]
	public void SoundToggleSilencesRoundAndIsSaved()
	{
		StartGame();
		Click( "sound_on" );
		Assert.False( Find( "sound_off" ).On );
		Assert.Equal( 0, PlayerPrefs.GetInt( "sound", 1 ) );
		Click( "START!" );
		Wait( 3.5f );
		Click( "1" );
		// With sound off, neither the countdown nor the tile press may print any "sound:" line.
		Assert.DoesNotContain( "sound:", m_Output.ToString() );

		Click( "X" );
		Click( "sound_off" );
		Click( "START!" );
		Wait( 3.5f );
		// The first round printed no beeps, so all three beep01 lines come from this countdown.
		Assert.Equal( 3, Count( "sound: beep01" ) );
	}

	[Fact]
	public void InstructionsWindowBlocksTheMenuUntilOk()
	{
		StartGame();
		Click( "Instructions" );
		GameDictionary.GameText text = GameDictionary.Text;
		foreach ( string step in new[] { text.Instructions01, text.Instructions02, text.Instructions03, text.Instructions04, text.Instructions05 } )
		{
			Assert.NotNull( Find( step ) );
		}

		// While the instructions are open, these clicks must change nothing: the menu stays, and X
		// destroys no ads.
		Click( "START!" );
		Click( "X" );
		Click( "RU" );
		Click( "sound_on" );
		Assert.NotNull( Find( "START!" ) );
		Assert.NotNull( Find( "sound_on" ) );
		Assert.Equal( 0, Count( "ads: banner destroyed" ) );

		Click( "Ok" );
		Assert.Null( Find( text.Instructions01 ) );
		Click( "START!" );
		Assert.Null( Find( "START!" ) );
	}

	[Fact]
	public void QuitDestroysAdsAndQuits()
	{
		StartGame();
		Click( "X" );

		Assert.Equal( 1, Count( "ads: banner destroyed" ) );
		Assert.Equal( 1, Count( "ads: interstitial destroyed" ) );
		Assert.True( Application.QuitRequested );
	}

	[Fact]
	public void TitleFadesAwayOverTheLoopingMovie()
	{
		StartGame();
		List<string> frames = new List<string>();
		// Eighteen samples at 1/30 s cover 0.6 s. The test wants 6 or 7 changes of frame, so each
		// frame lasts about 0.1 s, and the movie must wrap from frame03 back to frame01.
		for ( int i = 0; i < 18; i++ )
		{
			Wait( 1 / 30.0f );
			string frame = GUI.Items.First( _item => _item.Text.StartsWith( "frame" ) ).Text;
			if ( frames.LastOrDefault() != frame )
			{
				frames.Add( frame );
			}
		}
		Assert.InRange( frames.Count, 6, 7 );
		Assert.Contains( "frame01 frame02 frame03 frame01", string.Join( " ", frames ) );

		string title = "Humans vs. Apes\nTest your memory!";
		// About 7.6 s after start the title is still shown; by 10.6 s it has faded out.
		Wait( 7 );
		Assert.NotNull( Find( title ) );
		Wait( 3 );
		Assert.Null( Find( title ) );
	}

	[Fact]
	public void RestartKeepsLanguageSoundAndBestTime()
	{
		string file = Path.GetTempFileName();
		PlayerPrefs.Load( file );
		StartGame();
		Click( "RU" );
		Click( "sound_on" );
		m_Game.GetComponent<GameScene>().SaveBestTime( 12.5f );

		// Loading the same file before the second StartGame stands in for a relaunch, so the menu
		// must start from the stored language, sound and best time.
		PlayerPrefs.Load( file );
		StartGame();
		Assert.NotNull( Find( "СТАРТ!" ) );
		Assert.NotNull( Find( "sound_off" ) );
		Assert.Equal( 12.5f, m_Game.GetComponent<GameScene>().LoadBestTime( -1 ) );
	}
}
