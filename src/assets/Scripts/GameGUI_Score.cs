/*
 * Modal result window opened after a win. It ranks the chimpanzee time, this run's time and the
 * best human time, saves a new best, and offers Back to the menu or Restart. The constructor reads
 * the best time before saving, sorts the three entries ascending, and picks the caption from where
 * the player's entry (m_Type 1) lands.
 */
using UnityEngine;

public class GameGUI_Score : GameGUI
{
	protected class ScoreInfo
	{
		public float    m_Time;
		public string   m_Name;
		public int      m_Type;
	}
	/// <summary>
	/// Always exactly three entries, filled in the constructor; m_Type marks chimp 0, player 1 and
	/// best 2.
	/// </summary>
	protected ScoreInfo[] m_Info = new ScoreInfo[3] { new ScoreInfo(), new ScoreInfo(), new ScoreInfo() };

	protected GUIStyle  m_StyleButtonBack;
	protected GUIStyle  m_StyleButtonRestart;
	protected GUIStyle  m_StyleLabelCaption;
	protected GUIStyle  m_StyleLabelBox01;
	protected GUIStyle  m_StyleLabelBox02;
	protected GUIStyle  m_StyleLabelText;
	protected GUIStyle  m_StyleWindow;

	protected string    m_Caption;

	public GameGUI_Score( GameScene _scene, GameGUI _parent, float _yourTime )
		: base( _scene, _parent )
	{
		m_IsModal = true;

		m_StyleButtonBack = new GUIStyle();
		m_StyleButtonBack.fontSize = 48;
		m_StyleButtonBack.normal.textColor = Color.white;
		m_StyleButtonBack.active.textColor = Color.white;
		m_StyleButtonBack.normal.background = m_GameScene.TextureColor03;
		m_StyleButtonBack.active.background = m_GameScene.TextureColor13;
		m_StyleButtonBack.alignment = TextAnchor.MiddleCenter;

		m_StyleButtonRestart = new GUIStyle();
		m_StyleButtonRestart.fontSize = 48;
		m_StyleButtonRestart.normal.textColor = Color.white;
		m_StyleButtonRestart.active.textColor = Color.white;
		m_StyleButtonRestart.normal.background = m_GameScene.TextureColor01;
		m_StyleButtonRestart.active.background = m_GameScene.TextureColor11;
		m_StyleButtonRestart.alignment = TextAnchor.MiddleCenter;

		m_StyleLabelCaption = new GUIStyle();
		m_StyleLabelCaption.fontSize = 48;
		m_StyleLabelCaption.normal.background = m_GameScene.TextureColor03;
		m_StyleLabelCaption.normal.textColor = Color.white;
		m_StyleLabelCaption.alignment = TextAnchor.MiddleCenter;

		m_StyleLabelBox01 = new GUIStyle();
		m_StyleLabelBox01.fontSize = 48;
		m_StyleLabelBox01.normal.textColor = Color.white;
		m_StyleLabelBox01.normal.background = m_GameScene.TextureColor11;
		m_StyleLabelBox01.alignment = TextAnchor.MiddleCenter;

		m_StyleLabelBox02 = new GUIStyle();
		m_StyleLabelBox02.fontSize = 48;
		m_StyleLabelBox02.normal.textColor = Color.white;
		m_StyleLabelBox02.normal.background = m_GameScene.TextureColor13;
		m_StyleLabelBox02.alignment = TextAnchor.MiddleCenter;

		m_StyleLabelText = new GUIStyle();
		m_StyleLabelText.fontSize = 32;
		m_StyleLabelText.alignment = TextAnchor.MiddleLeft;
		m_StyleLabelText.normal.textColor = Color.white;
		m_StyleLabelText.padding = new RectOffset( 8, 8, 0, 0 );
		m_StyleLabelText.richText = true;

		m_StyleWindow = new GUIStyle();
		m_StyleWindow.normal.background = m_GameScene.TextureWhite;

		// Read before SaveBestTime so the list shows the previous best. With none saved, the
		// default makes it equal to this run's time.
		float best_time = m_GameScene.LoadBestTime( _yourTime );

		m_Info[0].m_Name = GameDictionary.Text.ChimpanzeeTime;
		m_Info[0].m_Time = GameScene.APE_TIME;
		m_Info[0].m_Type = 0;

		m_Info[1].m_Name = GameDictionary.Text.YourTime;
		m_Info[1].m_Time = _yourTime;
		m_Info[1].m_Type = 1;

		m_Info[2].m_Name = GameDictionary.Text.BestHumanTime;
		m_Info[2].m_Time = best_time;
		m_Info[2].m_Type = 2;

		m_GameScene.SaveBestTime( _yourTime );

		SortInfo();

		// Player last gives Great, player in the middle gives Excellent, and player first, ahead
		// of the chimpanzee, gives Incredible.
		if ( m_Info[2].m_Type == 1 )
		{
			m_Caption = GameDictionary.Text.Great;
		}
		else if ( m_Info[1].m_Type == 1 )
		{
			m_Caption = GameDictionary.Text.Excelent;
		}
		else
		{
			m_Caption = GameDictionary.Text.Incredible;
		}
	}

