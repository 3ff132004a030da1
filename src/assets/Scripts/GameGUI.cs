/*
 * Lays out a stack of immediate-mode GUI screens in real pixels on a grid that is one eighth of
 * the screen width. ScreenAdapter sets GUI.matrix each frame, and GameGUI.Draw calls BeginDraw and
 * EndDraw around each screen. GameGUI links screens in a parent-to-child chain. Update and Draw
 * run each screen's own hooks before passing to its child, so a child dialog draws on top of its
 * parent. Close ends a screen. With auto-remove it also unlinks the screen from its parent. The
 * menu, instructions, countdown and fail screens are built on this base.
 */
using UnityEngine;

public class ScreenAdapter
{
    // Static variables
    static protected Matrix4x4 m_StdMatrix;
    /// <summary>
    /// Usable height in pixels: screen height minus the banner strip reserved at the top.
    /// </summary>
    static protected float m_ScreenHeight;
    static protected float m_ScreenWidth  = 0;
    /// <summary>
    /// Pixels per reference unit on an 800-unit-wide layout; set only by BeginDraw.
    /// </summary>
    static protected float m_LayoutFactor;
    /// <summary>
    /// Pixel height of a strip at the top that the GUI matrix shifts all content below.
    /// </summary>
    static protected float m_BannerOffset;

    public static float ScreenWidth
    {
        get
        {
            return m_ScreenWidth;
        }
    }

    public static float ScreenHeight
    {
        get
        {
            return m_ScreenHeight;
        }
    }

    public static float LayoutFactor
    {
        get
        {
            return m_LayoutFactor;
        }
    }

    public static float BannerOffset
    {
        get
        {
            return m_BannerOffset;
        }
        set
        {
            m_BannerOffset = value;
        }
    }

    // Helper method
    public static Rect UR(Rect _rect)
    {
        return new Rect(_rect.x / m_LayoutFactor, _rect.y / m_LayoutFactor, _rect.width / m_LayoutFactor, _rect.height / m_LayoutFactor);
    }
    public static Rect UR(float _x, float _y, float _width, float _height)
    {
        return new Rect(_x / m_LayoutFactor, _y / m_LayoutFactor, _width / m_LayoutFactor, _height / m_LayoutFactor);
    }

    /// <summary>
    /// Recomputes sizes from the current screen each call, so resizing or rotation takes effect on
    /// the next frame. It must be paired with EndDraw.
    /// </summary>
    public static void BeginDraw()
    {
        m_ScreenHeight = Screen.height - m_BannerOffset;
        m_ScreenWidth  = Screen.width;

        m_LayoutFactor = m_ScreenWidth / 800f;

        m_StdMatrix = GUI.matrix;
        // TRS scales first and then translates, so a GUI point (x, y) lands at pixel (factor·x,
        // BannerOffset + factor·y), which pushes everything below the banner.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, m_BannerOffset, 0), Quaternion.identity, new Vector3(m_LayoutFactor, m_LayoutFactor, 1));
    }

    public static void EndDraw()
    {
        GUI.matrix = m_StdMatrix;
    }

}

/// <summary>
/// Base for one GUI screen that may own a single child overlay. Subclasses supply OnUpdate and
/// OnDraw, and the public Update and Draw wrap them with the closed check, the matrix setup and the
/// child pass.
/// </summary>
public abstract class GameGUI
{
    protected GameScene m_GameScene;

    /// <summary>
    /// Width of one column when the screen is split into 8 columns, refreshed in Draw before OnDraw
    /// runs; for example 1600 pixels gives 200.
    /// </summary>
    protected float m_CellSize;
    /// <summary>
    /// When set, Draw dims the whole screen behind this screen's content.
    /// </summary>
    protected bool  m_IsModal;
    protected bool  m_IsClosed;


    /// <summary>
    /// Owner of this screen; Close(true) clears the owner's child link to this screen.
    /// </summary>
    protected GameGUI m_Parent;
    /// <summary>
    /// At most one overlay; assigning a new one replaces any previous one.
    /// </summary>
    protected GameGUI m_Child;

    protected abstract void OnUpdate();
    protected abstract void OnDraw();

    public GameGUI(GameScene _scene, GameGUI _parent)
    {
        m_Parent = _parent;
        m_GameScene = _scene;
    }

    public bool IsClosed
    {
        get
        {
            return m_IsClosed;
        }
    }

