/*
 * Base for the game tests. Each test starts with empty PlayerPrefs and captures console output in
 * its own StringWriter, so printed "ads:" and "sound:" lines can be counted. Console.SetOut is
 * process-wide, so the assembly turns off parallel test runs. ClickAt presses a rect's centre,
 * then advances two frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public abstract class GameTest
{
	protected StringWriter m_Output = new StringWriter();
	protected GameObject m_Game;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut( m_Output );
	}

	protected void StartGame()
	{
		m_Game = Program.StartGame();
	}

	protected void Wait( float _seconds )
	{
		Program.Wait( m_Game, _seconds );
	}

	protected GUIItem Find( string _text )
	{
		return GUI.Items.FirstOrDefault( _item => _item.Text == _text );
	}

	protected void ClickAt( Rect _rect )
	{
		GUI.Click( _rect.x + _rect.width / 2, _rect.y + _rect.height / 2 );
		Program.Frame( m_Game );
		Program.Frame( m_Game );
	}

	protected void Click( string _text )
	{
		ClickAt( Find( _text ).Rect );
	}

	protected int Count( string _line )
	{
		// Counts only whole lines after trimming, so a line that merely contains the text does not
		// count.
		return m_Output.ToString().Split( '\n' ).Count( _printed => _printed.Trim() == _line );
	}
}
