/*
 * Root MonoBehaviour. On Start it loads the language, the movie, the shared colour textures and
 * the sound setting, flags an interstitial ad, and opens the menu. Each frame it forwards Update
 * and OnGUI to the current GameGUI, which SetMenu and SetPlay replace. It also provides static
 * rich-text time formatting and keeps the best time and sound flag in PlayerPrefs.
 */
using UnityEngine;

public class GameScene : MonoBehaviour
{
	/// <summary>
	/// Chimpanzee reference time in seconds, used by the progress bars and the score table.
	/// </summary>
	public const float APE_TIME = 3.3f;

	protected GameGUI m_CurrentGUI;

	protected Movie m_Movie             = new Movie();
	protected bool m_SoundEnabled       = true;

	public Texture2D TextureWhite { get; set; }
	public Texture2D TextureBlack { get; set; }
	public Texture2D TextureGray { get; set; }
	public Texture2D TextureColor01 { get; set; }
	public Texture2D TextureColor11 { get; set; }
	public Texture2D TextureColor02 { get; set; }
	public Texture2D TextureColor12 { get; set; }
	public Texture2D TextureColor03 { get; set; }
	public Texture2D TextureColor13 { get; set; }
	public Texture2D TextureColor04 { get; set; }
	public Texture2D TextureColor14 { get; set; }

	/// <summary>
	/// The setter writes PlayerPrefs only when the value actually changes.
	/// </summary>
	public bool SoundEnabled
	{
		get { return m_SoundEnabled; }
		set
		{
			if ( value != m_SoundEnabled )
			{
				m_SoundEnabled = value;
				SaveSoundEnabled();
			}
		}
	}

	void Start()
	{
		GameDictionary.LoadLocalization();
		m_Movie.Load( "Textures/Movie" );

		TextureWhite = Resources.Load( "Textures/colors/white" ) as Texture2D;
		TextureBlack = Resources.Load( "Textures/colors/black" ) as Texture2D;
		TextureGray = Resources.Load( "Textures/colors/gray" ) as Texture2D;

		TextureColor01 = Resources.Load( "Textures/colors/color01" ) as Texture2D;
		TextureColor11 = Resources.Load( "Textures/colors/color11" ) as Texture2D;

		TextureColor02 = Resources.Load( "Textures/colors/color02" ) as Texture2D;
		TextureColor12 = Resources.Load( "Textures/colors/color12" ) as Texture2D;

		TextureColor03 = Resources.Load( "Textures/colors/color03" ) as Texture2D;
		TextureColor13 = Resources.Load( "Textures/colors/color13" ) as Texture2D;

		TextureColor04 = Resources.Load( "Textures/colors/color04" ) as Texture2D;
		TextureColor14 = Resources.Load( "Textures/colors/color14" ) as Texture2D;

		LoadSoundEnabled();

		GoogleMobileAdsScript adController = gameObject.GetComponent<GoogleMobileAdsScript>();
		adController.NeedToShowInterstitial = true;

		// Must run in Start, because Update and OnGUI call m_CurrentGUI with no null check.
		SetMenu();
	}

	/// <summary>
	/// The name is drawn in red or black at size _font1, with the time in black on the next line;
	/// _font2 only reaches FormatTime.
	/// </summary>
	public static string FormatScore( string _text, float _time, bool _selected, int _font1, int _font2 )
	{
		string time = FormatTime( _time, _font1, _font2 );
		string color = _selected ? "red" : "black";
		return string.Format( "<color={0}><size={3}>{1}</size></color>\n<color=black>{2}</color>", color, _text, time, _font1 );
	}

	/// <summary>
	/// For example, 75.456 s rounds to 7546 hundredths, giving mins 1, secs 75 % 60 = 15 and csec
	/// 46, shown as a large "01:15" and a smaller ":46". Minutes are not capped, so 100 or more
	/// show three digits.
	/// </summary>
	public static string FormatTime( float _time, int _font1, int _font2 )
	{
		int  cent = Mathf.RoundToInt( _time * 100.0f );
		int  mins = cent / ( 60 * 100 );
		int  secs = ( cent / 100 ) % 60;
		int  csec = cent % 100;

		return string.Format( "<size={3}>{0:00}:{1:00}</size><size={4}>:{2:00}</size>", mins, secs, csec, _font1, _font2 );
	}

	void Update()
	{
		m_CurrentGUI.Update();
	}

	void OnGUI()
	{
		m_CurrentGUI.Draw();
	}

	public void SetMenu()
	{
		m_CurrentGUI = new GameGUI_Menu( this, null );
		// The new GUI runs one update right away, before the next OnGUI draws it.
		m_CurrentGUI.Update();

		GoogleMobileAdsScript adController = gameObject.GetComponent<GoogleMobileAdsScript>();
		adController.Refresh();
	}

	public void SetPlay()
	{
		// A restart reuses the existing play screen and resets it through Start, instead of
		// building a new one.
		if ( m_CurrentGUI is GameGUI_Play )
		{
			( (GameGUI_Play) m_CurrentGUI ).Start();
		}
		else
		{
			m_CurrentGUI = new GameGUI_Play( this, null );
			m_CurrentGUI.Update();
		}

		GoogleMobileAdsScript adController = gameObject.GetComponent<GoogleMobileAdsScript>();
		adController.Refresh();
	}

	/// <summary>
	/// Keeps the smaller of the stored and new times; with nothing stored, the default makes this
	/// store _time.
	/// </summary>
	public void SaveBestTime( float _time )
	{
		float best_time = PlayerPrefs.GetFloat( "best_time", _time );
		best_time = Mathf.Min( _time, best_time );
		PlayerPrefs.SetFloat( "best_time", best_time );
	}

	public float LoadBestTime( float _default )
	{
		return PlayerPrefs.GetFloat( "best_time", _default );
	}

	public void SaveSoundEnabled()
	{
		PlayerPrefs.SetInt( "sound", m_SoundEnabled ? 1 : 0 );
	}

	public void LoadSoundEnabled()
	{
		m_SoundEnabled = PlayerPrefs.GetInt( "sound", 1 ) == 1;
	}

	public void PlaySound( AudioClip _audio )
	{
		if ( m_SoundEnabled )
		{
			// Does nothing when sound is disabled.
			audio.PlayOneShot( _audio );
		}
	}

	public void Quit()
	{
		GoogleMobileAdsScript adController = gameObject.GetComponent<GoogleMobileAdsScript>();
		// Ad objects are released before the application quits.
		adController.DestroyAll();

		Application.Quit();
	}
}