    /// <summary>
    /// A closed screen returns early, so its own logic and its child's are both skipped.
    /// </summary>
    public void Update()
    {
        if (m_IsClosed)
        {
            return;
        }

        OnUpdate();

        if (m_Child != null)
        {
            m_Child.Update();
        }
    }

    /// <summary>
    /// The child draws after this screen's EndDraw, so each BeginDraw/EndDraw pair finishes before
    /// the next starts and the single saved matrix is not overwritten. Drawing later also puts the
    /// child on top.
    /// </summary>
    public void Draw()
    {
        if (m_IsClosed)
        {
            return;
        }

        ScreenAdapter.BeginDraw();
        m_CellSize = ScreenAdapter.ScreenWidth / 8;
        if (m_IsModal)
        {
            // The black texture drawn at 60% alpha over the full screen dims everything drawn
            // before it, which is the parent screen.
            GUI.color = new Color(1, 1, 1, 0.6f);
            GUI.DrawTexture(ScreenAdapter.UR(0, 0, ScreenAdapter.ScreenWidth, ScreenAdapter.ScreenHeight), m_GameScene.TextureBlack);
            GUI.color = new Color(1, 1, 1, 1);
        }
        OnDraw();
        ScreenAdapter.EndDraw();

        if (m_Child != null)
        {
            m_Child.Draw();
        }
    }

    /// <summary>
    /// With _autoRemove false the screen stays linked to its parent but is skipped from then on by
    /// the IsClosed checks in Update and Draw.
    /// </summary>
    public void Close(bool _autoRemove)
    {
        if (_autoRemove && m_Parent != null)
        {
            m_Parent.m_Child = null;
        }
        m_IsClosed = true;
    }
}

/// <summary>
/// Modal 3-2-1 countdown that beeps on each new number and closes itself, with a final beep, three
/// seconds after its first update.
/// </summary>
public class GameGUI_Countdown : GameGUI
{
    protected GUIStyle m_StyleWindow;
    protected GUIStyle m_StyleCountdown;
    protected float    m_StartTime;
    /// <summary>
    /// The first OnUpdate call records the start time, so the countdown begins when updates start,
    /// not at construction.
    /// </summary>
    protected bool     m_FirstStart = true;
    protected AudioClip m_SoundBeep1;
    protected AudioClip m_SoundBeep2;
    /// <summary>
    /// Last number shown; it starts at 0, so the first drawn number (3) also beeps.
    /// </summary>
    protected int       m_Number;

    public GameGUI_Countdown(GameScene _scene, GameGUI _parent) : base(_scene, _parent)
    {
        m_IsModal = true;

        m_StyleCountdown = new GUIStyle();
        m_StyleCountdown.fontSize = 240;
        m_StyleCountdown.normal.textColor = Color.white;
        m_StyleCountdown.normal.background = m_GameScene.TextureColor03;
        m_StyleCountdown.alignment = TextAnchor.MiddleCenter;

        m_StyleWindow = new GUIStyle();

        m_SoundBeep1 = Resources.Load("Sounds/beep01") as AudioClip;
        m_SoundBeep2 = Resources.Load("Sounds/beep02") as AudioClip;
    }

    protected override void OnUpdate()
    {
        if (m_FirstStart)
        {
            m_StartTime = Time.time;
            m_FirstStart = false;
        }
        else if (Time.time - m_StartTime > 3.0f)
        {
            Close(false);
            m_GameScene.PlaySound(m_SoundBeep2);
        }
    }

    /// <summary>
    /// Called by GUI.ModalWindow with window-local coordinates. It picks the number from the
    /// elapsed time: below 1 second shows 3, below 2 shows 2, and later shows 1. For example, 1.5
    /// seconds gives 2.
    /// </summary>
    private void WindowProc(int windowID) 
    {
        int number;
        if (Time.time - m_StartTime < 1.0f)
        {
            number = 3;
        }
        else if (Time.time - m_StartTime < 2.0f)
        {
            number = 2;
        }
        else
        {
            number = 1;
        }
        // Beeps only on the frame the number changes, not every frame.
        if (number != m_Number)
        {
            m_GameScene.PlaySound(m_SoundBeep1);
        }
        m_Number = number;

        float width  = m_CellSize * 3;
        float height = m_CellSize * 3;
        
        GUI.Label(ScreenAdapter.UR(0, 0, width, height), number.ToString(), m_StyleCountdown);
    }

