/*
 * Plays a flipbook: Load gathers the textures in a Resources folder sorted by name, and Draw shows
 * the one that Time.time selects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Movie
{
	protected List<Texture2D> m_Frames = new List<Texture2D>();

	public void Load( string _path )
	{
		m_Frames.Clear();
		foreach ( Object frame in Resources.LoadAll( _path ) )
		{
			m_Frames.Add( frame as Texture2D );
		}
		m_Frames.Sort( ( _a, _b ) => string.CompareOrdinal( _a.name, _b.name ) );
	}

	public void Draw( Rect _rect, float _alpha, float _fps )
	{
		Color color = GUI.color;
		GUI.color = new Color( color.r, color.g, color.b, _alpha );
		// At time 1.5 and 12 fps with 10 frames, 18 % 10 gives index 8.
		GUI.DrawTexture( _rect, m_Frames[(int) ( Time.time * _fps ) % m_Frames.Count] );
		GUI.color = color;
	}
}