	/// <summary>
	/// Exchange sort of the three entries by ascending time. The strict &gt; keeps the original
	/// order on ties, so when this run equals the stored best, the player's entry stays ahead of
	/// the best-time entry.
	/// </summary>
	protected void SortInfo()
	{
		for ( int i = 0; i < 2; ++i )
		{
			for ( int j = i + 1; j < 3; ++j )
			{
				if ( m_Info[i].m_Time > m_Info[j].m_Time )
				{
					ScoreInfo info = m_Info[i];
					m_Info[i] = m_Info[j];
					m_Info[j] = info;
				}
			}
		}
	}

	/// <summary>
	/// Nothing runs per frame; the buttons in WindowProc handle all input.
	/// </summary>
	protected override void OnUpdate()
	{
	}

	/// <summary>
	/// Positions are relative to the window: a caption row, then three rows one cell high, each
	/// with a rank box inset by b (2% of a cell) and a label. The player's row uses the Box01
	/// colour. Back and Restart split the fifth row, three cells each.
	/// </summary>
	private void WindowProc( int windowID )
	{
		float w = m_CellSize * 6.0f;

		GUI.Label( ScreenAdapter.UR( 0.0f, 0.0f,
																	w, m_CellSize ), m_Caption, m_StyleLabelCaption );

		float b = m_CellSize * 0.02f;
		float a = m_CellSize;
		float w1 = w - a - b * 2.0f;
		float h = m_CellSize;

		for ( int i = 0; i < 3; i++ )
		{
			GUIStyle style = m_Info[i].m_Type == 1 ? m_StyleLabelBox01 : m_StyleLabelBox02;
			string text = GameScene.FormatScore( m_Info[i].m_Name, m_Info[i].m_Time, false, 32, 24 );

			GUI.Label( ScreenAdapter.UR( 0.0f, h + b,
																		a, a - b * 2.0f ), ( i + 1 ).ToString(), style );

			GUI.Label( ScreenAdapter.UR( a + b, h,
																		w1, a ), text, m_StyleLabelText );

			h += a;
		}

		if ( GUI.Button( ScreenAdapter.UR( 0.0f, 0.0f + m_CellSize * 4.0f,
																				m_CellSize * 3.0f, m_CellSize ), GameDictionary.Text.Back, m_StyleButtonBack ) )
		{
			Close( true );
			m_GameScene.SetMenu();
		}

		if ( GUI.Button( ScreenAdapter.UR( 0.0f + m_CellSize * 3.0f, 0.0f + m_CellSize * 4.0f,
																				m_CellSize * 3.0f, m_CellSize ), GameDictionary.Text.Restart, m_StyleButtonRestart ) )
		{
			// The play screen is still GameScene's current GUI, so SetPlay restarts it through
			// GameGUI_Play.Start, which also drops this child.
			Close( true );
			m_GameScene.SetPlay();
		}
	}

	protected override void OnDraw()
	{
		// A 6x5-cell window centred on screen, matching the rows laid out in WindowProc.
		float window_width = m_CellSize * 6.0f;
		float window_height = m_CellSize * 5.0f;
		float window_x = ( ScreenAdapter.ScreenWidth - window_width ) * 0.5f;
		float window_y = ( ScreenAdapter.ScreenHeight - window_height ) * 0.5f;

		GUI.ModalWindow( 101,
										 ScreenAdapter.UR( window_x, window_y, window_width, window_height ),
										 WindowProc, string.Empty, m_StyleWindow );
	}
}