    /// <summary>
    /// A square three columns wide, centred in the usable area. At 1600x900 pixels the column is
    /// 200, so the square is 600x600 at x 500, y 150.
    /// </summary>
    protected override void OnDraw()
    {
        float width  = m_CellSize * 3;
        float height = m_CellSize * 3;
        float x      = (ScreenAdapter.ScreenWidth - width) * 0.5f;
        float y      = (ScreenAdapter.ScreenHeight - height) * 0.5f;
        // Each dialog's window id (120 here, 100 and 102 elsewhere) is distinct so the GUI system
        // tracks the dialogs as separate windows.
        GUI.ModalWindow(120, ScreenAdapter.UR(x, y, width, height), WindowProc, string.Empty, m_StyleWindow);
    }
}

/// <summary>
/// Modal lose dialog. It shows a caption and a reason chosen by _wrongNumber, then offers Back to
/// the menu or Restart.
/// </summary>
public class GameGUI_Fail : GameGUI
{
    protected GUIStyle m_StyleButtonBack;
    protected GUIStyle m_StyleButtonRestart;
    protected GUIStyle m_StyleLabelCaption;
    protected GUIStyle m_StyleLabelText;
    protected GUIStyle m_StyleWindow;
    protected string   m_Text;

    public GameGUI_Fail(GameScene _scene, GameGUI _parent, bool _wrongNumber) : base(_scene, _parent)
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

        m_StyleLabelText = new GUIStyle();
        m_StyleLabelText.fontSize = 64;
        m_StyleLabelText.alignment = TextAnchor.MiddleCenter;
        m_StyleLabelText.normal.textColor = Color.black;
        m_StyleLabelText.richText = true;

        m_StyleWindow = new GUIStyle();
        m_StyleWindow.normal.background = m_GameScene.TextureWhite;

        m_Text = _wrongNumber ? GameDictionary.Text.WrongNumber : GameDictionary.Text.YouTimeIsOver;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Layout in columns: caption row 1, message rows 1 to 4, then two buttons each 3 columns wide
    /// on row 4, which fills the 6x5 window from OnDraw.
    /// </summary>
    private void WindowProc(int windowID) 
    {
        float width  = m_CellSize * 6;

        GUI.Label(ScreenAdapter.UR(0, 0                  , width, m_CellSize * 1), GameDictionary.Text.YouLose, m_StyleLabelCaption);
        GUI.Label(ScreenAdapter.UR(0, m_CellSize * 1     , width, m_CellSize * 3), m_Text, m_StyleLabelText);

        if (GUI.Button(ScreenAdapter.UR(0, 0 + m_CellSize * 4 , m_CellSize * 3, m_CellSize * 1), GameDictionary.Text.Back, m_StyleButtonBack))
        {
            // Unlinks this dialog from its parent before the scene switches state.
            Close(true);
            m_GameScene.SetMenu();
        }

        if (GUI.Button(ScreenAdapter.UR(0 + m_CellSize * 3, 0 + m_CellSize * 4 , m_CellSize * 3, m_CellSize * 1), GameDictionary.Text.Restart, m_StyleButtonRestart))
        {
            Close(true);
            m_GameScene.SetPlay();
        }
    }

    protected override void OnDraw()
    {
        float width  = m_CellSize * 6;
        float height = m_CellSize * 5;
        float x      = (ScreenAdapter.ScreenWidth - width) * 0.5f;
        float y      = (ScreenAdapter.ScreenHeight - height) * 0.5f;
        GUI.ModalWindow(102, ScreenAdapter.UR(x, y, width, height), WindowProc, string.Empty, m_StyleWindow);
    }
}

/// <summary>
/// Modal help dialog with a caption, five numbered instruction rows and an OK button that closes
/// it.
/// </summary>
public class GameGUI_Instructions : GameGUI
{
    protected GUIStyle m_StyleButtonOk;
    protected GUIStyle m_StyleLabelCaption;
    protected GUIStyle m_StyleLabelBox;
    protected GUIStyle m_StyleLabelText;
    protected GUIStyle m_StyleWindow;

