/*
 * Runs one round of the memory game as a state machine: OnUpdate drives transitions and timers,
 * and OnDraw draws with IMGUI and also handles clicks. Start resets to the Start state, and the
 * next OnUpdate places nine blocks on distinct random cells of an 8x6 grid, shows a countdown
 * child, then reveals the numbers. A block's number is its index in m_Blocks plus one. Pressing 1
 * closes the others, and every later click on a closed cell must follow that order. A wrong click
 * or running past m_MaxDuration leads to a fail child, and finding every number opens a score
 * child. m_StartTime is shared timing state and is reset at each phase change.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameGUI_Play : GameGUI
{
	/// <summary>
	/// A cell position in grid columns and rows plus how it is drawn; the number it shows is not
	/// stored but comes from its place in m_Blocks.
	/// </summary>
	protected class Block
	{
		public int X;
		public int Y;
		public VisibilityState State;
		/// <summary>
		/// In DrawBoard, Closed is a blank clickable button, Opened shows its number, Losted shows
		/// its number as a plain label, and Hidden is not drawn at all.
		/// </summary>
		public enum VisibilityState { Closed, Opened, Hidden, Losted }

		public Block( int _x, int _y )
		{
			X = _x;
			Y = _y;
		}
	}
	protected List<Block> m_Blocks = new List<Block>();

	protected GUIStyle    m_StyleButtonClose;
	protected GUIStyle    m_StyleTimeBar;
	protected GUIStyle    m_StyleOpenedNumber;
	protected GUIStyle    m_StyleClosedNumber;
	protected GUIStyle    m_StyleLostedNumber;
	protected GUIStyle    m_StyleProgressLabel;

	/// <summary>
	/// m_BlockCount must stay at or below m_GridRowCount * m_GridColumnCount (48 here), or
	/// FillCells never finds a free cell and loops forever.
	/// </summary>
	protected int    m_GridRowCount    = 6;
	protected int    m_GridColumnCount = 8;
	protected int    m_BlockCount      = 9;
	protected float  m_MaxDuration     = 60.0f;

	protected float    m_StartTime;
	/// <summary>
	/// -1 means no best time was saved; DrawProgress then draws the best-human bar full.
	/// </summary>
	protected float    m_BestHumanTime = -1.0f;
	protected float    m_GameTime;

	protected AudioClip m_SoundClick;
	protected AudioClip m_SoundFail;
	protected AudioClip m_SoundWin;

	protected enum PlayStates
	{
		Start,
		Countdown,
		PressOne,
		FindNumbers,
		ShowLosted,
		FailWindow,
		ScoreWindow,
	}
	protected PlayStates m_PlayState;

	public GameGUI_Play( GameScene _scene, GameGUI _parent )
		: base( _scene, _parent )
	{
		m_StyleButtonClose = new GUIStyle();
		m_StyleButtonClose.fontSize = 48;
		m_StyleButtonClose.normal.textColor = Color.white;
		m_StyleButtonClose.active.textColor = Color.white;
		m_StyleButtonClose.normal.background = m_GameScene.TextureColor01;
		m_StyleButtonClose.active.background = m_GameScene.TextureColor11;
		m_StyleButtonClose.alignment = TextAnchor.MiddleCenter;

		m_StyleTimeBar = new GUIStyle();
		m_StyleTimeBar.fontSize = 48;
		m_StyleTimeBar.normal.textColor = Color.white;
		m_StyleTimeBar.normal.background = m_GameScene.TextureColor01;
		m_StyleTimeBar.alignment = TextAnchor.MiddleCenter;
		m_StyleTimeBar.richText = true;
		m_StyleTimeBar.padding = new RectOffset( 0, 0, 0, 16 );

		m_StyleOpenedNumber = new GUIStyle();
		m_StyleOpenedNumber.fontSize = 64;
		m_StyleOpenedNumber.normal.textColor = Color.white;
		m_StyleOpenedNumber.alignment = TextAnchor.MiddleCenter;

		m_StyleClosedNumber = new GUIStyle();
		m_StyleClosedNumber.normal.textColor = Color.black;
		m_StyleClosedNumber.alignment = TextAnchor.MiddleCenter;
		m_StyleClosedNumber.normal.background = Resources.Load( "Textures/icons/ape_normal" ) as Texture2D;
		m_StyleClosedNumber.active.background = Resources.Load( "Textures/icons/ape_active" ) as Texture2D;

		m_StyleLostedNumber = new GUIStyle();
		m_StyleLostedNumber.fontSize = 64;
		m_StyleLostedNumber.normal.textColor = Color.white;
		m_StyleLostedNumber.alignment = TextAnchor.MiddleCenter;
		m_StyleLostedNumber.normal.background = m_GameScene.TextureColor01;

		m_StyleProgressLabel = new GUIStyle();
		m_StyleProgressLabel.fontSize = 20;
		m_StyleProgressLabel.normal.textColor = Color.white;
		m_StyleProgressLabel.alignment = TextAnchor.MiddleLeft;

		m_SoundClick = Resources.Load( "Sounds/click" ) as AudioClip;
		m_SoundFail = Resources.Load( "Sounds/fail" ) as AudioClip;
		m_SoundWin = Resources.Load( "Sounds/win" ) as AudioClip;

		// Leaves the state at Start, so the first OnUpdate deals the board.
		Start();
	}

	/// <summary>
	/// Also called by GameScene.SetPlay to restart with this same object: it drops any child
	/// window, and the next OnUpdate deals a fresh board. The best time is reread here because a
	/// finished round may have saved a new one.
	/// </summary>
	public void Start()
	{
		m_Child = null;
		m_PlayState = PlayStates.Start;

		m_BestHumanTime = m_GameScene.LoadBestTime( -1.0f );
	}

	protected void OpenAllBlocks()
	{
		foreach ( var block in m_Blocks )
		{
			block.State = Block.VisibilityState.Opened;
		}
	}

	protected void CloseAllBlocks()
	{
		foreach ( var block in m_Blocks )
		{
			block.State = Block.VisibilityState.Closed;
		}
	}

	/// <summary>
	/// The first still-Closed block in list order is the lowest number not yet found, i.e. the one
	/// the player should have pressed, because found blocks become Hidden in order. That block is
	/// marked Losted, and every other block, Hidden ones included, is opened so the whole solution
	/// shows.
	/// </summary>
	protected void ShowLostedBlock()
	{
		m_GameScene.PlaySound( m_SoundFail );

		foreach ( var block in m_Blocks )
		{
			if ( block.State == Block.VisibilityState.Closed )
			{
				block.State = Block.VisibilityState.Losted;
				break;
			}
		}

		foreach ( var block in m_Blocks )
		{
			if ( block.State != Block.VisibilityState.Losted )
			{
				block.State = Block.VisibilityState.Opened;
			}
		}
	}

	protected bool BlockIsUsed( int _x, int _y )
	{
		foreach ( var block in m_Blocks )
		{
			if ( block.X == _x && block.Y == _y )
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rejection sampling: each block retries random cells until it lands on a free one.
	/// Random.Range with ints excludes the maximum, so x runs 0 to 7 and y runs 0 to 5.
	/// </summary>
	protected void FillCells()
	{
		m_Blocks.Clear();

		for ( int i = 0; i < m_BlockCount; i++ )
		{
			int x, y;
			do {
				x = Random.Range( 0, m_GridColumnCount );
				y = Random.Range( 0, m_GridRowCount );
			}	while ( BlockIsUsed( x, y ) );

			m_Blocks.Add( new Block( x, y ) );
		}
	}

	protected void DrawPanels( float _time )
	{
		// r is the width of the timer label at the right end of the top bar; the X button sits in
		// the first cell.
		string str_time = GameScene.FormatTime( _time, 48, 32 );
		float r = 240.0f * ScreenAdapter.LayoutFactor;

		GUI.DrawTexture( ScreenAdapter.UR( 0.0f, 0.0f, ScreenAdapter.ScreenWidth, m_CellSize ),
										 m_GameScene.TextureColor03 );

		if ( GUI.Button( ScreenAdapter.UR( 0.0f, 0.0f, m_CellSize, m_CellSize ), "X", m_StyleButtonClose ) )
		{
			m_GameScene.SetMenu();
		}

		GUI.Label( ScreenAdapter.UR( ScreenAdapter.ScreenWidth - r, 0.0f, r, m_CellSize ), str_time, m_StyleTimeBar );

		GUI.DrawTexture( ScreenAdapter.UR( 0.0f, ScreenAdapter.ScreenHeight - m_CellSize, ScreenAdapter.ScreenWidth, m_CellSize ),
										 m_GameScene.TextureColor03 );
	}

	/// <summary>
	/// Draws the board and also reacts to clicks, because an IMGUI button returns true in the draw
	/// pass in which it is clicked. value tracks each block's number as the loop walks m_Blocks.
	/// </summary>
	protected void DrawBoard()
	{
		// Centres the grid vertically, e.g. a 1000-high screen with 100-high cells gives (1000 -
		// 600) / 2 = 200.
		float y_offset = ( ScreenAdapter.ScreenHeight - m_CellSize * m_GridRowCount ) / 2.0f;
		int value = 1;
		foreach ( var block in m_Blocks )
		{
			switch ( block.State )
			{
			case Block.VisibilityState.Opened:
				// Every opened number is drawn as a button, but only number 1 reacts, and only in
				// PressOne.
				if ( GUI.Button( ScreenAdapter.UR( m_CellSize * block.X,
																				 y_offset + m_CellSize * block.Y,
																				 m_CellSize,
																				 m_CellSize ),
												 value.ToString(), m_StyleOpenedNumber )
					 && m_PlayState == PlayStates.PressOne && value == 1 )
				{
					m_GameScene.PlaySound( m_SoundClick );

					// All blocks are closed first, then number 1 is hidden so that it counts as
					// already found.
					CloseAllBlocks();
					block.State = Block.VisibilityState.Hidden;
					m_PlayState = PlayStates.FindNumbers;
				}
				break;
			case Block.VisibilityState.Closed:
				if ( GUI.Button( ScreenAdapter.UR( m_CellSize * block.X,
																				 y_offset + m_CellSize * block.Y,
																				 m_CellSize,
																				 m_CellSize ),
												 string.Empty, m_StyleClosedNumber )
						&& m_PlayState == PlayStates.FindNumbers )
				{
					m_GameScene.PlaySound( m_SoundClick );

					// value - 2 is the index of the previous number's block, and a click is
					// correct only if that block is already Hidden. For example, clicking the
					// block numbered 4 checks m_Blocks[2], the block numbered 3. Block 1 is Hidden
					// here, so every Closed block has value 2 or more and the index is never
					// negative.
					if ( m_Blocks[value - 2].State == Block.VisibilityState.Hidden )
					{
						block.State = Block.VisibilityState.Hidden;

						// Finding the last number wins; the time counts from the moment the
						// numbers were revealed.
						if ( value == m_Blocks.Count )
						{
							m_GameScene.PlaySound( m_SoundWin );

							m_PlayState = PlayStates.ScoreWindow;
							m_GameTime = Time.time - m_StartTime;
							m_Child = new GameGUI_Score( m_GameScene, this, m_GameTime );
						}
					}
					else
					{
						// m_GameTime freezes the elapsed time for display, and m_StartTime is
						// reset so the 1.5 s delay in OnUpdate counts from this click.
						m_PlayState = PlayStates.ShowLosted;
						ShowLostedBlock();
						m_GameTime = Time.time - m_StartTime;
						m_StartTime = Time.time;
					}
				}
				break;
			case Block.VisibilityState.Losted:
				GUI.Label( ScreenAdapter.UR( m_CellSize * block.X,
																		 y_offset + m_CellSize * block.Y,
																		 m_CellSize,
																		 m_CellSize ),
									 value.ToString(), m_StyleLostedNumber );
				break;
			}
			// value goes up for every block, whatever its state, so numbers stay tied to list
			// positions.
			value++;
		}

		// horz lines
		float line_depth = 2.0f * ScreenAdapter.LayoutFactor;
		// The <= draws rows + 1 lines, which includes the bottom border.
		for ( int i = 0; i <= m_GridRowCount; i++ )
		{
			GUI.DrawTexture( ScreenAdapter.UR( 0.0f,
																				 y_offset + m_CellSize * i,
																				 m_CellSize * m_GridColumnCount,
																				 line_depth ),
											 m_GameScene.TextureColor03 );
		}

		// vert lines
		for ( int i = 0; i < m_GridColumnCount; i++ )
		{
			GUI.DrawTexture( ScreenAdapter.UR( m_CellSize * i,
																				 y_offset,
																				 line_depth,
																				 m_CellSize * m_GridRowCount ),
											 m_GameScene.TextureColor03 );
		}

		// The closing right line is drawn at the screen's right edge rather than after the last
		// column.
		GUI.DrawTexture( ScreenAdapter.UR( ScreenAdapter.ScreenWidth - line_depth,
																			 y_offset,
																			 line_depth,
																			 m_CellSize * m_GridRowCount ),
										 m_GameScene.TextureColor03 );
	}

	/// <summary>
	/// d, a third of _height, serves as the margin: label, bar and the spaces between them add up
	/// to exactly _width. The bar is d high, starts d below _y, and its fill is cw scaled by
	/// _progress.
	/// </summary>
	protected void DrawProgressBar( float _x, float _y, float _width, float _height,
																	float _progress, Texture2D _bgTexture, Texture2D _fgTexture, string _label )
	{
		float d = _height / 3.0f;
		float label_width = m_CellSize * 2.8f;

		float cx = _x + d;
		float cw = _width - label_width - d * 3.0f;
		float ch = _height - d * 2.0f;

		float tx = cx + label_width + d;
		float ty = _y + d;

		GUI.Label( ScreenAdapter.UR( cx, _y, label_width, _height ), _label, m_StyleProgressLabel );
		GUI.DrawTexture( ScreenAdapter.UR( tx, ty, cw, ch ), _bgTexture );
		GUI.DrawTexture( ScreenAdapter.UR( tx, ty, cw * _progress, ch ), _fgTexture );
	}

	protected void DrawProgress()
	{
		// All three bars are fractions of m_MaxDuration: the chimp bar is 3.3 / 60 ≈ 0.055, and
		// only the player's bar is clamped to 1.
		float player_time = Mathf.Min( 1.0f, ( Time.time - m_StartTime ) / m_MaxDuration );
		float chimp_key = GameScene.APE_TIME / m_MaxDuration;
		float human_key = m_BestHumanTime > 0.0f ? m_BestHumanTime / m_MaxDuration : 1.0f;

		float offset_y = ScreenAdapter.ScreenHeight - m_CellSize;

		// Each call draws its visible bar one third of h down, so the three bars sit at 1/7, 3/7
		// and 5/7 of the bottom panel's height and are each 1/7 of a cell tall.
		float h = m_CellSize / 7.0f * 3.0f;
		float delta = m_CellSize / 7.0f * 2.0f;

		// chimp key
		{
			DrawProgressBar( 0.0f, offset_y, ScreenAdapter.ScreenWidth, h,
				chimp_key, m_GameScene.TextureGray, m_GameScene.TextureColor14, GameDictionary.Text.ChimpanzeeTime );
			offset_y += delta;
		}

		// human key
		{
			DrawProgressBar( 0.0f, offset_y, ScreenAdapter.ScreenWidth, h,
				human_key, m_GameScene.TextureGray, m_GameScene.TextureColor14, GameDictionary.Text.BestHumanTime );
			offset_y += delta;
		}

		// player time
		{
			DrawProgressBar( 0.0f, offset_y, ScreenAdapter.ScreenWidth, h,
				player_time, m_GameScene.TextureGray, m_GameScene.TextureColor11, GameDictionary.Text.YourTime );
		}
	}

	protected override void OnUpdate()
	{
		switch ( m_PlayState )
		{
		// The countdown child runs while the dealt blocks keep their default Closed state, so the
		// board shows blank cells that ignore clicks.
		case PlayStates.Start:
			m_PlayState = PlayStates.Countdown;
			FillCells();
			m_Child = new GameGUI_Countdown( m_GameScene, this );
			m_StartTime = Time.time;
			break;
		case PlayStates.Countdown:
			// Once the countdown child reports closed, the numbers are revealed and the clock
			// restarts, so memorising time counts toward the result.
			if ( m_Child.IsClosed )
			{
				m_Child = null;
				OpenAllBlocks();
				m_PlayState = PlayStates.PressOne;
				m_StartTime = Time.time;
			}
			break;
		case PlayStates.PressOne:
		case PlayStates.FindNumbers:
			// PressOne and FindNumbers share one limit counted from the reveal; GameGUI_Fail gets
			// false here and true after a wrong number.
			if ( Time.time - m_StartTime >= m_MaxDuration )
			{
				m_GameScene.PlaySound( m_SoundFail );

				m_GameTime = m_MaxDuration;
				m_PlayState = PlayStates.FailWindow;
				m_Child = new GameGUI_Fail( m_GameScene, this, false );
			}
			break;
		case PlayStates.ShowLosted:
			// Keeps the lost number on screen for 1.5 s before the fail window opens.
			if ( Time.time - m_StartTime >= 1.5f )
			{
				m_PlayState = PlayStates.FailWindow;
				m_Child = new GameGUI_Fail( m_GameScene, this, true );
			}
			break;
		}
	}

	/// <summary>
	/// Live states show the running clock and progress bars, end states show the frozen m_GameTime,
	/// and the Start state draws nothing.
	/// </summary>
	protected override void OnDraw()
	{
		switch ( m_PlayState )
		{
		case PlayStates.Countdown:
			DrawPanels( 0.0f );
			DrawBoard();
			break;
		case PlayStates.PressOne:
			DrawPanels( Time.time - m_StartTime );
			DrawBoard();
			DrawProgress();
			break;
		case PlayStates.FindNumbers:
			DrawPanels( Time.time - m_StartTime );
			DrawBoard();
			DrawProgress();
			break;
		case PlayStates.ShowLosted:
			DrawPanels( m_GameTime );
			DrawBoard();
			break;
		case PlayStates.FailWindow:
			DrawPanels( m_GameTime );
			DrawBoard();
			break;
		case PlayStates.ScoreWindow:
			DrawPanels( m_GameTime );
			DrawBoard();
			break;
		}
	}
}
