// Stand-in for the Unity engine: the few math types and functions the scripts use.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random m_Random = new System.Random();

		public static int Range( int _min, int _max )
		{
			return m_Random.Next( _min, _max );
		}
	}

	public static class Mathf
	{
		public static float Min( float _a, float _b )
		{
			return Math.Min( _a, _b );
		}

		public static int RoundToInt( float _f )
		{
			return (int) Math.Round( _f );
		}

		public static float InverseLerp( float _a, float _b, float _value )
		{
			return _a == _b ? 0 : Math.Clamp( ( _value - _a ) / ( _b - _a ), 0, 1 );
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect( float _x, float _y, float _width, float _height )
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
		public static Color black { get { return new Color( 0, 0, 0, 1 ); } }

		public Color( float _r, float _g, float _b, float _a )
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float _x, float _y, float _z )
		{
			x = _x;
			y = _y;
			z = _z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Matrix4x4
	{
		public Vector3 m_Position;
		public Vector3 m_Scale;

		/// <summary>
		/// This stub ignores the rotation argument, unlike Unity's TRS, which builds it into the
		/// matrix.
		/// </summary>
		public static Matrix4x4 TRS( Vector3 _position, Quaternion _rotation, Vector3 _scale )
		{
			return new Matrix4x4 { m_Position = _position, m_Scale = _scale };
		}

		public Rect Transform( Rect _rect )
		{
			return new Rect( _rect.x * m_Scale.x + m_Position.x, _rect.y * m_Scale.y + m_Position.y, _rect.width * m_Scale.x, _rect.height * m_Scale.y );
		}
	}
}