    public GameGUI_Instructions(GameScene _scene, GameGUI _parent) : base(_scene, _parent)
    {
        m_IsModal = true;

        m_StyleButtonOk = new GUIStyle();
        m_StyleButtonOk.fontSize = 48;
        m_StyleButtonOk.normal.textColor = Color.white;
        m_StyleButtonOk.active.textColor = Color.white;
        m_StyleButtonOk.normal.background = m_GameScene.TextureColor01;
        m_StyleButtonOk.active.background = m_GameScene.TextureColor11;
        m_StyleButtonOk.alignment = TextAnchor.MiddleCenter;

        m_StyleLabelCaption = new GUIStyle();
        m_StyleLabelCaption.fontSize = 48;
        m_StyleLabelCaption.normal.background = m_GameScene.TextureColor03;
        m_StyleLabelCaption.normal.textColor = Color.white;
        m_StyleLabelCaption.alignment = TextAnchor.MiddleCenter;

        m_StyleLabelBox = new GUIStyle();
        m_StyleLabelBox.fontSize = 32;
        m_StyleLabelBox.normal.textColor = Color.white;
        m_StyleLabelBox.normal.background = m_GameScene.TextureColor13;
        m_StyleLabelBox.alignment = TextAnchor.MiddleCenter;

        m_StyleLabelText = new GUIStyle();
        m_StyleLabelText.fontSize = 28;
        m_StyleLabelText.alignment = TextAnchor.MiddleLeft;
        m_StyleLabelText.normal.textColor = Color.black;
        m_StyleLabelText.padding = new RectOffset(8, 8, 0, 0);
        m_StyleLabelText.richText = true;

        m_StyleWindow = new GUIStyle();
        m_StyleWindow.normal.background = m_GameScene.TextureWhite;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// The window is 8 columns wide and 5 tall. After the 1-column caption, the five rows share the
    /// 3 columns above the OK button, so each row is 3/5 of a column tall. With a 100-pixel column:
    /// row height 60, gap 2, number box 60x56 drawn at y+2, and text starting at x 62 with width
    /// 800-60-4 = 736. The rows start at y 100, 160, 220, 280 and 340, and the fifth ends at 400,
    /// where the button begins.
    /// </summary>
    private void WindowProc(int windowID) 
    {
        float width    = m_CellSize * 8;

        GUI.Label(ScreenAdapter.UR(0, 0, width, m_CellSize * 1), GameDictionary.Text.Instructions, m_StyleLabelCaption);

        float offsetX = m_CellSize * 0.02f;
        float cellSize = m_CellSize * 3.0f / 5.0f;

        // Whatever width the number box and the two gaps leave for the text.
        float width01 = width - cellSize - offsetX * 2.0f;
        float y = m_CellSize;

        GUI.Label(ScreenAdapter.UR(0, y + offsetX, cellSize, cellSize - offsetX * 2), "1", m_StyleLabelBox);
        GUI.Label(ScreenAdapter.UR(cellSize + offsetX, y, width01, cellSize), GameDictionary.Text.Instructions01, m_StyleLabelText);

        y += cellSize;

        GUI.Label(ScreenAdapter.UR(0, y + offsetX, cellSize, cellSize - offsetX * 2), "2", m_StyleLabelBox);
        GUI.Label(ScreenAdapter.UR(cellSize + offsetX, y, width01, cellSize), GameDictionary.Text.Instructions02, m_StyleLabelText);

        y += cellSize;

        GUI.Label(ScreenAdapter.UR(0, y + offsetX, cellSize, cellSize - offsetX * 2), "3", m_StyleLabelBox);
        GUI.Label(ScreenAdapter.UR(cellSize + offsetX, y, width01, cellSize), GameDictionary.Text.Instructions03, m_StyleLabelText);

        y += cellSize;

        GUI.Label(ScreenAdapter.UR(0, y + offsetX, cellSize, cellSize - offsetX * 2), "4", m_StyleLabelBox);
        GUI.Label(ScreenAdapter.UR(cellSize + offsetX, y, width01, cellSize), GameDictionary.Text.Instructions04, m_StyleLabelText);

        y += cellSize;

        GUI.Label(ScreenAdapter.UR(0, y + offsetX, cellSize, cellSize - offsetX * 2), "5", m_StyleLabelBox);
        GUI.Label(ScreenAdapter.UR(cellSize + offsetX, y, width01, cellSize), GameDictionary.Text.Instructions05, m_StyleLabelText);

        if (GUI.Button(ScreenAdapter.UR(0, m_CellSize * 4, width, m_CellSize * 1), GameDictionary.Text.Ok, m_StyleButtonOk))
        {
            Close(true);
        }
    }

    protected override void OnDraw()
    {
        float width  = m_CellSize * 8;
        float height = m_CellSize * 5;
        float x      = (ScreenAdapter.ScreenWidth - width) * 0.5f;
        float y      = (ScreenAdapter.ScreenHeight - height) * 0.5f;
        GUI.ModalWindow(100, ScreenAdapter.UR(x, y, width, height), WindowProc, string.Empty, m_StyleWindow);
    }
}

/// <summary>
/// Main menu drawn across the whole screen. A top bar holds quit, sound and language toggles. A
/// movie plays in the middle. Start and Instructions buttons sit at the bottom, and a title fades
/// out over the first ten seconds.
/// </summary>
public class GameGUI_Menu : GameGUI
{
    protected GUIStyle m_StyleTitle;
    protected GUIStyle m_StyleButtonClose;
    protected GUIStyle m_StyleButtonStart;
    protected GUIStyle m_StyleButtonInstructions;
    protected GUIStyle m_StyleToggleLanguage;
    protected GUIStyle m_StyleToggleSound;
    protected Texture2D m_TextureSoundOn;
    protected Texture2D m_TextureSoundOff;
    /// <summary>
    /// Set on the first OnUpdate call; the title fade is timed from it.
    /// </summary>
    protected float     m_StartTime;
    protected bool      m_FirstStart = true;
    protected Movie     m_Movie = new Movie();

