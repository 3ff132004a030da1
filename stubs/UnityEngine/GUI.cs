// Stand-in for Unity's IMGUI: renders nothing, records what each pass draws and hands the host's click to the control under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter
	}

	public class RectOffset
	{
		public RectOffset( int _left, int _right, int _top, int _bottom )
		{
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool richText;
		public TextAnchor alignment;
		public RectOffset padding;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
	}

	public class GUIItem
	{
		public string Kind;
		public string Text;
		public bool On;
		public Rect Rect;
	}

	public static class GUI
	{
		public delegate void WindowFunction( int _id );

		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ), Quaternion.identity, new Vector3( 1, 1, 1 ) );
		public static List<GUIItem> Items = new List<GUIItem>();

		static bool m_Click;
		static float m_ClickX;
		static float m_ClickY;
		static bool m_ModalUp;
		static bool m_ModalDrawn;
		static bool m_WindowClicked;
		static bool m_InWindow;
		static Rect m_Window;

		public static void Click( float _x, float _y )
		{
			m_Click = true;
			m_ClickX = _x;
			m_ClickY = _y;
		}

		public static void BeginPass()
		{
			// Clicks outside a modal are blocked only from the pass after it is drawn, and the
			// block lifts once a click lands inside it; in Unity a shown modal window keeps the
			// rest of the GUI unresponsive.
			m_ModalUp = m_ModalDrawn && !m_WindowClicked;
			m_ModalDrawn = false;
			m_WindowClicked = false;
			Items = new List<GUIItem>();
		}

		public static void EndPass()
		{
			m_Click = false;
		}

		static Rect Add( string _kind, Rect _position, string _text, GUIStyle _style, bool _on )
		{
			if ( _text == string.Empty && _style != null && _style.normal.background != null )
			{
				_text = _style.normal.background.name;
			}
			Rect rect = matrix.Transform( new Rect( _position.x + m_Window.x, _position.y + m_Window.y, _position.width, _position.height ) );
			Items.Add( new GUIItem { Kind = _kind, Text = _text, On = _on, Rect = rect } );
			return rect;
		}

		static bool Clicked( Rect _rect )
		{
			if ( !m_Click || ( m_ModalUp && !m_InWindow )
				|| m_ClickX < _rect.x || m_ClickX >= _rect.x + _rect.width || m_ClickY < _rect.y || m_ClickY >= _rect.y + _rect.height )
			{
				return false;
			}
			m_Click = false;
			m_WindowClicked = m_InWindow;
			return true;
		}

		public static void Label( Rect _position, string _text, GUIStyle _style )
		{
			Add( "Label", _position, _text, _style, false );
		}

		public static bool Button( Rect _position, string _text, GUIStyle _style )
		{
			// Fires only on a host Click inside the rect, not on real mouse input.
			return Clicked( Add( "Button", _position, _text, _style, false ) );
		}

		public static bool Toggle( Rect _position, bool _value, string _text, GUIStyle _style )
		{
			return Clicked( Add( "Toggle", _position, _text, _style, _value ) ) != _value;
		}

		public static bool Toggle( Rect _position, bool _value, Texture2D _image, GUIStyle _style )
		{
			return Toggle( _position, _value, _image.name, _style );
		}

		public static void DrawTexture( Rect _position, Texture2D _image )
		{
			Add( "DrawTexture", _position, _image == null ? string.Empty : _image.name, null, false );
		}

		public static Rect ModalWindow( int _id, Rect _clientRect, WindowFunction _func, string _text, GUIStyle _style )
		{
			Add( "ModalWindow", _clientRect, _text, _style, false );
			m_Window = _clientRect;
			m_InWindow = true;
			_func( _id );
			m_InWindow = false;
			m_Window = new Rect();
			m_ModalDrawn = true;
			return _clientRect;
		}
	}
}
