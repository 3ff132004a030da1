/*
 * Runs the game headlessly from standard input. One GameObject holds the game's components on a
 * 480x800 screen. Each simulated frame, at 30 per second, sends Update and then OnGUI inside a GUI
 * pass, so GUI.Items lists what was drawn. Reading stops at end of input or once the game calls
 * Application.Quit.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static int m_Frame;

	public static GameObject StartGame()
	{
		GameObject game = new GameObject();
		game.AddComponent<GameScene>();
		game.AddComponent<GoogleMobileAdsScript>();
		game.AddComponent<AudioSource>();
		Screen.width = 480;
		Screen.height = 800;
		game.SendMessage( "Start" );
		Frame( game );
		return game;
	}

	public static void Frame( GameObject _game )
	{
		Time.time = ++m_Frame / 30.0f;
		_game.SendMessage( "Update" );
		GUI.BeginPass();
		_game.SendMessage( "OnGUI" );
		GUI.EndPass();
	}

	public static void Wait( GameObject _game, float _seconds )
	{
		// Rounds seconds to whole frames: wait 0.5 runs 15 frames, and anything below about 0.017
		// runs none.
		for ( int i = 0; i < Math.Round( _seconds * 30 ); i++ )
		{
			Frame( _game );
		}
	}

	public static void Main()
	{
		PlayerPrefs.Load( "PlayerPrefs.txt" );
		GameObject game = StartGame();
		string line;
		while ( !Application.QuitRequested && ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Trim().Split( ' ' );
			switch ( words[0] )
			{
			case "look":
				foreach ( GUIItem item in GUI.Items )
				{
					Console.WriteLine( string.Format( CultureInfo.InvariantCulture, "{0} \"{1}\"{2} {3:0},{4:0} {5:0}x{6:0}", item.Kind, item.Text.Replace( "\n", "\\n" ),
						item.Kind == "Toggle" ? ( item.On ? " on" : " off" ) : string.Empty, item.Rect.x, item.Rect.y, item.Rect.width, item.Rect.height ) );
				}
				break;
			case "click":
				// The click is only queued; this frame's OnGUI consumes it, and EndPass drops it
				// if nothing was hit.
				GUI.Click( float.Parse( words[1], CultureInfo.InvariantCulture ), float.Parse( words[2], CultureInfo.InvariantCulture ) );
				Frame( game );
				break;
			case "wait":
				Wait( game, float.Parse( words[1], CultureInfo.InvariantCulture ) );
				break;
			}
		}
	}
}