    public GameGUI_Menu(GameScene _scene, GameGUI _parent) : base(_scene, _parent)
    {
        m_StyleTitle = new GUIStyle();
        m_StyleTitle.fontSize = 70;
        m_StyleTitle.normal.textColor = Color.white;
        m_StyleTitle.alignment = TextAnchor.MiddleCenter;

        m_StyleButtonStart = new GUIStyle();
        m_StyleButtonStart.fontSize = 48;
        m_StyleButtonStart.normal.textColor = Color.white;
        m_StyleButtonStart.active.textColor = Color.white;
        m_StyleButtonStart.normal.background = m_GameScene.TextureColor01;
        m_StyleButtonStart.active.background = m_GameScene.TextureColor11;
        m_StyleButtonStart.alignment = TextAnchor.MiddleCenter;

        m_StyleButtonInstructions = new GUIStyle();
        m_StyleButtonInstructions.fontSize = 48;
        m_StyleButtonInstructions.normal.textColor = Color.white;
        m_StyleButtonInstructions.active.textColor = Color.white;
        m_StyleButtonInstructions.normal.background = m_GameScene.TextureColor03;
        m_StyleButtonInstructions.active.background = m_GameScene.TextureColor13;
        m_StyleButtonInstructions.alignment = TextAnchor.MiddleCenter;

        // Same GUIStyle object as the Start button, so changing one changes both.
        m_StyleButtonClose = m_StyleButtonStart;

        m_StyleToggleLanguage = new GUIStyle();
        m_StyleToggleLanguage.fontSize = 48;
        m_StyleToggleLanguage.normal.textColor = Color.white;
        m_StyleToggleLanguage.active.textColor = Color.white;
        m_StyleToggleLanguage.onNormal.textColor = Color.black;
        m_StyleToggleLanguage.normal.background = m_GameScene.TextureColor03;
        m_StyleToggleLanguage.onNormal.background = m_GameScene.TextureColor13;
        m_StyleToggleLanguage.active.background = m_GameScene.TextureColor13;
        m_StyleToggleLanguage.alignment = TextAnchor.MiddleCenter;

        m_TextureSoundOn  = Resources.Load("Textures/Icons/sound_on") as Texture2D;
        m_TextureSoundOff = Resources.Load("Textures/Icons/sound_off") as Texture2D;

        m_StyleToggleSound = new GUIStyle();
        m_StyleToggleSound.normal.background = m_GameScene.TextureColor03;
        m_StyleToggleSound.onNormal.background = m_GameScene.TextureColor13;
        m_StyleToggleSound.active.background = m_GameScene.TextureColor13;
        m_StyleToggleSound.padding = new RectOffset(8, 8, 8, 8);

        m_Movie.Load("Textures/Movie");
    }

    protected override void OnUpdate()
    {
        if (m_FirstStart)
        {
            m_StartTime = Time.time;
            m_FirstStart = false;
        }
    }

