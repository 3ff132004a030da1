/*
 * Round tests: countdown, the nine-tile board, scoring, failing, and the time bars. ShowBoard
 * waits out the countdown and records where tiles 1 to 9 sit. Later presses click those positions,
 * because the numbers are hidden once 1 is pressed. Bar 0 compares the fixed 3.3 s chimpanzee time
 * with the 60 s limit; bar 1 does the same for the stored best time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	protected Rect[] m_Cells;

	protected void ShowBoard()
	{
		Wait( 3.5f );
		m_Cells = Enumerable.Range( 1, 9 ).Select( _number => Find( _number.ToString() ).Rect ).ToArray();
	}

	protected void StartRound()
	{
		StartGame();
		Click( "START!" );
		ShowBoard();
	}

	protected void Press( params int[] _numbers )
	{
		foreach ( int number in _numbers )
		{
			ClickAt( m_Cells[number - 1] );
		}
	}

	protected string TimeBar()
	{
		return GUI.Items.First( _item => _item.Text.StartsWith( "<size=48>" ) ).Text;
	}

	protected Rect Bar( string _texture, int _index )
	{
		// Picks the index-th item drawn with that texture; 0 is the chimpanzee bar and 1 the
		// best-time bar.
		return GUI.Items.Where( _item => _item.Text == _texture ).ElementAt( _index ).Rect;
	}

	[Fact]
	public void CountdownThenNineNumbersTimeAndBars()
	{
		StartGame();
		Click( "START!" );
		Assert.NotNull( Find( "3" ) );
		Wait( 1 );
		Assert.NotNull( Find( "2" ) );
		Wait( 1 );
		Assert.NotNull( Find( "1" ) );
		ShowBoard();

		// beep01 sounds once each for 3, 2 and 1, and beep02 sounds once when the board appears.
		Assert.Equal( 3, Count( "sound: beep01" ) );
		Assert.Equal( 1, Count( "sound: beep02" ) );
		Assert.Equal( 9, m_Cells.Distinct().Count() );
		Assert.All( m_Cells, _cell => Assert.InRange( _cell.y, 245, 546 ) );
		Assert.StartsWith( "<size=48>00:02</size>", TimeBar() );
		Assert.Equal( 3.3f / 60, Bar( "color14", 0 ).width / Bar( "gray", 0 ).width, 4 );
		// With no best time stored, the best-time bar fills its whole gray track.
		Assert.Equal( Bar( "gray", 1 ).width, Bar( "color14", 1 ).width );
		Assert.NotNull( Find( "Your time" ) );
	}

	[Fact]
	public void PressingOneHidesTheNumbersAndNineWins()
	{
		StartRound();
		Press( 1 );
		Assert.Null( Find( "2" ) );
		// After 1 is pressed, the eight remaining tiles show ape_normal instead of their numbers.
		Assert.Equal( 8, GUI.Items.Count( _item => _item.Text == "ape_normal" ) );
		Press( 2, 3, 4, 5, 6, 7, 8 );
		Assert.Single( GUI.Items, _item => _item.Text == "ape_normal" );
		Press( 9 );

		// Each of the nine presses plays one click.
		Assert.Equal( 9, Count( "sound: click" ) );
		Assert.Equal( 1, Count( "sound: win" ) );
		Assert.NotNull( Find( "Incredible!!!" ) );
	}

	[Fact]
	public void ScoreRanksCaptionAndBestTimeKeptAsMinimum()
	{
		PlayerPrefs.SetFloat( "best_time", 4 );
		StartRound();
		Press( 1 );
		// The 4 s wait makes this round slower than the seeded best of 4 s. The caption is
		// "Great!", the best stays 4, and the list runs chimpanzee, best, yours in ascending time.
		Wait( 4 );
		Press( 2, 3, 4, 5, 6, 7, 8, 9 );
		Assert.NotNull( Find( "Great!" ) );
		int[] ranks = new[] { "Chimpanzee time", "Best human time", "Your time" }
			.Select( _name => GUI.Items.FindIndex( _item => _item.Text.Contains( "<size=32>" + _name ) ) ).ToArray();
		Assert.Equal( ranks.OrderBy( _rank => _rank ), ranks );
		Assert.Equal( 4, PlayerPrefs.GetFloat( "best_time", 0 ) );

		Click( "Restart" );
		ShowBoard();
		Press( 1 );
		// A 2.5 s wait yields a time between 3.3 and 3.9 s. That beats the 4 s best and replaces
		// it, and the caption is "Excellent!!".
		Wait( 2.5f );
		Press( 2, 3, 4, 5, 6, 7, 8, 9 );
		Assert.NotNull( Find( "Excellent!!" ) );
		float best = PlayerPrefs.GetFloat( "best_time", 0 );
		Assert.InRange( best, 3.3f, 3.9f );

		Click( "Restart" );
		ShowBoard();
		// The new best now sets bar 1: its width ratio is best / 60.
		Assert.Equal( best / 60, Bar( "color14", 1 ).width / Bar( "gray", 1 ).width, 4 );
		Press( 1, 2, 3, 4, 5, 6, 7, 8, 9 );
		Assert.NotNull( Find( "Incredible!!!" ) );
		Assert.True( PlayerPrefs.GetFloat( "best_time", 0 ) < 3.3f );
	}

	[Fact]
	public void WrongTileShowsTheDueNumberThenFailWindowAndBack()
	{
		StartRound();
		Press( 1 );
		Wait( 1 );
		// Pressing 3 while 2 is due fails the round. 2 is revealed as a Label in cell 2's place,
		// the other tiles stay Buttons, and the clock stops at 00:01. After 1.6 s the lose window
		// follows.
		Press( 3 );

		Assert.Equal( 1, Count( "sound: fail" ) );
		Assert.Equal( "Label", Find( "2" ).Kind );
		Assert.Equal( m_Cells[1], Find( "2" ).Rect );
		Assert.Equal( "Button", Find( "9" ).Kind );
		Assert.StartsWith( "<size=48>00:01</size>", TimeBar() );
		Wait( 1.6f );
		Assert.NotNull( Find( "You lose!" ) );
		Assert.NotNull( Find( "Wrong number" ) );

		Click( "Back" );
		Assert.NotNull( Find( "START!" ) );
	}

	[Fact]
	public void SixtySecondsWithoutFinishingLoses()
	{
		StartRound();
		Press( 1 );
		Wait( 60 );

		Assert.Equal( 1, Count( "sound: fail" ) );
		Assert.NotNull( Find( "You time is over" ) );
		// Waiting past the limit clamps the shown time to exactly 60 s.
		Assert.Equal( GameScene.FormatTime( 60, 48, 32 ), TimeBar() );
	}

	[Fact]
	public void CloseReturnsToMenuAndEachScreenRefreshesAds()
	{
		StartRound();
		// The menu start showed the banner once and the round once; returning with X shows and
		// requests it a third time.
		Assert.Equal( 2, Count( "ads: banner shown" ) );
		Click( "X" );

		Assert.NotNull( Find( "START!" ) );
		Assert.Equal( 3, Count( "ads: banner shown" ) );
		Assert.Equal( 3, Count( "ads: banner ad requested" ) );
	}

	[Fact]
	public void FormatTimeGivesMinutesSecondsAndHundredths()
	{
		// 65.43 s gives 1 minute, 5 seconds and 43 hundredths, with the hundredths in the smaller
		// size.
		Assert.Equal( "<size=48>01:05</size><size=32>:43</size>", GameScene.FormatTime( 65.43f, 48, 32 ) );
	}
}
