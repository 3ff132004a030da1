// Stand-in for the Unity engine: objects, components, resources, preferences, sound and the clock, set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class GameObject : Object
	{
		protected List<Component> m_Components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage( string _methodName )
		{
			foreach ( Component component in m_Components.ToArray() )
			{
				MethodInfo method = component.GetType().GetMethod( _methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
				// A component without the method is skipped silently, whereas Unity's SendMessage
				// by default logs an error when no component receives it.
				if ( method != null )
				{
					method.Invoke( component, null );
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot( AudioClip _clip )
		{
			Console.WriteLine( "sound: " + _clip.name );
		}
	}

	public static class Resources
	{
		static string Root { get { return Path.Combine( AppContext.BaseDirectory, "Resources" ); } }

		static IEnumerable<string> Files( Func<string, bool> _match )
		{
			return Directory.EnumerateFiles( Root, "*", SearchOption.AllDirectories )
				.Where( _file => _match( Path.ChangeExtension( Path.GetRelativePath( Root, _file ), null ).Replace( '\\', '/' ).ToLowerInvariant() ) );
		}

		static Object Make( string _file )
		{
			string name = Path.GetFileNameWithoutExtension( _file );
			switch ( Path.GetExtension( _file ).ToLowerInvariant() )
			{
			case ".png":
				return new Texture2D { name = name };
			case ".wav":
				return new AudioClip { name = name };
			}
			// Other file types give null here, where Unity would load them as their own asset
			// kinds.
			return null;
		}

		public static Object Load( string _path )
		{
			return Files( _key => _key == _path.ToLowerInvariant() ).Select( Make ).FirstOrDefault();
		}

		public static Object[] LoadAll( string _path )
		{
			return Files( _key => Path.GetDirectoryName( _key ) == _path.ToLowerInvariant() ).Select( Make ).ToArray();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> m_Values = new Dictionary<string, string>();
		static string m_FileName;

		public static void Load( string _fileName )
		{
			m_FileName = _fileName;
			m_Values.Clear();
			if ( File.Exists( _fileName ) )
			{
				foreach ( string line in File.ReadAllLines( _fileName ) )
				{
					string[] pair = line.Split( '=', 2 );
					m_Values[pair[0]] = pair[1];
				}
			}
		}

		static void Set( string _key, string _value )
		{
			m_Values[_key] = _value;
			// Every set is written to disk at once, whereas Unity writes only on PlayerPrefs.Save
			// or on quit.
			Save();
		}

		static void Save()
		{
			if ( m_FileName != null )
			{
				File.WriteAllLines( m_FileName, m_Values.Select( _pair => _pair.Key + "=" + _pair.Value ) );
			}
		}

		public static int GetInt( string _key, int _defaultValue )
		{
			string value;
			return m_Values.TryGetValue( _key, out value ) ? int.Parse( value, CultureInfo.InvariantCulture ) : _defaultValue;
		}

		public static float GetFloat( string _key, float _defaultValue )
		{
			string value;
			return m_Values.TryGetValue( _key, out value ) ? float.Parse( value, CultureInfo.InvariantCulture ) : _defaultValue;
		}

		public static void SetInt( string _key, int _value )
		{
			Set( _key, _value.ToString( CultureInfo.InvariantCulture ) );
		}

		public static void SetFloat( string _key, float _value )
		{
			Set( _key, _value.ToString( "R", CultureInfo.InvariantCulture ) );
		}

		public static void DeleteAll()
		{
			m_Values.Clear();
			Save();
		}
	}

	public static class Application
	{
		public static bool QuitRequested { get; private set; }

		public static void Quit()
		{
			// Only raises a flag for the host loop, whereas Unity's Quit ends the player.
			QuitRequested = true;
		}
	}

	public static class Time
	{
		public static float time { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
	}
}