    protected override void OnDraw()
    {
        GUI.DrawTexture(ScreenAdapter.UR(0, 0, ScreenAdapter.ScreenWidth, m_CellSize), m_GameScene.TextureColor03);

        if (GUI.Button(ScreenAdapter.UR(0, 0, m_CellSize, m_CellSize), "X", m_StyleButtonClose))
        {
            m_GameScene.Quit();
        }
        // The toggle's return value is written back, so a click flips the scene's sound flag. The
        // icon is chosen from the current state.
        m_GameScene.SoundEnabled = GUI.Toggle(ScreenAdapter.UR(m_CellSize, 0, m_CellSize, m_CellSize), m_GameScene.SoundEnabled, m_GameScene.SoundEnabled ? m_TextureSoundOn : m_TextureSoundOff, m_StyleToggleSound);
        // The two toggles act as a radio pair. A toggle returns true while it is on. The inner
        // check changes the language only when the other one is current. Clicking the toggle
        // already on returns false and changes nothing, so one language always stays selected.
        if (GUI.Toggle(ScreenAdapter.UR(ScreenAdapter.ScreenWidth - m_CellSize * 2, 0, m_CellSize, m_CellSize), GameDictionary.Lng == GameDictionary.Language.EN, "EN", m_StyleToggleLanguage))
        {
            if (GameDictionary.Lng == GameDictionary.Language.RU)
            {
                GameDictionary.Lng = GameDictionary.Language.EN;
            }
        }
        if (GUI.Toggle(ScreenAdapter.UR(ScreenAdapter.ScreenWidth - m_CellSize, 0, m_CellSize, m_CellSize), GameDictionary.Lng == GameDictionary.Language.RU, "RU", m_StyleToggleLanguage))
        {
            if (GameDictionary.Lng == GameDictionary.Language.EN)
            {
                GameDictionary.Lng = GameDictionary.Language.RU;
            }
        }

        float x1 = ScreenAdapter.ScreenWidth / 2;
        // The right button takes whatever width the left half leaves, so the two together span the
        // full width even when the width is odd.
        float x2 = ScreenAdapter.ScreenWidth - x1;
        if (GUI.Button(ScreenAdapter.UR(0, ScreenAdapter.ScreenHeight - m_CellSize, x1, m_CellSize), GameDictionary.Text.Start, m_StyleButtonStart))
        {
            m_GameScene.SetPlay();
        }
        if (GUI.Button(ScreenAdapter.UR(x1, ScreenAdapter.ScreenHeight - m_CellSize, x2, m_CellSize), GameDictionary.Text.Instructions, m_StyleButtonInstructions))
        {
            // Opens the instructions as this menu's child. It draws after and over the menu until
            // its OK closes and unlinks it.
            m_Child = new GameGUI_Instructions(m_GameScene, this);
        }

        // The area between the top bar and the bottom buttons, already converted to reference
        // units, is shared by the movie and the title.
        Rect r = ScreenAdapter.UR(0, m_CellSize, ScreenAdapter.ScreenWidth, ScreenAdapter.ScreenHeight - m_CellSize * 2);
        m_Movie.Draw(r, 0.75f, 10);

        float titleFinish1 = 5;
        float titleFinish2 = titleFinish1 + 5.0f;
        float dt = Time.time - m_StartTime;
        // The title is fully opaque for the first 5 seconds, fades linearly over the next 5, and
        // is then not drawn. InverseLerp(10, 5, dt) runs from 1 at dt 5 to 0 at dt 10; for
        // example, dt 7.5 gives 0.5.
        if (dt < titleFinish2)
        {
            float titleAlpha = dt > titleFinish1 ? Mathf.InverseLerp(titleFinish2, titleFinish1, dt) : 1;

            GUI.color = new Color(1, 1, 1, titleAlpha);
            // A black copy is drawn first, then a white copy shifted up and left in proportion to
            // LayoutFactor, which gives a drop shadow. The style's colour ends each frame as
            // white.
            m_StyleTitle.normal.textColor = Color.black;
            GUI.Label(r, GameDictionary.Text.Title, m_StyleTitle);
            r.x -= 3 * ScreenAdapter.LayoutFactor;
            r.y -= 3 * ScreenAdapter.LayoutFactor;
            m_StyleTitle.normal.textColor = Color.white;
            GUI.Label(r, GameDictionary.Text.Title, m_StyleTitle);
            // Opacity is restored so later GUI calls are not faded.
            GUI.color = new Color(1, 1, 1, 1);
        }
    }
}
