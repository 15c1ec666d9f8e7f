/*
 * Draws an in-game debug overlay with Unity's immediate-mode GUI: a menu bar, two status boxes,
 * and draggable windows that show live values from GameInfo managers and game UIs, with test
 * buttons beside them. Windows are registered once in three dictionaries: general, slot games and
 * table games. Each entry pairs a draw method with a side-column method and an Enabled flag, which
 * the menu toggles and the window's close button both edit. OnGUI must run inside a Unity GUI
 * event; it scales to a 960-wide reference and then draws every enabled window. A numbered message
 * log filled through AddMsg, plus a copy of download lines, feeds two of the windows. The
 * constructor publishes the instance in GameInfo.DebugMgr and Free withdraws it.
 */
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;
using System;

/// <summary>
/// Holds all overlay state as instance fields; the active instance is reachable as
/// GameInfo.DebugMgr. The window, button and GetGUIStyle methods issue GUI calls, so they only work
/// during a Unity GUI event reached through OnGUI.
/// </summary>
public class TDebugMgr
{
    //  WindowTable Start.
    private enum eDebugWindow { NONE, MSG, NET, BASE, HEROSLOT, GIBOWSLOT, FRUITSLOT, BLACKJACK,BACCARAT, SICBO, OCEAN,NIUNIU, TsGirlsSlot, FLOWERSLOT, LUCKYCARD, TREASURESLOT, MYTHSLOT, REDDOG, SANGOSLOT, SOUTHSLOT, JOKERSLOT, MAHJONG,HULASLOT,NormalUI01 ,SKYSON , HORESRACE,ASKGOD,BASKETBALL ,MOWCOW, UPDATEFILE}

    /// <summary>
    /// Sub-page selector for windows that have tab buttons. The values are stored in four fields
    /// below, and each window's switch handles only its own subset, so a value it does not handle
    /// draws no page body.
    /// </summary>
    private enum eDebugPage { NONE, Device, Player, Facebook, UIPage, Game, HeroSlot,HeroMovie,HeroRecord , OCRecord , OCAnimation , RouleUI ,HeroMsg, MahjongData,MahjongDebug,MahjongMaskDebug , SkySon, HorseRace,AskGod,Basketball}

    /// <summary>
    /// Kept from the constructor and set to null in Free.
    /// </summary>
    private MonoBehaviour mMono;
    /// <summary>
    /// Master switch for the menu bar. When false, only the "Debug Menu" button is drawn, but
    /// windows that are already enabled keep drawing.
    /// </summary>
    private bool mIsShow;
    /// <summary>
    /// Together with mIsShowTableGame, picks which toggle list appears under the menu. The SlotGame
    /// and TableGame buttons keep at most one of the pair true; both false means the general list
    /// is shown.
    /// </summary>
    private bool mIsShowSlotGame;
    private bool mIsShowTableGame;
    /// <summary>
    /// Reference width for the GUI scale in OnGUI; screens wider than this enlarge the whole
    /// overlay in proportion.
    /// </summary>
    private int mWidth = 960;
    private int mHeight = 640;
    /// <summary>
    /// Cap for the message log. AddMsg clears the list once it already holds more than 50 entries,
    /// so the list peaks at 51 lines and the 52nd message starts a fresh list numbered 01.
    /// </summary>
    private int mMaxSaveLine = 50;
    /// <summary>
    /// Number of lines Window_Msg and Windows_UpdateFile show once their lists grow longer than
    /// this. It is also the lowest value DelLine lets a line counter fall to, which keeps the start
    /// index (counter − 28) from going negative.
    /// </summary>
    private int mMaxShowLine = 28;
    /// <summary>
    /// One style object reused by both status boxes. It is built on the first OnGUI, and
    /// GetGUIStyle rewrites its text colour just before each box draws, so each box gets its own
    /// colour even though they share the object.
    /// </summary>
    private GUIStyle mStyle = null;
    /// <summary>
    /// Holds whatever is typed in the menu's text field. It is kept across frames because an IMGUI
    /// text field must be fed its value again on every call; it is read through Password.
    /// </summary>
    private string mPassword = string.Empty;
    /// <summary>
    /// Buffer for the item ID typed in the RaltalioSlot side column; that TextField limits it to 15
    /// characters.
    /// </summary>
    private string mItemIDText = string.Empty;

    /// <summary>
    /// General windows. Keys are eDebugWindow values cast to int and are passed directly to
    /// GUILayout.Window, so each key doubles as the IMGUI window ID.
    /// </summary>
    private Dictionary<int, __DebugWindowInfo> mWindowTable;
    /// <summary>
    /// Slot game windows, listed when the SlotGame sub-list is open.
    /// </summary>
    private Dictionary<int, __DebugWindowInfo> mSlotGame;
    /// <summary>
    /// Table game windows, listed when the TableGame sub-list is open.
    /// </summary>
    private Dictionary<int, __DebugWindowInfo> mTableGame;

    /// <summary>
    /// Callback that draws a window's extra button column. It receives the window's info so it can
    /// place buttons relative to the current, possibly dragged, Rect.
    /// </summary>
    private delegate void EVT_Button(__DebugWindowInfo info);

    /// <summary>
    /// Registration of one debug window: title, position, draw callbacks and visibility flag. The
    /// dictionaries own these mutable objects, and OnGUI rewrites Rect and Enabled on them every
    /// frame.
    /// </summary>
    private class __DebugWindowInfo
    {
        public string Title;
        /// <summary>
        /// Current window rectangle. DrawWindow stores GUILayout.Window's return value here, so a
        /// drag persists into the next frame and the button column follows the window.
        /// </summary>
        public Rect Rect;
        public GUI.WindowFunction DrawFunc;
        /// <summary>
        /// Called with the window ID in place of the window while Enabled is false. Every
        /// registration in InitDebugWindow passes null, so disabled windows draw nothing.
        /// </summary>
        public GUI.WindowFunction DisableFunc;
        /// <summary>
        /// Draws the side button column; null means nothing is drawn beside the window except the
        /// close button.
        /// </summary>
        public EVT_Button Button;
        /// <summary>
        /// Every constructor overwrites this initializer. They all chain to the six-argument form
        /// and the shorter forms pass false, so each window starts hidden until it is toggled on.
        /// </summary>
        public bool Enabled = true;

        /// <summary>
        /// Title and draw function only: zero-sized rect, no disable callback, no side column,
        /// starts disabled.
        /// </summary>
        public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc)
            : this(title, drawFunc, null, default(Rect), false, null)
        {
        }

        public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, Rect rect)
            : this(title, drawFunc, null, rect, false, null)
        {
        }

        public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc)
            : this(title, drawFunc, disableFunc, default(Rect), false, null)
        {
        }

        /// <summary>
        /// The overload InitDebugWindow uses; it fixes enabled to false and forwards everything
        /// else.
        /// </summary>
        public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc, Rect rect, EVT_Button button)
            : this(title, drawFunc, disableFunc, rect, false, button)
        {
        }

        /// <summary>
        /// The only place where the fields are assigned; every other constructor forwards here.
        /// </summary>
        public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc, Rect rect, bool enabled, EVT_Button button)
        {
            Title = title;
            DrawFunc = drawFunc;
            DisableFunc = disableFunc;
            Rect = rect;
            Enabled = enabled;
            Button = button;
        }
    }

    /// <summary>
    /// Lines listed in the OceanSlot window while no OceanSlot UI is open. This class only reads
    /// and clears it, and Free sets it to null.
    /// </summary>
    public List<string> mOcLottery;

    /// <summary>
    /// Publishes the instance to GameInfo.DebugMgr, creates the lottery list and registers all
    /// windows. The two message lists stay null until the first AddMsg.
    /// </summary>
    public TDebugMgr(MonoBehaviour vMono)
    {
        GameInfo.DebugMgr = this;
        mMono = vMono;
        mOcLottery = new List<string>();
        InitDebugWindow();
    }

    /// <summary>
    /// Releases the lottery list and the stored references. GameInfo.DebugMgr is cleared whenever
    /// it is non-null, without checking that it still points at this instance. OnGUI must not run
    /// after Free, because Window_OceanSlot reads mOcLottery.Count and the list is null by then.
    /// </summary>
    public void Free()
    {
        mOcLottery.Clear();
        mOcLottery.TrimExcess();
        mOcLottery = null;

        if (GameInfo.DebugMgr != null)
        {
            GameInfo.DebugMgr = null;
        }

        if (mMono != null)
        {
            mMono = null;
        }
    }

    /// <summary>
    /// Builds the three window tables. Dictionary.Add throws on a key already present in the same
    /// table, so each eDebugWindow value can appear only once per table. NIUNIU appears in both the
    /// slot and table tables as two separate entries. Every window opens at (200, 50) with size
    /// 400×450, so its button column starts at x 128.
    /// </summary>
    private void InitDebugWindow()
    {
        {
            mWindowTable = new Dictionary<int, __DebugWindowInfo>();
            // Each entry pairs a Window_* draw method with the Button_* method that draws its side
            // column.
            mWindowTable.Add((int)eDebugWindow.MSG, new __DebugWindowInfo("Window_Msg", Window_Msg, null, new Rect(200, 50, 400, 450), Button_Msg));
            mWindowTable.Add((int)eDebugWindow.NET, new __DebugWindowInfo("Window_Net", Window_Net, null, new Rect(200, 50, 400, 450), Button_Net));
            mWindowTable.Add((int)eDebugWindow.BASE, new __DebugWindowInfo("Window_Base", Window_Base, null, new Rect(200, 50, 400, 450), Button_Base));
            mWindowTable.Add((int)eDebugWindow.NormalUI01, new __DebugWindowInfo("Window_UI01", Window_UI01, null, new Rect(200, 50, 400, 450), Button_UI01));
            mWindowTable.Add((int)eDebugWindow.UPDATEFILE, new __DebugWindowInfo("Windows_UpdateFile", Windows_UpdateFile, null, new Rect(200, 50, 400, 450), Button_UpdateFile));
        }
        {
            mSlotGame = new Dictionary<int, __DebugWindowInfo>();
            mSlotGame.Add((int)eDebugWindow.HEROSLOT, new __DebugWindowInfo("Window_HeroSlot", Window_HeroSlot, null, new Rect(200, 50, 400, 450), Button_HeroSlot));
            mSlotGame.Add((int)eDebugWindow.GIBOWSLOT, new __DebugWindowInfo("Window_RaltalioSlot", Window_RaltalioSlot, null, new Rect(200, 50, 400, 450), Button_RaltalioSlot));
            mSlotGame.Add((int)eDebugWindow.FRUITSLOT, new __DebugWindowInfo("Window_FruitSlot", Window_FruitSlot, null, new Rect(200, 50, 400, 450), Button_FruitSlot));
            mSlotGame.Add((int)eDebugWindow.OCEAN, new __DebugWindowInfo("Window_Ocean", Window_OceanSlot, null, new Rect(200, 50, 400, 450), Button_OceanSlot));
            mSlotGame.Add((int)eDebugWindow.NIUNIU, new __DebugWindowInfo("Window_NiuNiu", Window_NiuNiu, null, new Rect(200, 50, 400, 450), Button_NiuNiu));
            mSlotGame.Add((int)eDebugWindow.TsGirlsSlot, new __DebugWindowInfo("Window_TsGirlsSlot", Window_TsGirlsSlot, null, new Rect(200, 50, 400, 450), Button_TsGirlsSlot));
            mSlotGame.Add((int)eDebugWindow.FLOWERSLOT, new __DebugWindowInfo("Window_FlowerSlot", Window_FlowerSlot, null, new Rect(200, 50, 400, 450), Button_FlowerSlot));
            mSlotGame.Add((int)eDebugWindow.TREASURESLOT, new __DebugWindowInfo("Window_TreasureSlot", Window_TreasureSlot, null, new Rect(200, 50, 400, 450), Button_TreasureSlot));
            mSlotGame.Add((int)eDebugWindow.MYTHSLOT, new __DebugWindowInfo("Window_MythSlot", Window_MythSlot, null, new Rect(200, 50, 400, 450), Button_MythSlot));
            mSlotGame.Add((int)eDebugWindow.SOUTHSLOT, new __DebugWindowInfo("Window_SouthSlot", Window_SouthSlot, null, new Rect(200, 50, 400, 450), Button_SouthSlot));
            mSlotGame.Add((int)eDebugWindow.SANGOSLOT, new __DebugWindowInfo("Window_SangoSlot", Window_SanGoSlot, null, new Rect(200, 50, 400, 450), Button_SanGoSlot));
            mSlotGame.Add((int)eDebugWindow.JOKERSLOT, new __DebugWindowInfo("Window_JokerSlot", Window_JokerSlot, null, new Rect(200, 50, 400, 450), Button_JokerSlot));
            mSlotGame.Add((int)eDebugWindow.HULASLOT, new __DebugWindowInfo("Window_HulaSlot", Window_HulaSlot, null, new Rect(200, 50, 400, 450), Button_HulaSlot));
            mSlotGame.Add((int)eDebugWindow.SKYSON , new __DebugWindowInfo("Window_SkySon", Window_SkySon, null, new Rect(200, 50, 400, 450), Button_SkySonSlot));
            mSlotGame.Add((int)eDebugWindow.MOWCOW, new __DebugWindowInfo("Window_MowCow", Window_MowCow, null, new Rect(200, 50, 400, 450), Button_MowCowSlot));
            
        }
        {
            mTableGame = new Dictionary<int, __DebugWindowInfo>();
            mTableGame.Add((int)eDebugWindow.BLACKJACK, new __DebugWindowInfo("Window_BlackJack", Window_BlackJack, null, new Rect(200, 50, 400, 450), Button_BlackJack));
            mTableGame.Add((int)eDebugWindow.BACCARAT, new __DebugWindowInfo("Window_Baccarat", Window_Baccarat, null, new Rect(200, 50, 400, 450), Button_Baccarat));
            mTableGame.Add((int)eDebugWindow.SICBO, new __DebugWindowInfo("Window_SicBo", Window_SicBo, null, new Rect(200, 50, 400, 450), Button_SicBo));
            // Same key and draw method as the NIUNIU entry in mSlotGame but a separate info
            // object, so enabling it from one list does not enable the other.
            mTableGame.Add((int)eDebugWindow.NIUNIU, new __DebugWindowInfo("Window_NiuNiu", Window_NiuNiu, null, new Rect(200, 50, 400, 450), Button_NiuNiu));
            mTableGame.Add((int)eDebugWindow.LUCKYCARD, new __DebugWindowInfo("Window_Scratch", Window_Scratch, null, new Rect(200, 50, 400, 450), Button_Scratch));
            mTableGame.Add((int)eDebugWindow.REDDOG, new __DebugWindowInfo("Window_RedDog", Window_RedDog, null, new Rect(200, 50, 400, 450), Button_RedDog));
            // Mahjong's side column is Button_RedDog, which draws no buttons, so the only Mahjong
            // controls are the ones inside Window_Mahjong.
            mTableGame.Add((int)eDebugWindow.MAHJONG, new __DebugWindowInfo("Window_Mahjong", Window_Mahjong, null, new Rect(200, 50, 400, 450), Button_RedDog));
            mTableGame.Add((int)eDebugWindow.HORESRACE, new __DebugWindowInfo("Window_HorseRace", Window_HorseRace, null, new Rect(200, 50, 400, 450), Button_HorseRace));
            mTableGame.Add((int)eDebugWindow.ASKGOD, new __DebugWindowInfo("Window_AskGod", Window_AskGod, null, new Rect(200, 50, 400, 450), Button_AskGod));
            mTableGame.Add((int)eDebugWindow.BASKETBALL, new __DebugWindowInfo("Window_Basketball", Window_Basketball, null, new Rect(200, 50, 400, 450), Button_Basketball));
        }
    }

    #region "SDK_View_DrawWindow"
    /// <summary>
    /// Draws one registered window for this frame. When enabled, GUILayout.Window calls DrawFunc
    /// with windowID and returns the rect after any drag. That rect is stored back before the close
    /// button and side column are placed from it. When disabled, only DisableFunc runs, if it is
    /// set. A null info is ignored.
    /// </summary>
    private void DrawWindow(int windowID, __DebugWindowInfo info)
    {
        if (info == null)
            return;

        if (info.Enabled == true)
        {
            info.Rect = GUILayout.Window(windowID, info.Rect, info.DrawFunc, info.Title);
            DrawButton(windowID, info);
        }
        else
        {
            if (info.DisableFunc != null)
                info.DisableFunc(windowID);
        }
    }

    /// <summary>
    /// Places controls in screen space just left of the window. The "x" close button sits at (x −
    /// 72, y) with size 72×36, and the side column goes below it in 36-pixel rows. Clicking "x"
    /// only clears Enabled: the side column is still drawn in that frame, and the window disappears
    /// on the next one.
    /// </summary>
    private void DrawButton(int windowID, __DebugWindowInfo info)
    {
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y, 72, 36), "x"))
            info.Enabled = false;


        if (info.Button != null)
            info.Button(info);
    }

    /// <summary>
    /// Entry point for one GUI event. It sets the scale, draws the menu bar and whichever toggle
    /// list the flags select, then draws every enabled window from the three tables in the order
    /// general, slot, table. Windows are drawn whether or not the menu is open.
    /// </summary>
    public void OnGUI()
    {
        if (mStyle == null)
        {
            mStyle = new GUIStyle();
            mStyle.alignment = TextAnchor.MiddleCenter;
        }

        // Uniform scale from the screen width against the 960 reference, never below 1. At 1920
        // pixels wide, Scale is 2 and a button at x 96 lands at pixel 192. At 800 wide it would be
        // 0.83 and is raised to 1, so small screens get an unscaled GUI.
        float Scale = (float)(Screen.width) / (float)(mWidth);
        if (Scale < 1)
            Scale = 1;

        // The matrix applies to every GUI call that follows in this event, including window rects
        // and the absolute button positions, so all hard-coded coordinates are in units of the
        // 960-wide layout.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Vector3.one * (Scale));

        // The vertical group lays out the FPS box, ping box, text field and toggles; the absolute
        // GUI.Button calls ignore it.
        GUILayout.BeginVertical();

        if (mWindowTable != null)
        {
            // "Debug Menu" has two behaviours. If a slot or table list is open, one press closes
            // that list and leaves the menu open; otherwise the press toggles the menu. From the
            // slot list, therefore, two presses are needed to hide the menu.
            if (GUI.Button(new Rect(0, 0, 92, 22), "Debug Menu"))
            {
                if (mIsShowSlotGame == true || mIsShowTableGame == true)
                {
                    mIsShowSlotGame = false;
                    mIsShowTableGame = false;
                }
                else
                    mIsShow = !mIsShow;
            }

            if (this.mIsShow == true)
            {
                // SlotGame and TableGame each toggle their own flag and clear the other flag when
                // opening, so at most one sub-list is shown.
                if (GUI.Button(new Rect(96, 0, 92, 22), "SlotGame"))
                {
                    mIsShowSlotGame = !mIsShowSlotGame;
                    if (mIsShowSlotGame == true)
                        mIsShowTableGame = false;
                }

                if (GUI.Button(new Rect(200, 0, 92, 22), "TableGame"))
                {
                    mIsShowTableGame = !mIsShowTableGame;
                    if (mIsShowTableGame == true)
                        mIsShowSlotGame = false;
                }


                // Frame-rate box printed with two decimals and coloured by kind 1 of GetGUIStyle.
                if (GameInfo.FPSMgr != null)
                {
                    GUILayout.Box(GameInfo.FPSMgr.FPS.ToString("F2"), GetGUIStyle(mStyle, 1, GameInfo.FPSMgr.FPS));
                }

                if (GameInfo.NetMgr != null)
                {
                    // Ping box in milliseconds, coloured by kind 2 of GetGUIStyle.
                    GUILayout.Box(GameInfo.NetMgr.LastPingTick.ToString() + " ms", GetGUIStyle(mStyle, 2, GameInfo.NetMgr.LastPingTick));
                }

                mPassword = (GUILayout.TextField(mPassword));

                // The toggle result is written straight back to Enabled, so the checkbox and the
                // window's "x" button edit the same flag: closing a window with "x" unticks it
                // here.
                if (mIsShowSlotGame == true)
                {
                    foreach (KeyValuePair<int, __DebugWindowInfo> Key in mSlotGame)
                    {
                        Key.Value.Enabled = GUILayout.Toggle(Key.Value.Enabled, Key.Value.Title);
                    }
                }
                else if (mIsShowTableGame == true)
                {
                    foreach (KeyValuePair<int, __DebugWindowInfo> Key in mTableGame)
                    {
                        Key.Value.Enabled = GUILayout.Toggle(Key.Value.Enabled, Key.Value.Title);
                    }
                }
                else
                {
                    foreach (KeyValuePair<int, __DebugWindowInfo> Key in mWindowTable)
                    {
                        Key.Value.Enabled = GUILayout.Toggle(Key.Value.Enabled, Key.Value.Title);
                    }
                }
            }
            else
            {
                // Hiding the menu resets both sub-list flags, so reopening it shows the general
                // list.
                mIsShowSlotGame = false;
                mIsShowTableGame = false;
            }

            // Windows draw from their own Enabled flags, independent of mIsShow, so a window left
            // enabled stays on screen after the menu is closed.
            foreach (KeyValuePair<int, __DebugWindowInfo> Key in mWindowTable)
            {
                DrawWindow(Key.Key, Key.Value);
            }

            if (mSlotGame != null)
            {
                foreach (KeyValuePair<int, __DebugWindowInfo> Key in mSlotGame)
                {
                    DrawWindow(Key.Key, Key.Value);
                }
            }

            if (mTableGame != null)
            {
                foreach (KeyValuePair<int, __DebugWindowInfo> Key in mTableGame)
                {
                    DrawWindow(Key.Key, Key.Value);
                }
            }
        }

        GUILayout.EndVertical();
    }

    /// <summary>
    /// Current contents of the menu's text field; empty until something is typed.
    /// </summary>
    public string Password { get { return mPassword; } }

    /// <summary>
    /// Narrows a long reading to int and uses the int overload for the colour bands.
    /// </summary>
    GUIStyle GetGUIStyle(GUIStyle vStyle, int vKind, long vValue)
    {
        return GetGUIStyle(vStyle, vKind, (int)vValue);
    }

    /// <summary>
    /// The cast truncates toward zero, so an FPS of 25.9 becomes 25 and is coloured red rather than
    /// white.
    /// </summary>
    GUIStyle GetGUIStyle(GUIStyle vStyle, int vKind, float vValue)
    {
        return GetGUIStyle(vStyle, vKind, (int)vValue);
    }
    #endregion

    #region "SDK_Function"
    /// <summary>
    /// Recolours and returns the same style object it was given. Kind 1 (frame rate): 50 and up
    /// yellow, 26–49 white, 25 and below red. Kind 2 (ping in ms): up to 200 green, 201–500 white,
    /// 501–999 yellow, 1000 and up red. Any other kind leaves the previous colour in place.
    /// </summary>
    GUIStyle GetGUIStyle(GUIStyle vStyle, int vKind, int vValue)
    {
        switch (vKind)
        {
            case 1:
                {
                    if (vValue >= 50) vStyle.normal.textColor = Color.yellow;
                    else if (vValue < 50 && vValue > 25) vStyle.normal.textColor = Color.white;
                    else if (vValue <= 25) vStyle.normal.textColor = Color.red;

                    return vStyle;
                }
            case 2:
                {
                    if (vValue <= 200) vStyle.normal.textColor = Color.green;
                    else if (vValue > 200 && vValue <= 500) vStyle.normal.textColor = Color.white;
                    else if (vValue > 500 && vValue < 1000) vStyle.normal.textColor = Color.yellow;
                    else if (vValue >= 1000) vStyle.normal.textColor = Color.red;

                    return vStyle;
                }
            default:
                {
                    return vStyle;
                }
        }
    }

    /// <summary>
    /// Shows the message log as one label. With 28 or fewer entries it joins them all; otherwise it
    /// joins from index mMessageLine − 28 to the end of the list. AddMsg advances mMessageLine and
    /// the list together, so that start is normally Count − 28, the newest 28 lines. Until the
    /// first AddMsg the list is null; the resulting exception is caught and its message logged
    /// every frame, and the horizontal group is still closed.
    /// </summary>
    private void Window_Msg(int aID)
    {
        GUILayout.BeginHorizontal();
        try
        {
            string Msgs = string.Empty;
            if (mMessage.Count <= mMaxShowLine)
            {
                for (int i = 0; i < mMessage.Count; i++)
                {
                    if (i == 0)
                        Msgs = mMessage[i];
                    else
                        Msgs = Msgs + "\n" + mMessage[i];
                }
            }
            else
            {
                // Scrolling only moves the start index; the end is always the last entry. With 40
                // entries and mMessageLine at 40, the label shows indexes 12–39. After one ↓ press
                // (mMessageLine 39) it shows 11–39, one line more.
                for (int i = (mMessageLine - mMaxShowLine); i < mMessage.Count; i++)
                {
                    if (i == (mMessageLine - mMaxShowLine))
                        Msgs = mMessage[i];
                    else
                        Msgs = Msgs + "\n" + mMessage[i];
                }
            }

            // The label rect is in window-local coordinates, covering the window area below the
            // title.
            GUI.Label(new Rect(5, 15, 400, 450), Msgs);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

         GUILayout.EndHorizontal();
         // DragWindow with no arguments makes the whole window a drag handle. It comes after the
         // other controls so they receive their clicks first.
         GUI.DragWindow();
    }

    /// <summary>
    /// Network status page. Only NetMgr is null-checked: RoleMgr, NetMgr.Socket and NetMgr.TmpMsg
    /// are read directly, so they must exist whenever NetMgr does. NetMgr.Status must also be a
    /// valid index into Const_Net.NETSTATUS.
    /// </summary>
    private void Window_Net(int aID)
    {
        if (GameInfo.NetMgr != null)
        {
            GUILayout.Label("IP Address: " + GameInfo.NetMgr.LocalIP);
            GUILayout.Label("Connect IP: " + GameInfo.NetMgr.IP);
            GUILayout.Label("WebIP: " + GameInfo.RoleMgr.WebIP);
            GUILayout.Label("Connected: " + GameInfo.NetMgr.Socket.Connected);
            GUILayout.Label("SessionID: " + GameInfo.NetMgr.Socket.SessionID);
            GUILayout.Label("SerialID: " + GameInfo.NetMgr.SerialID);
            GUILayout.Label("Net Status: " + Const_Net.NETSTATUS[GameInfo.NetMgr.Status]);
            GUILayout.Label("TmpMsg IsUsed: " + GameInfo.NetMgr.TmpMsg.IsUsed);
            GUILayout.Label("TmpMsg MainNo: " + GameInfo.NetMgr.TmpMsg.MainNo);
            GUILayout.Label("TmpMsg SubNo: " + GameInfo.NetMgr.TmpMsg.SubNo);
            GUILayout.Label("TmpMsg SerialNo: " + GameInfo.NetMgr.TmpMsg.SerialNo);
            GUILayout.Label("LastPingTick: " + GameInfo.NetMgr.LastPingTick + " ms");
            GUILayout.Label("CheckConnectTick: " + GameInfo.NetMgr.CheckConnectTick);

            // Change-hall data is shown only when GameMgr exists. ChangeHallEvent is reported as
            // present or null rather than printed.
            if (GameInfo.GameMgr != null)
            {
                if (GameInfo.GameMgr.ChangeHallData.ChangeHallEvent != null)
                {
                    GUILayout.Label("ChangeHallEvent ::Get");
                }
                else
                {
                    GUILayout.Label("ChangeHallEvent ::Null");
                } 
                GUILayout.Label("ToServerIP: " + GameInfo.GameMgr.ChangeHallData.ToServerIP);
                GUILayout.Label("GameKind: " + GameInfo.GameMgr.ChangeHallData.GameKind);
            }

            if (GameInfo.HTTPMgr != null)
            {
                GUILayout.Label("HTTPLocation" + GameInfo.HTTPMgr.GetHTTPLocation());
            }
        }
        else
        {
            // Placeholder rows shown while NetMgr is null.
            GUILayout.Label("IP Address: null");
            GUILayout.Label("Connect IP: null");
            GUILayout.Label("Connected: null");
            GUILayout.Label("SessionID: null");
            GUILayout.Label("SerialID: null");
            GUILayout.Label("Net Status: null");
            GUILayout.Label("TmpMsg IsUsed: null");
            GUILayout.Label("TmpMsg MainNo: null");
            GUILayout.Label("TmpMsg SubNo: null");
            GUILayout.Label("IsCanPing: null");
            GUILayout.Label("RunPingTick: null");
            GUILayout.Label("LastPingTick: null");
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_BaseWindow"

    /// <summary>
    /// Current tab of each tabbed window. mPage_Base also chooses the buttons drawn by Button_Base,
    /// and mPage_NUI chooses the buttons drawn by Button_UI01.
    /// </summary>
    private eDebugPage mPage_Base = eDebugPage.Device;
    private eDebugPage mPage_Hero = eDebugPage.HeroSlot;
    /// <summary>
    /// mPage_OC is shared: the OceanSlot, Mahjong and SkySon windows all write it, and OceanSlot
    /// and Mahjong both switch on it. Choosing a Mahjong page leaves OceanSlot's switch with no
    /// matching case, so OceanSlot shows no body until one of its own tabs is pressed, and the
    /// reverse also holds.
    /// </summary>
    private eDebugPage mPage_OC = eDebugPage.OCRecord;
    private eDebugPage mPage_NUI = eDebugPage.RouleUI;

    /// <summary>
    /// Base information window with five tabs. The tab row sets mPage_Base, which also decides the
    /// buttons Button_Base draws beside the window, so the side column changes with the tab. Most
    /// pages read GameInfo managers without null checks.
    /// </summary>
    private void Window_Base(int aID)
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Device", GUILayout.MaxWidth(80)))
            mPage_Base = eDebugPage.Device;
        if (GUILayout.Button("UIPage", GUILayout.MaxWidth(80)))
            mPage_Base = eDebugPage.UIPage;
        if (GUILayout.Button("Player", GUILayout.MaxWidth(80)))
            mPage_Base = eDebugPage.Player;
        if (GUILayout.Button("Facebook", GUILayout.MaxWidth(80)))
            mPage_Base = eDebugPage.Facebook;
        if (GUILayout.Button("Game", GUILayout.MaxWidth(80)))
            mPage_Base = eDebugPage.Game;
        GUILayout.EndHorizontal();

        switch (mPage_Base)
        {
            case eDebugPage.Device:
                {
                    GUILayout.Label("OS: " + SystemInfo.operatingSystem);
                    GUILayout.Label("DeviceID: " + SystemInfo.deviceUniqueIdentifier);
                    GUILayout.Label("DeviceName: " + SystemInfo.deviceName);
                    GUILayout.Label("DeviceModel: " + SystemInfo.deviceModel);
                    GUILayout.Label("DeviceType: " + SystemInfo.deviceType.ToString());

                    GUILayout.Label("CPU: " + SystemInfo.processorType);
                    GUILayout.Label("CPU Count: " + SystemInfo.processorCount);
                    GUILayout.Label("GPUID: " + SystemInfo.graphicsDeviceID);
                    GUILayout.Label("GPU: " + SystemInfo.graphicsDeviceName);
                    GUILayout.Label("GPUMemory: " + SystemInfo.graphicsMemorySize.ToString() + " MB");
                    GUILayout.Label("Reserved Memory: " + SystemInfo.systemMemorySize.ToString() + " MB");
                    GUILayout.Label("Screen Height: " + Screen.height);
                    GUILayout.Label("Screen Width: " + Screen.width);
                    GUILayout.Label("Game Height: " + GameInfo.UIMgr.GameScreenSize.x);
                    GUILayout.Label("Game Width: " + GameInfo.UIMgr.GameScreenSize.y);
                    GUILayout.Label("Screen Dpi: " + Screen.dpi);

                    // A direct cast: a null result passes through and is handled below, but a
                    // non-null UI of another type would throw InvalidCastException.
                    TUI_Common Common = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
                    if (Common != null)
                    {
                        if (Common.TopBar != null)
                        {
                            GUILayout.Label("TopBar Ratio: " + Common.TopBar.mRate);
                        }
                    }
                }
                break;
            // UI tab: counts and lists from UIMgr and CoroutineMgr. Its side buttons (Unload, GC,
            // ResetALL and the UI toggles) appear only while this tab is active.
            case eDebugPage.UIPage:
                {
                    GUILayout.Label("CoroutineCount: " + GameInfo.CoroutineMgr.Count);
                    GUILayout.Label("UICount: " + GameInfo.UIMgr.UICount);
                    GUILayout.Label("UIStack: " + GameInfo.UIMgr.UIStack);
                    GUILayout.Label("LastPage: " + GameInfo.UIMgr.LastPage);
                    GUILayout.Label("NowPage: " + GameInfo.UIMgr.NowPage);
                    GUILayout.Label("UIPageList: " + GameInfo.UIMgr.GetUIPageList());
                    GUILayout.Label("AtlasList: " + GameInfo.UIMgr.GetAtlasList());
                }
                break;
            // Player tab; its side column offers a single button that calls Send_ShowMeTheMoney.
            case eDebugPage.Player:
                {
                    GUILayout.Label("IsLogin: " + GameInfo.RoleMgr.IsLogin);
                    GUILayout.Label("ServerTime: " + GameInfo.GameMgr.ServerTime);
                    GUILayout.Label("補幣時間: " + GameInfo.RoleMgr.ShowMoneyTime.ToDateTime());
                    GUILayout.Label("Account: " + GameInfo.RoleMgr.Base.Account);

                    GUILayout.Label("ManID: " + GameInfo.RoleMgr.Base.ManID);
                    GUILayout.Label("PlayerID: " + GameInfo.RoleMgr.Base.PlayerID);
                    GUILayout.Label("Name: " + GameInfo.RoleMgr.Base.NickName);
                    GUILayout.Label("FBID: " + GameInfo.RoleMgr.Base.FBID);

                    GUILayout.Label("GMoney: " + GameInfo.RoleMgr.GMoney);
                    GUILayout.Label("EXP: " + GameInfo.RoleMgr.EXP);
                    GUILayout.Label("LV: " + GameInfo.RoleMgr.LV);
                    GUILayout.Label("VIPLevel: " + GameInfo.RoleMgr.VIPLevel);

                    // Shows one of two fixed status texts depending on
                    // Const_Common.CheckIsPhoneAuth.
                    if (Const_Common.CheckIsPhoneAuth())
                        GUILayout.Label("手機認證成功");
                    else
                        GUILayout.Label("尚未手機認證");
                }
                break;
            case eDebugPage.Facebook:
                {
                    GUILayout.Label("IsLoggedIn: " + GameInfo.FBMgr.IsLoggedIn);
                    GUILayout.Label("AppID: " + GameInfo.FBMgr.AppID);
                    GUILayout.Label("UserID: " + GameInfo.FBMgr.UserID);
                    GUILayout.Label("Token: " + GameInfo.FBMgr.Token);
                }
                break;
            // Game tab: lists the GameMgr.Game values for eight games.
            case eDebugPage.Game:
                {
                    GUILayout.Label("Lobby: " + GameInfo.GameMgr.Game.Lobby);
                    GUILayout.Label("HeroSlot: " + GameInfo.GameMgr.Game.HeroSlot);
                    GUILayout.Label("RaltalioSlot: " + GameInfo.GameMgr.Game.RaltalioSlot);
                    GUILayout.Label("FruitSlot: " + GameInfo.GameMgr.Game.FruitSlot);
                    GUILayout.Label("BlackJack: " + GameInfo.GameMgr.Game.BlackJack);
                    GUILayout.Label("Baccarat: " + GameInfo.GameMgr.Game.Baccarat);
                    GUILayout.Label("SicBo:" + GameInfo.GameMgr.Game.Sicbo);
                    GUILayout.Label("NiuNiu:" + GameInfo.GameMgr.Game.NiuNiu);
                }
                break;
            default:
                break;
        }
        GUI.DragWindow();
    }

    /// <summary>
    /// UI01 window with a single RouleUI tab. The page reads the roulette UI only when both the UI
    /// and its BaseRoule exist; Button_UI01 opens and drives that UI from the side column.
    /// </summary>
    private void Window_UI01(int aID)
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("RouleUI", GUILayout.MaxWidth(80)))
            mPage_NUI = eDebugPage.RouleUI;
        GUILayout.EndHorizontal();
        switch (mPage_NUI)
        {
            case eDebugPage.RouleUI:
                {
                    TUI_Roule roule = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;
                    if (roule != null && roule.BaseRoule != null)
                    {
                        GUILayout.Label("UseItemID: " + roule.BaseRoule.UseItemID);
                        GUILayout.Label("GiftItemID: " + roule.BaseRoule.GiftItemID);
                        GUILayout.Label("GiftQuantity: " + roule.BaseRoule.GiftQuantity);
                        GUILayout.Label("===============");
                        GUILayout.Label("DataCount: " + roule.BaseRoule.PrizeName.Count);
                        for (int i = 0; i < roule.BaseRoule.PrizeName.Count; i++ )
                        {
                            GUILayout.Label("Data" + (i + 1) + ":" + roule.BaseRoule.PrizeName[i]);
                        }
                        GUILayout.Label("Percent: " + roule.BaseRoule.Percent);

                        // Unity reports Euler angles in the 0–360 range, so a board turned −30°
                        // reads 330.
                        float NowZ = roule.BaseRoule.BaseBoard.transform.localRotation.eulerAngles.z;
                        GUILayout.Label("NowZ: " + NowZ);
                    }
                }
                break; 
            default:
                break;
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Slot"
    /// <summary>
    /// HeroSlot window with three tabs over the same Ui.HeroSlot object: state with the record
    /// list, movie timing, and received start/stop values. Nothing is shown unless the HeroSlot UI
    /// and its HeroSlot object both exist.
    /// </summary>
    private void Window_HeroSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Slot", GUILayout.MaxWidth(80)))
            mPage_Hero = eDebugPage.HeroSlot;
        if (GUILayout.Button("Movie", GUILayout.MaxWidth(80)))
            mPage_Hero = eDebugPage.HeroMovie;
        if (GUILayout.Button("HeroMsg", GUILayout.MaxWidth(80)))
            mPage_Hero = eDebugPage.HeroMsg;
        GUILayout.EndHorizontal();

        TUI_NewHeroSlot Ui = GameInfo.UIMgr.GetUI(eUI.HeroSlot) as TUI_NewHeroSlot;
        if (Ui != null)
        {
            if (Ui.HeroSlot != null)
            {
                switch (mPage_Hero)
                {
                    case eDebugPage.HeroSlot:
                        GUILayout.Label("Status: " + Ui.HeroSlot.Stage);
                        GUILayout.Label("NowMode: " + Ui.HeroSlot.Mode);
                        GUILayout.Label("NextMode: " + Ui.HeroSlot.NextMode);
                        GUILayout.Label("EndingMode: " + Ui.HeroSlot.EndingStage);
                        // One label per record entry, prefixed with its index.
                        for (int i = 0; i < Ui.HeroSlot.DebugRecordList.Count; i++)
                        {
                            GUILayout.Label(i + ": " + Ui.HeroSlot.DebugRecordList[i]);
                        }
                        break;
                    case eDebugPage.HeroMovie:
                        GUILayout.Label("機台階段: " + Ui.HeroSlot.Stage);
                        GUILayout.Label("NowVideoID: " + Ui.HeroSlot.NowVideoID);
                        GUILayout.Label("NextVideoID: " + Ui.HeroSlot.NextVideoID);
                        GUILayout.Label("StoryID: " + Ui.HeroSlot.StoryID);
                        GUILayout.Label("已經發送給Server啟動次數: " + Ui.HeroSlot.SendStartCount);
                        GUILayout.Label("已經發送給Server停止次數: " + Ui.HeroSlot.SendStopCount);
                        GUILayout.Label("Length: " + Ui.HeroSlot.Movie.Length);
                        GUILayout.Label("CanBalanceTimer: : " + Ui.HeroSlot.Movie.CanBalanceTimer);
                        GUILayout.Label("影片已經開始撥放時間: : " + Ui.HeroSlot.Movie.MoviePlayTime);
                        GUILayout.Label("影片是否結束: : " + Ui.HeroSlot.Movie.MIsPlaying);
                        GUILayout.Label("影片切換狀態: : " + Ui.HeroSlot.Movie.MovieStage);
                        GUILayout.Label("影片結束時間: : " + Ui.HeroSlot.Movie.StopTimer);
                        GUILayout.Label("所有影片是否撥放完畢: : " + Ui.HeroSlot.Movie.AllMovieIsEnd);
                        GUILayout.Label("SaveTimer: : " + Ui.HeroSlot.Movie.SaveTimer);
                        break;
                    case eDebugPage.HeroMsg:
                        GUILayout.Label("是否有收到進入啟動協定: " + Ui.HeroSlot.bIntoStart);
                        GUILayout.Label("是否有收到進入停止協定: " + Ui.HeroSlot.bIntoStopDown);
                        GUILayout.Label("收到的啟動Coin = : " + Ui.HeroSlot.StartCoin);
                        GUILayout.Label("收到的啟動Prize: " + Ui.HeroSlot.StartPrize);
                        GUILayout.Label("收到的啟動Rate: " + Ui.HeroSlot.StartRate);
                        GUILayout.Label("收到的停止StopHaveCoin: " + Ui.HeroSlot.StopHaveCoin);
                        GUILayout.Label("收到的停止StopGetCoin: " + Ui.HeroSlot.StopGetCoin);
                        GUILayout.Label("收到的停止StopPrize1: " + Ui.HeroSlot.StopPrize1);
                        GUILayout.Label("收到的停止StopMode: " + Ui.HeroSlot.StopMode);
                        GUILayout.Label("收到的停止StopStatus1: " + Ui.HeroSlot.StopStatus1);
                        GUILayout.Label("收到的停止StopStatus2: " + Ui.HeroSlot.StopStatus2);
                        GUILayout.Label("收到的停止StopEnding: " + Ui.HeroSlot.StopEnding);
                        GUILayout.Label("收到的停止StopBonusCount: " + Ui.HeroSlot.StopBonusCount);
                        break;
                }
            }
        }

        GUI.DragWindow();
    }



    /// <summary>
    /// RaltalioSlot status. The empty horizontal group opens and closes at once and lays out
    /// nothing. The mark rows read fixed indexes 0, 1, 8, 9 and 10 of the player's Slot_ObjMark
    /// through Tools.Get_ArrayMark.
    /// </summary>
    private void Window_RaltalioSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_RaltalioSlot Ui = GameInfo.UIMgr.GetUI(eUI.RaltalioSlot) as TUI_RaltalioSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("AutoStart:" + Ui.Slot.DebugAutoStage(0));
                GUILayout.Label("AutoStop:" + Ui.Slot.DebugAutoStage(1));
                GUILayout.Label("IsOffLineStage:" + Ui.Slot.IsOffLineStage);
                GUILayout.Label("彩7超激爆卡:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 0));
                GUILayout.Label("彩bar超激爆卡:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 1));
                GUILayout.Label("激爆加乘卡10％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 8));
                GUILayout.Label("激爆加乘卡50％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 9));
                GUILayout.Label("激爆加乘卡100％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 10));
                GUILayout.Label("Slot_ObjTimeMode:" + GameInfo.RoleMgr.Base.Slot_ObjTimeMode);
                GUILayout.Label("Slot_ObjTimeExp:" + GameInfo.RoleMgr.Base.Slot_ObjTimeExp);
                GUILayout.Label("中獎金額:" + Ui.Slot.PrizeRate);
            }
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// FruitSlot status: the same auto-stage, offline and time fields as RaltalioSlot, without the
    /// mark rows.
    /// </summary>
    private void Window_FruitSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_FruitSlot Ui = GameInfo.UIMgr.GetUI(eUI.FruitSlot) as TUI_FruitSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("AutoStart:" + Ui.Slot.DebugAutoStage(0));
                GUILayout.Label("AutoStop:" + Ui.Slot.DebugAutoStage(1));
                GUILayout.Label("IsOffLineStage:" + Ui.Slot.IsOffLineStage);
                GUILayout.Label("Slot_ObjTimeMode:" + GameInfo.RoleMgr.Base.Slot_ObjTimeMode);
                GUILayout.Label("Slot_ObjTimeExp:" + GameInfo.RoleMgr.Base.Slot_ObjTimeExp);
                GUILayout.Label("中獎金額:" + Ui.Slot.PrizeRate);
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Table"
    /// <summary>
    /// BlackJack status, shown only while the UI and its BJ object exist; CanAction is printed as
    /// fixed True/False text.
    /// </summary>
    private void Window_BlackJack(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_BlackJack Ui = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (Ui != null)
        {
            if (Ui.BJ != null)
            {
                GUILayout.Label("MineSeatIdx:" + Ui.BJ.MineSeatIdx);
                GUILayout.Label("TableID:" + Ui.BJ.TableID);
                GUILayout.Label("BJStage:" + Ui.BJ.BJStage);
                GUILayout.Label("NowActionSeatIdx:" + Ui.BJ.mNowActionSeatIdx);

                if( Ui.BJ.CanAction  == true )
                     GUILayout.Label("CanDoAction:True" );
                else
                    GUILayout.Label("CanDoAction:False");
            }
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// Baccarat status; its stage row reads BCTStage.
    /// </summary>
    private void Window_Baccarat(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_Baccarat Ui = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
        if (Ui != null)
        {
            if (Ui.BCT != null)
            {
                GUILayout.Label("MineSeatIdx:" + Ui.BCT.MineSeatIdx);
                GUILayout.Label("TableID:" + Ui.BCT.TableID);
                GUILayout.Label("BJStage:" + Ui.BCT.BCTStage);
            }
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// SicBo status. The timing values shown here are the ones the side column's ++/-- buttons
    /// change, so each press shows up on the next frame.
    /// </summary>
    private void Window_SicBo(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_SicBo Ui = GameInfo.UIMgr.GetUI(eUI.SicBo) as TUI_SicBo;
        if (Ui != null)
        {
            if (Ui.SB != null)
            {
                GUILayout.Label("MineSeatIdx:" + Ui.SB.MineSeatIdx);
                GUILayout.Label("TableID:" + Ui.SB.TableID);
                GUILayout.Label("AutoContinueBet:" + Ui.SB.IsAutoBet);

                GUILayout.Label("ChipBackTime:" + Ui.SB.ChipBackTime);
                GUILayout.Label("ShakeSpeed:" + Ui.SB.ShakeSpeed);
                GUILayout.Label("OpenDiceTime:" + Ui.SB.OpenDiceTime);
                GUILayout.Label("WaitEffectTime:" + Ui.SB.WaitEffectTime);
                GUILayout.Label("DiceHideTime:" + Ui.SB.DiceHideTime);
                GUILayout.Label("DiceHideTime:" + Ui.SB.DiceSoundTime);
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_OceanSlot"
    /// <summary>
    /// OceanSlot window with two tabs stored in mPage_OC. Both tabs show the stage, the saved
    /// TempStage and GetDoInto; the second also shows IsOffLine. When no OceanSlot UI is open, the
    /// lines in mOcLottery are listed instead.
    /// </summary>
    private void Window_OceanSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Slot", GUILayout.MaxWidth(80)))
            mPage_OC = eDebugPage.OCRecord;
        if (GUILayout.Button("Other", GUILayout.MaxWidth(80)))
            mPage_OC = eDebugPage.OCAnimation;
        GUILayout.EndHorizontal();

        TUI_OceanSlot Ui = GameInfo.UIMgr.GetUI(eUI.OceanSlot) as TUI_OceanSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                switch (mPage_OC)
                {
                    case eDebugPage.OCRecord:
                        {
                            GUILayout.Label("Stage:" + Ui.Slot.Stage);
                            GUILayout.Label("Temp Stage:" + Ui.Slot.TempStage);
                            GUILayout.Label("DoInTo:" + Ui.Slot.GetDoInto());
                        }
                        break;
                    case eDebugPage.OCAnimation:
                        {
                            GUILayout.Label("Stage:" + Ui.Slot.Stage);
                            GUILayout.Label("Temp Stage:" + Ui.Slot.TempStage);
                            GUILayout.Label("DoInTo:" + Ui.Slot.GetDoInto());
                            GUILayout.Label("IsOffLine: " + Ui.Slot.IsOffLine);
                        }
                        break;
                }
            }
        }

        // Fallback listing; it runs only when there is no UI, so the lottery lines and the live
        // stage rows never appear together.
        if (Ui == null)
        {
            if (mOcLottery.Count > 0)
            {
                for (int i = 0; i < mOcLottery.Count; i++)
                {
                    GUILayout.Label(mOcLottery[i]);
                }
            }
        }

       

        GUI.DragWindow();
    }

    #endregion

    #region "TDebug_NiuNiu"
    /// <summary>
    /// NiuNiu status, drawn for whichever of the two NiuNiu registrations is enabled. It reads the
    /// bet total through BetData, which must exist whenever NiuNiuBase does.
    /// </summary>
    private void Window_NiuNiu(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_NiuNiu Ui = GameInfo.UIMgr.GetUI(eUI.NiuNiu) as TUI_NiuNiu;
        if (Ui != null)
        {
            if (Ui.NiuNiuBase != null)
            {
                ONiuNiu NiuNiu = Ui.NiuNiuBase;
                GUILayout.Label("MineSeatIdx:" + NiuNiu.MineSeatIdx);
                GUILayout.Label("TableID:" + NiuNiu.TableID);
                GUILayout.Label("ContinueBet:" + NiuNiu.IsContinueBet);
                GUILayout.Label("BetMoney:" + NiuNiu.BetData.TotalMoney);
                GUILayout.Label("Commanding:" + NiuNiu.mIsCommanding);
             
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_TsGirlsSlot"
    /// <summary>
    /// TsGirlsSlot window. The UI is looked up before the tab row because the three buttons act on
    /// it, calling DebugChangeMode with 1, 2 or 3. Below them the stage, the cycle and the lottery
    /// array are shown.
    /// </summary>
    private void Window_TsGirlsSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        TUI_TSGirlsSlot Ui = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot) as TUI_TSGirlsSlot;

        if (GUILayout.Button("Game", GUILayout.MaxWidth(80)))
        {
            if (Ui != null && Ui.Slot != null)
            {
                Ui.Slot.DebugChangeMode(1);
            }
        }

        if (GUILayout.Button("Bonus1", GUILayout.MaxWidth(80)))
        {
            if (Ui != null && Ui.Slot != null)
            {
                Ui.Slot.DebugChangeMode(2);
            }
        }

        if (GUILayout.Button("Bonus2", GUILayout.MaxWidth(80)))
        {
            if (Ui != null && Ui.Slot != null)
            {
                Ui.Slot.DebugChangeMode(3);
            }
        }
        GUILayout.EndHorizontal();
        if (Ui != null )
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("Stage:" + Ui.Slot.Stage);
                GUILayout.Label("Cycle:" + Ui.Slot.Cycle);
                string Debug1 = string.Empty;

                // Joins the lottery values into one line, each followed by ", ", so three values
                // 4, 7, 1 print as "4, 7, 1, ".
                for (int i = 0; i < Ui.Slot.Lottery.Lottery.Length; i++)
                    Debug1 += Ui.Slot.Lottery.Lottery[i] + ", ";

                GUILayout.Label(Debug1);
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Flower"
    /// <summary>
    /// FlowerSlot status, including the debug prize kind and mode that Button_FlowerSlot steps,
    /// followed by the record list.
    /// </summary>
    void Window_FlowerSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_FlowerSlot Ui = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("DebugPrizeKind:" + Ui.Slot.mDebugPrizeKind);
                GUILayout.Label("DebugMode:" + Ui.Slot.mDebugMode);
                GUILayout.Label("DebugLind:" + Ui.Slot.mDebugLind);
                GUILayout.Label("NowMode:" + Ui.Slot.NowMode);
                GUILayout.Label("GameMode:" + Ui.Slot.GameMode);
                GUILayout.Label("Prize:" + Ui.Slot.Prize);
                GUILayout.Label("Pic:" + Ui.Slot.Pic);
                GUILayout.Label("Rate:" + Ui.Slot.Rate);
                GUILayout.Label("Line:" + Ui.Slot.Line);
                GUILayout.Label("Order:" + Ui.Slot.Order);
                for (int i = 0; i < Ui.Slot.DebugRecordList.Count; i++)
                {
                    GUILayout.Label(i + ": " + Ui.Slot.DebugRecordList[i]);
                }
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Scratch"
    /// <summary>
    /// Shows the same FlowerSlot fields as Window_FlowerSlot, without the record list.
    /// </summary>
    void Window_Scratch(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_FlowerSlot Ui = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("DebugPrizeKind:" + Ui.Slot.mDebugPrizeKind);
                GUILayout.Label("DebugMode:" + Ui.Slot.mDebugMode);
                GUILayout.Label("DebugLind:" + Ui.Slot.mDebugLind);
                GUILayout.Label("NowMode:" + Ui.Slot.NowMode);
                GUILayout.Label("GameMode:" + Ui.Slot.GameMode);
                GUILayout.Label("Prize:" + Ui.Slot.Prize);
                GUILayout.Label("Pic:" + Ui.Slot.Pic);
                GUILayout.Label("Rate:" + Ui.Slot.Rate);
                GUILayout.Label("Line:" + Ui.Slot.Line);
                GUILayout.Label("Order:" + Ui.Slot.Order);
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Treasure"
    /// <summary>
    /// TreasureSlot status. The light loop runs PrizeLightCycle times and indexes PrizeKind and
    /// PrizeCoin with the same counter, so both arrays need at least that many entries.
    /// </summary>
    void Window_TreasureSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_TreasureSlot Ui = GameInfo.UIMgr.GetUI(eUI.TreasureSlot) as TUI_TreasureSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("SpeedCheckTime:" + Ui.Slot.TreasutrLight.SpeedCheckTime);
                GUILayout.Label("TreasureStatus:" + Ui.Slot.TreasureStatus);
                GUILayout.Label("mStepTime:" + Ui.Slot.TreasutrLight.mStepTime);
                GUILayout.Label("啟動後收到的金錢:" + Ui.Slot.ServerSendMoney);
                GUILayout.Label(string.Format("第{0}個位置:", Ui.Slot.PrizeData.PrizeKind));
                GUILayout.Label("中獎金額:" + Ui.Slot.GetPrizeMoney);
                GUILayout.Label("下方燈左:" + Ui.Slot.PrizeData.PrizeLight1);
                GUILayout.Label("下方燈右:" + Ui.Slot.PrizeData.PrizeLight2);
                GUILayout.Label("BarKind:" + Ui.Slot.PrizeSymBoldata.PrizeKind);
                GUILayout.Label("Bar中獎金額:" + Ui.Slot.GetSymbolPrize);
                GUILayout.Label("OnceMore保留金額:" + Ui.Slot.TreasureMachine.OnceMoreSaveMoney);
                GUILayout.Label("滾輪kind:" + Ui.Slot.PrizeSymBoldata.PrizeKind);
                GUILayout.Label("滾輪1kind:" + Ui.Slot.TreasureBar.BarPrizeKind);
                GUILayout.Label("滾輪2kind:" + Ui.Slot.TreasureBar1.BarPrizeKind);
                GUILayout.Label("滾輪3kind:" + Ui.Slot.TreasureBar2.BarPrizeKind);
                GUILayout.Label("送燈總金額:" + Ui.Slot.TotalRunLightMoney);
                GUILayout.Label("送燈:" + Ui.Slot.TreasureLightData.PrizeLightCycle);
                for (int i = 0; i < Ui.Slot.TreasureLightData.PrizeLightCycle; i++)
                {
                    // One row per light: its 1-based number, the position from PrizeKind and the
                    // coins from PrizeCoin.
                    GUILayout.Label(string.Format("第{0}送燈第{1}個位置{2}摳摳", i + 1, Ui.Slot.TreasureLightData.PrizeKind[i], Ui.Slot.TreasureLightData.PrizeCoin[i]));
                }
                GUILayout.Label("獲得彩金:" + Ui.Slot.LottoryMoney);
                GUILayout.Label("創造金幣:" + Ui.Slot.TreasutrLight.TotalCoinCreated);
            }
        }

        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Myth"
    /// <summary>
    /// MythSlot status. DragWindow is called before the early returns, so the window stays
    /// draggable even when the UI or its Slot is missing and the body is empty.
    /// </summary>
    void Window_MythSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        GUI.DragWindow();

        TUI_MythSlot Ui = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;
        if (Ui == null) return;
        if (Ui.Slot == null) return;

        GUILayout.Label("NowMode:" + Ui.Slot.NowGameKind 
            + "。NexMode:" + Ui.Slot.NexGameKind);
        GUILayout.Label("Stage:" + Ui.Slot.GameStage);
        GUILayout.Label("CanATK:" + Ui.Slot.bIsCanATK);
        GUILayout.Label("SendandRcv:" + Ui.Slot.SendandRcv);
        GUILayout.Label("PrizeKind:" + Ui.Slot.PrizeResult.PrizeKind
            + "。PrizeNum:" + Ui.Slot.PrizeResult.PrizeNum);
        GUILayout.Label("Rate:" + Ui.Slot.PrizeRate);
        GUILayout.Label("Temple1:" + Ui.Slot.PrizeResult.TempleOne
            + "。Temple2:" + Ui.Slot.PrizeResult.TempleTwo);
        GUILayout.Label("IsAuto:" + Ui.Slot.IsAuto + "。isStop:" + Ui.Slot.AutoStop);
        GUILayout.Label("Boss:" + Ui.Slot.BossInfo.Kind
            + "。HP:" + Ui.Slot.BossInfo.HPTotal);
        // Rank frame details appear only while the rank object is active.
        if (Ui.Slot.RankInfo.gameObject.activeSelf == true)
            GUILayout.Label("Rank:" + Ui.Slot.RankInfo.RankFrame.activeSelf
                + "。"+Ui.Slot.RankInfo.RankFrame.transform.localPosition
                + "。" + Ui.Slot.RankInfo.RankFrame.transform.localScale);
        // Scans a fixed six rank slots, so RankList, TotalScore and ExtraCoin need at least six
        // entries. Slots with a rank of 0 or less are skipped. The slot whose rank equals LastHit
        // ends with a star; the others end with a full stop.
        for(int i = 0 ; i < 6 ; ++i)
        {
            if(Ui.Slot.RankInfo.mRankData.RankList[i] > 0)
            {
                string S_RankIdx = Ui.Slot.RankInfo.mRankData.RankList[i].ToString();
                string S_Score = Ui.Slot.RankInfo.mRankData.TotalScore[i].ToString();
                string S_Mny = Ui.Slot.RankInfo.mRankData.ExtraCoin[i].ToString();
                if (Ui.Slot.RankInfo.mRankData.RankList[i] == Ui.Slot.RankInfo.mRankData.LastHit)
                    GUILayout.Label("RankIdx:" + S_RankIdx + "，S:" + S_Score + "，M:" + S_Mny + "☆");
                else
                    GUILayout.Label("RankIdx:" + S_RankIdx + "，S:" + S_Score + "，M:" + S_Mny + ".");
                    
            }
        }
    }
    #endregion

    #region "TDebug_RedDog"
    /// <summary>
    /// RedDog window: prints ForDebugSend and ForDebugRecive as two labels. DragWindow runs first,
    /// so the window can be moved even with no UI open.
    /// </summary>
    void Window_RedDog(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        GUI.DragWindow();

        TUI_RedDog Ui = GameInfo.UIMgr.GetUI(eUI.RedDog) as TUI_RedDog;
        if (Ui != null)
        {
            if (Ui.RedDog != null)
            {
                GUILayout.Label(Ui.RedDog.ForDebugSend);
                GUILayout.Label(Ui.RedDog.ForDebugRecive);
            }
        }
    }
    #endregion

    #region "TDebug_Sango"
    /// <summary>
    /// SanGoSlot status. The labels show the sound index and DebugMode that Button_SanGoSlot steps,
    /// several flags as fixed texts, and one StopRolling row per reel when SanGoBar is set.
    /// </summary>
    void Window_SanGoSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_SanGoSlot Ui = GameInfo.UIMgr.GetUI(eUI.SanGoSlot) as TUI_SanGoSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("DebugSoundIdx:" + Ui.Slot.DebugSoundIdx);
                GUILayout.Label("SanGoStatus:" + Ui.Slot.DebugMode);
                GUILayout.Label("SanGoStatus:" + Ui.Slot.SanGoStatus);
                GUILayout.Label("NextMode:" + Ui.Slot.NextMode);
                GUILayout.Label("SanGoGameKind:" + Ui.Slot.SanGoGameKind);
                GUILayout.Label("Coin:" + Ui.Slot.Coin);
                GUILayout.Label("ServerSendMoney:" + Ui.Slot.ServerSendMoney);
                GUILayout.Label("滾輪狀態:" + Ui.Slot.SendandRcv);
                GUILayout.Label("AutoStartDelay:" + Ui.Slot.AutoStartDelay);
                if (Ui.Slot.KeepAutoStart == true)
                {
                    GUILayout.Label("KeepAutoStart 可自動啟動");
                }
                else
                {
                    GUILayout.Label("KeepAutoStart 管制中");
                }

                // The Bonus1 row uses entry 0 of Const_SanGo.DebugString when StageOver is true,
                // and entry 1 otherwise.
                if (Ui.Slot.Bonus1.StageOver == true)
                {
                    GUILayout.Label("Bonus1運行:" + Const_SanGo.DebugString[0]);
                }
                else
                {
                    GUILayout.Label("Bonus1運行:" + Const_SanGo.DebugString[1]);
                }

                // Bonus2 shows success only when BonusMoney is above 0; zero or negative shows the
                // fail text.
                if (Ui.Slot.Bonus2.BonusMoney > 0)
                {
                    GUILayout.Label("Bonus2懸賞成功");
                }
                else
                {
                    GUILayout.Label("Bonus2 FAIL");
                }

                GUILayout.Label("Bonus3城堡血量:" + Ui.Slot.Bonus3.TotalHp);

                if (Ui.Slot.SanGoBar != null)
                {
                    // Rows are numbered from 1, so reel index 0 prints as "Bar1".
                    for (int i = 0; i < Ui.Slot.SanGoBar.Length; i++)
                    {
                        GUILayout.Label("Bar" + (i + 1) + " :" + Ui.Slot.SanGoBar[i].StopRolling);
                    }
                }
            }
        }

        GUI.DragWindow();
    }
    #endregion


    #region "TDebug_Sango"
    /// <summary>
    /// SouthSlot status. The machine flags and mIsRevesel are shown as fixed texts; mIsRevesel is
    /// the flag the side column's reel-order button flips.
    /// </summary>
    void Window_SouthSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_SouthSlot Ui = GameInfo.UIMgr.GetUI(eUI.SouthSlot) as TUI_SouthSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("BetMultiple " + Ui.Slot.BetMultiple);
                GUILayout.Label("NowMode:" + Ui.Slot.NowMode);
                if (Ui.Slot.Machine.IsButterFlyLoop == true)
                {
                    GUILayout.Label("1G連:  YES");
                }
                else
                {
                    GUILayout.Label("1G連:  No");
                }

                if (Ui.Slot.Machine.IsTopFlashLoop == true)
                {
                    GUILayout.Label("準備進去BONUS YES");
                }
                else
                {
                    GUILayout.Label("準備進去BONUS NO");
                }

                if (Ui.Slot.mIsRevesel == true)
                {
                    GUILayout.Label("滾輪停止逆");
                }
                else
                {
                    GUILayout.Label("滾輪正常停");
                }

                GUILayout.Label("Prize:" + Ui.Slot.Prize);
                GUILayout.Label("Pic:" + Ui.Slot.Pic);
                GUILayout.Label("Rate:" + Ui.Slot.Rate);
                GUILayout.Label("Line:" + Ui.Slot.Line);
                GUILayout.Label("Order:" + Ui.Slot.Order);

                for (int i = 0; i < Ui.Slot.DebugRecordList.Count; i++)
                {
                    GUILayout.Label(i + ": " + Ui.Slot.DebugRecordList[i]);
                }
            }

        }

        GUI.DragWindow();
    }
    #endregion
    #region
    /// <summary>
    /// JokerSlot status. The prize kind and mode are used as indexes into Const_Joker.mPrizeString
    /// and mModeString, so those arrays must cover the ranges Button_JokerSlot allows: 0–7 for the
    /// prize kind and up to 3 for the mode.
    /// </summary>
    private void Window_JokerSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_JokerSlot Ui = GameInfo.UIMgr.GetUI(eUI.JokerSlot) as TUI_JokerSlot;
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("mDebugPrizeKind:" + Const_Joker.mPrizeString[Ui.Slot.mDebugPrizeKind]);
                GUILayout.Label("mDebugPrizeKind:" + Ui.Slot.mDebugPrizeKind);
                GUILayout.Label("mDebugMode:" + Const_Joker.mModeString[Ui.Slot.mDebugMode]);
                GUILayout.Label("NowMode:" + Ui.Slot.NowMode);
                GUILayout.Label("Prize:" + Ui.Slot.Prize);
                GUILayout.Label("Pic:" + Ui.Slot.Pic);
                GUILayout.Label("Rate:" + Ui.Slot.Rate);
                GUILayout.Label("Line:" + Ui.Slot.Line);
                GUILayout.Label("Order:" + Ui.Slot.Order);
                // These fixed texts reflect IsSuperBonus and IsShowEffect, which the side column's
                // Fake Show Off and StopDown buttons set.
                if (Ui.Slot.Machine.IsSuperBonus)
                {
                    GUILayout.Label("SuperBonus:");
                }
                else
                {
                    GUILayout.Label("Bonus:");
                }

                if (Ui.Slot.Machine.IsShowEffect)
                {
                    GUILayout.Label("Effect Show Off:");
                }
                else 
                {
                    GUILayout.Label("Effect Show Ready:");
                }

                for (int i = 0; i < Ui.Slot.DebugRecordList.Count; i++)
                {
                    GUILayout.Label(i + ": " + Ui.Slot.DebugRecordList[i]);
                }
            }
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// Mahjong window with three tabs that write the shared mPage_OC, plus an Exit button that
    /// calls TestUseExit when the UI and its MahJong object exist. Card values are turned into text
    /// by indexing Const_Mahjong.MahjongDebugList with them, so every card value shown must be a
    /// valid index there.
    /// </summary>
    private void Window_Mahjong(int aID)
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Data", GUILayout.MaxWidth(80)))
        {
            mPage_OC = eDebugPage.MahjongData;
        }
        if (GUILayout.Button("Debug", GUILayout.MaxWidth(80)))
        {
            mPage_OC = eDebugPage.MahjongDebug;
        }
        if (GUILayout.Button("MaskDebug", GUILayout.MaxWidth(80)))
        {
            mPage_OC = eDebugPage.MahjongMaskDebug;
        }

        // Looked up inside the tab row because the Exit button needs it in the same frame.
        TUI_Mahjong mahjong = GameInfo.UIMgr.GetUI(eUI.Mahjong) as TUI_Mahjong;
        if (GUILayout.Button("Exit", GUILayout.MaxWidth(80)))
        {
            if (mahjong != null && mahjong.MahJong != null)
                mahjong.MahJong.TestUseExit();
        }

        GUILayout.EndHorizontal();
        if (mahjong != null)
        {
            if (mahjong.MahJong != null)
            {
                switch (mPage_OC)
                {
                    case eDebugPage.MahjongData:
                        {
                            GUILayout.Label("現在動作的位置 " + mahjong.MahJong.ActSeat);
                            GUILayout.Label("mActCard:" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.ActCard]);
                            GUILayout.Label("現在的動作 " + mahjong.MahJong.ActKind);
                            GUILayout.Label("牌局狀態 " + mahjong.MahJong.Stage);
                            GUILayout.Label("我的位置 " + mahjong.MahJong.MineSeat);
                            for (int i = 0; i < mahjong.MahJong.BanDropCard.Count; i++)
                            {
                                GUILayout.Label("不能打的牌1 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.BanDropCard[i]]);
                            }
                            for (int i = 0; i < mahjong.MahJong.NeedDropCard.Count; i++)
                            {
                                GUILayout.Label("能打的牌1 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.NeedDropCard[i]]);
                            }
                        }
                        break;
                    // Reads hand slots 0 through 16 one by one, so CardType must hold at least 17
                    // entries.
                    case eDebugPage.MahjongDebug:
                        {
                            GUILayout.Label("手牌0 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[0]]);
                            GUILayout.Label("手牌1 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[1]]);
                            GUILayout.Label("手牌2 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[2]]);
                            GUILayout.Label("手牌3 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[3]]);
                            GUILayout.Label("手牌4 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[4]]);
                            GUILayout.Label("手牌5 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[5]]);
                            GUILayout.Label("手牌6 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[6]]);
                            GUILayout.Label("手牌7 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[7]]);
                            GUILayout.Label("手牌8 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[8]]);
                            GUILayout.Label("手牌9 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[9]]);
                            GUILayout.Label("手牌10 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[10]]);
                            GUILayout.Label("手牌11 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[11]]);
                            GUILayout.Label("手牌12 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[12]]);
                            GUILayout.Label("手牌13 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[13]]);
                            GUILayout.Label("手牌14 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[14]]);
                            GUILayout.Label("手牌15 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[15]]);
                            GUILayout.Label("手牌16 = :" + Const_Mahjong.MahjongDebugList[mahjong.MahJong.PlayerAction.HandCardData.CardType[16]]);
                        }
                        break;
                    case eDebugPage.MahjongMaskDebug:
                        {
                            // One row per card index up to Const_Mahjong.MaxCard, pairing the
                            // HaveCal and HaveMask values at that index.
                            for (int i = 0; i < Const_Mahjong.MaxCard; i++)
                            {
                                GUILayout.Label("有算到的" + i + " :" + mahjong.MahJong.PlayerAction.mDebugData.HaveCal[i] + "       有開啟的" + i + " :" + mahjong.MahJong.PlayerAction.mDebugData.HaveMask[i]);
                            }
                        }
                        break;
                }
            }
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// HulaSlot status. It returns early unless the UI, its Slot and both the bonus and normal
    /// sub-slots exist; DragWindow runs first so the window can move regardless.
    /// </summary>
    void Window_HulaSlot(int aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        GUI.DragWindow();

        TUI_HulaSlot Ui = GameInfo.UIMgr.GetUI(eUI.HulaSlot) as TUI_HulaSlot;
        if (Ui == null) return;
        if (Ui.Slot == null) return;
        if (Ui.Slot.mSlotBonus == null || Ui.Slot.mSlotNormal == null) return;

        GUILayout.Label("Stage:" + Ui.Slot.GameStage);
        GUILayout.Label("SendandRcv:" + Ui.Slot.SendandRcv);
        GUILayout.Label("NowMode:" + Ui.Slot.NowGameKind + "。NexMode:" + Ui.Slot.NexGameKind);
        GUILayout.Label("PrizeRate:" + Ui.Slot.PrizeRate + "。PrizeKind:" + Ui.Slot.PrizeResult.PrizeKind);
        // Splits the 15-entry lottery into three rows of five: row r takes indexes 5r to 5r+4.
        // Index 7, for example, lands in the middle row as its third value.
        string[] S_Line = new string[3]{string.Empty,string.Empty,string.Empty};
        for(int i = 0; i < 5 ; ++i)
        {
            S_Line[0] += Ui.Slot.PrizeResult.Lottery[i] + ",";
            S_Line[1] += Ui.Slot.PrizeResult.Lottery[i+5] + ",";
            S_Line[2] += Ui.Slot.PrizeResult.Lottery[i+10] + ",";
        }
        GUILayout.Label("Prize00-04:" + S_Line[0]);
        GUILayout.Label("Prize05-09:" + S_Line[1]);
        GUILayout.Label("Prize10-14:" + S_Line[2]);
        GUILayout.Label("NorStep:" + Ui.Slot.mSlotNormal.ShowStep);
        GUILayout.Label("BonStep:" + Ui.Slot.mSlotBonus.ShowStep);
        GUILayout.Label("IsAuto:" + Ui.Slot.IsAuto + "。isStop:" + Ui.Slot.AutoStop);
        // Looks up five clip states on mLineNumber by name. All five named clips must exist on
        // that Animation, because the rows below read their properties.
        AnimationState animation1 = Ui.Slot.mLineNumber["UI_L_A1"]; 
        AnimationState animation2 = Ui.Slot.mLineNumber["UI_L_A2"]; 
        AnimationState animation3 = Ui.Slot.mLineNumber["UI_L_A3"];
        AnimationState animation4 = Ui.Slot.mLineNumber["UI_L_A4"];
        AnimationState animation5 = Ui.Slot.mLineNumber["UI_L_A5"];
        
        // These rows show the component's enabled flag and, for each of the five clips, its wrap
        // mode, enabled flag and normalized time, so the effect of the side column's Line buttons
        // on each clip can be watched.
        GUILayout.Label("Line:" + Ui.Slot.mLineNumber.enabled);
        GUILayout.Label("Line:" + animation1.wrapMode + "," + animation2.wrapMode + "," + animation3.wrapMode + "," + animation4.wrapMode + "," + animation5.wrapMode);
        GUILayout.Label("Line:" + animation1.enabled + "," + animation2.enabled + "," + animation3.enabled + "," + animation4.enabled + "," + animation5.enabled);
        GUILayout.Label("Line:" + animation1.normalizedTime + "," + animation2.normalizedTime + "," + animation3.normalizedTime + "," + animation4.normalizedTime + "," + animation5.normalizedTime);
    }
    #endregion

    #region "SkySon"

    /// <summary>
    /// SkySonSlot status. The Data tab writes the shared mPage_OC, which this window does not read;
    /// it only changes which body OceanSlot and Mahjong show. The rows cover the debug prize kind,
    /// picture, prize, shine kind, line, modes and the record list.
    /// </summary>
    void Window_SkySon(int aID)
    {
        GUILayout.BeginHorizontal();
        GUI.DragWindow();
        if (GUILayout.Button("Data", GUILayout.MaxWidth(80)))
        {
            mPage_OC = eDebugPage.SkySon;
        }
        TUI_SkySonSlot Ui = GameInfo.UIMgr.GetUI(eUI.SkySonSlot) as TUI_SkySonSlot;
        GUILayout.EndHorizontal();
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("DebugPrizeKind : " + Ui.Slot.mDebugPrizeKind);
                GUILayout.Label("Pic : " + Ui.Slot.Pic);
                GUILayout.Label("prize : " + Ui.Slot.Prize);
                GUILayout.Label("LedKind : " + Ui.Slot.mDebugShineKind);
                GUILayout.Label("Line : " + Ui.Slot.Line);
                GUILayout.Label("Mode : " + Ui.Slot.GameMode);
                GUILayout.Label("NowMode : " + Ui.Slot.NowMode);
                for (int i = 0; i < Ui.Slot.DebugRecordList.Count; i++)
                {
                    GUILayout.Label(i + ": " + Ui.Slot.DebugRecordList[i]);
                }
            }
        }
       
    }

    /// <summary>
    /// MowCowSlot status, ending with the meteor-rain time that Button_MowCowSlot steps by 0.1.
    /// </summary>
    void Window_MowCow(int aID)
    {
        GUILayout.BeginHorizontal();
        GUI.DragWindow();

        TUI_MowCowSLot Ui = GameInfo.UIMgr.GetUI(eUI.MowCowSlot) as TUI_MowCowSLot;
        GUILayout.EndHorizontal();
        if (Ui != null)
        {
            if (Ui.Slot != null)
            {
                GUILayout.Label("Status:" + Ui.Slot.Status);
                GUILayout.Label("DebugPrizeKind:" + Ui.Slot.mDebugPrizeKind);
                GUILayout.Label("DebugMode:" + Ui.Slot.mDebugMode);
                GUILayout.Label("NowMode:" + Ui.Slot.NowMode);
                GUILayout.Label("GameMode:" + Ui.Slot.GameMode);
                GUILayout.Label("Prize:" + Ui.Slot.Prize);
                GUILayout.Label("Pic:" + Ui.Slot.Pic);
                GUILayout.Label("Rate:" + Ui.Slot.Rate);
                GUILayout.Label("Line:" + Ui.Slot.Line);
                GUILayout.Label("Order:" + Ui.Slot.Order);
                GUILayout.Label("流星雨時間:" + Ui.Slot.Machine.m_SetRainTime);
            }
        }
    }
    #endregion

    #region "HorseRace"

    /// <summary>
    /// HorseRace status: the seconds value from the UI, the race's NowStatus (printed on two rows)
    /// and IsHalfway.
    /// </summary>
    void Window_HorseRace(int aID)
    {
        GUILayout.BeginHorizontal();

        TUI_HorseRace Ui = GameInfo.UIMgr.GetUI(eUI.HorseRace) as TUI_HorseRace;
        GUILayout.EndHorizontal();
        if (Ui != null)
        {
            if (Ui.HorseRace != null)
            {
                GUILayout.Label("中場入桌秒數: " + Ui.GetTime);
                GUILayout.Label("現在狀態為: " + Ui.HorseRace.NowStatus);
                GUILayout.Label("是否要還原賽事: " + Ui.HorseRace.IsHalfway);
                GUILayout.Label("現在狀態: " + Ui.HorseRace.NowStatus);
            }
        }

        GUI.DragWindow();
    }

    #endregion

    #region "AskGod"

    /// <summary>
    /// AskGod status: the received prize kind, which the side column steps, and StatusKind.
    /// </summary>
    void Window_AskGod(int aID)
    {
        GUILayout.BeginHorizontal();

        TUI_AskGod Ui = GameInfo.UIMgr.GetUI(eUI.AskGod) as TUI_AskGod;
        GUILayout.EndHorizontal();
        if (Ui != null)
        {
            if (Ui.AskGod != null)
            {
                GUILayout.Label("獎項: " + Ui.AskGod.Rcv_Prize);
                GUILayout.Label("StatusKind: " + Ui.AskGod.StatusKind);
            }
        }

        GUI.DragWindow();
    }

    #endregion

    #region "Basketball"

    /// <summary>
    /// Basketball status plus the five timers Button_Basketball adjusts; both blocks need the UI
    /// and its Basketball object.
    /// </summary>
    void Window_Basketball(int aID)
    {
        GUILayout.BeginHorizontal();

        TUI_Basketball Ui = GameInfo.UIMgr.GetUI(eUI.Basketball) as TUI_Basketball;
        GUILayout.EndHorizontal();
        if (Ui != null)
        {
            if (Ui.Basketball != null)
            {
                GUILayout.Label("獎項: " + Ui.Basketball.Rcv_Prize);
                GUILayout.Label("StatusKind: " + Ui.Basketball.StatusKind);
            }
        }
        if (Ui != null && Ui.Basketball != null)
        {
            GUILayout.Label("Time1:(開始撥投球) " + Ui.Basketball.Time1);
            GUILayout.Label("Time2:(撥放投球結果) " + Ui.Basketball.Time2);
            GUILayout.Label("Time3:(顯示成功與否) " + Ui.Basketball.Time3);
            GUILayout.Label("Time4:(送協定) " + Ui.Basketball.Time4);
            GUILayout.Label("Time5:(結算) " + Ui.Basketball.Time5);
        }
        GUI.DragWindow();
    }

    #endregion
    #region UpdateFile
    /// <summary>
    /// The same windowed display as Window_Msg, over the download list and mDownloadMessageLine.
    /// The download list has no size cap. Until the first download line arrives it is null, and the
    /// exception is caught and logged.
    /// </summary>
    void Windows_UpdateFile(int aID)
    {
        GUILayout.BeginHorizontal();
        try
        {
            string Msgs = string.Empty;
            if (mDownloadMessage.Count <= mMaxShowLine)
            {
                for (int i = 0; i < mDownloadMessage.Count; i++)
                {
                    if (i == 0)
                        Msgs = mDownloadMessage[i];
                    else
                        Msgs = Msgs + "\n" + mDownloadMessage[i];
                }
            }
            else
            {
                // The start index is the download counter minus 28; the end is always the last
                // entry.
                for (int i = (mDownloadMessageLine - mMaxShowLine); i < mDownloadMessage.Count; i++)
                {
                    if (i == (mDownloadMessageLine - mMaxShowLine))
                        Msgs = mDownloadMessage[i];
                    else
                        Msgs = Msgs + "\n" + mDownloadMessage[i];
                }
            }

            GUI.Label(new Rect(5, 15, 400, 450), Msgs);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        GUILayout.EndHorizontal();
        GUI.DragWindow();
    }
    #endregion

    #region "TDebug_Function"
    /// <summary>
    /// Empties the message log and restarts numbering, so the next AddMsg is numbered 01.
    /// </summary>
    public void ClearMsg()
    {
        mMessage.Clear();
        mMessageLine = 0;
    }

    /// <summary>
    /// Clears a given log list. It does nothing when the counter is 0 or the list is null;
    /// otherwise only the list is emptied.
    /// </summary>
    public void ClearMsg(int MsgLine, List<string> Msg)
    {
        if (MsgLine == 0 || Msg == null)
            return;
        Msg.Clear();
        MsgLine = 0;
    }

    /// <summary>
    /// Queues a fixed test message on the marquee manager; GameInfo.MarqueeMgr must exist.
    /// </summary>
    public void SendMarqMsg()
    {
        rMarqueeItem Data = new rMarqueeItem("這是測是訊息!!!這是測是訊息!!!這是測是訊息!!!");
        GameInfo.MarqueeMgr.AddMsg(Data);
    }

    /// <summary>
    /// Message log, created by the first AddMsg.
    /// </summary>
    List<string> mMessage;
    /// <summary>
    /// Download log, created by the first AddDownloadMsg; it receives copies of messages that
    /// contain the download marker.
    /// </summary>
    List<string> mDownloadMessage;
    /// <summary>
    /// Serves both as the number given to the next message and as the scroll end for Window_Msg.
    /// The scroll buttons move it, so after scrolling, numbering continues from the moved value:
    /// with 40 messages and one ↓ press it becomes 39, and the next message is numbered 40 again.
    /// </summary>
    private int mMessageLine;
    /// <summary>
    /// Plays the same two roles for the download log.
    /// </summary>
    private int mDownloadMessageLine;

    /// <summary>
    /// Appends to the download log with its own counter, formatted to at least two digits ("D2": 7
    /// becomes "07", 123 stays "123"), and removes the "Start Download: " marker from the text.
    /// </summary>
    private void AddDownloadMsg(string vMsg)
    {
        if (mDownloadMessage == null)
            mDownloadMessage = new List<string>();

        mDownloadMessageLine++;
        mDownloadMessage.Add(mDownloadMessageLine.ToString("D2") + " " + vMsg.Replace("Start Download: ",string.Empty));
    }

    /// <summary>
    /// Adds one numbered line to the message log. The cap check runs before the add, so the list is
    /// cleared when it already holds 51 entries. Messages containing "Start Download: " are also
    /// copied to the download log; this log keeps their full text. vMsg must not be null, since
    /// Contains is called on it.
    /// </summary>
    public void AddMsg(string vMsg)
    {
        if (mMessage == null)
            mMessage = new List<string>();

        if (mMessage.Count > mMaxSaveLine)
            ClearMsg();

        mMessageLine++;
        mMessage.Add(mMessageLine.ToString("D2") + " " + vMsg);

        if (vMsg.Contains("Start Download: "))
        {
            AddDownloadMsg(vMsg);
        }
    }

    /// <summary>
    /// Scrolls the message view to show one more older line by lowering the counter, but never
    /// below 28, so the start index mMessageLine − 28 stays at 0 or above.
    /// </summary>
    private void DelLine()
    {
        if (mMessageLine > mMaxShowLine)
            mMessageLine--;
    }

    /// <summary>
    /// The ref form applies the same floor to the counter passed in; it is used for the download
    /// log.
    /// </summary>
    private void DelLine(ref int MsgLine)
    {
        if (MsgLine > mMaxShowLine)
            MsgLine--;
    }

    /// <summary>
    /// Scrolls back toward the newest lines, never past the list's Count.
    /// </summary>
    private void AddLine()
    {
        if (mMessageLine < mMessage.Count)
            mMessageLine++;
    }

    /// <summary>
    /// Ref form for the download log; a zero counter or a null list means there is nothing to
    /// scroll.
    /// </summary>
    private void AddLine(ref int MsgLine, List<string> mMsg)
    {
        if (MsgLine == 0 || mMsg == null)
            return;
        if (MsgLine < mMsg.Count)
            MsgLine++;
    }
    #endregion

    /// <summary>
    /// Side column of the message window. ↑ raises the counter (fewer older lines), ↓ lowers it
    /// (more older lines), Clear empties the log, and the last button sends the marquee test
    /// message. The rows sit at 36-pixel steps under the close button.
    /// </summary>
    private void Button_Msg(__DebugWindowInfo info)
    {
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "↑"))
            AddLine();

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "↓"))
            DelLine();

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Clear"))
            ClearMsg();

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "SendMarqMsg"))
            SendMarqMsg();
    }

    /// <summary>
    /// The same ↑/↓/Clear column for the download log, using the ref and list overloads.
    /// </summary>
    private void Button_UpdateFile(__DebugWindowInfo info)
    {
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "↑"))
            AddLine(ref mDownloadMessageLine, mDownloadMessage);

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "↓"))
            DelLine(ref mDownloadMessageLine);

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Clear"))
            ClearMsg(mDownloadMessageLine, mDownloadMessage);
    }

    /// <summary>
    /// Network actions: reconnect to NetMgr's IP and Port, close the socket, and flip IsCanPing.
    /// NetMgr is used without a null check.
    /// </summary>
    private void Button_Net(__DebugWindowInfo info)
    {
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Connect"))
            GameInfo.NetMgr.Socket.Connect(GameInfo.NetMgr.IP, GameInfo.NetMgr.Port);

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "Disconnect"))
            GameInfo.NetMgr.Socket.Close();

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Ping"))
            GameInfo.NetMgr.IsCanPing = !GameInfo.NetMgr.IsCanPing;
    }

    /// <summary>
    /// The buttons beside the Base window depend on its current tab; tabs without a case here get
    /// only the close button.
    /// </summary>
    private void Button_Base(__DebugWindowInfo info)
    {
        switch (mPage_Base)
        {
            case eDebugPage.UIPage:
                {
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Unload"))
                    {
                        Resources.UnloadUnusedAssets();
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "GC"))
                    {
                        System.GC.Collect();
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "ResetALL"))
                    {
                        GameInfo.UIMgr.ResetALL();
                    }

                    // The UI buttons toggle a screen: if GetUI finds it missing it is opened,
                    // otherwise it is closed.
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "UI_Contract"))
                    {
                        if (GameInfo.UIMgr.GetUI(eUI.Contract) == null)
                        {
                            GameInfo.UIMgr.OpenUI(eUI.Contract);
                        }
                        else
                        {
                            GameInfo.UIMgr.CloseUI(eUI.Contract);
                        }
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "UI_News"))
                    {
                        if (GameInfo.UIMgr.GetUI(eUI.News) == null)
                        {
                            GameInfo.UIMgr.OpenUI(eUI.News);
                        }
                        else
                        {
                            GameInfo.UIMgr.CloseUI(eUI.News);
                        }
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "UI_TopMessage"))
                    {
                        // Pushes a fixed test bubble message with a colour tag and 1.0 as the last
                        // argument.
                        GameInfo.BubbleMsgMgr.AddMsg("1234567890這是測試標題這是測試標題", "[FFFF00]", 1.0f);
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 252, 72, 36), "TouchID"))
                    {
                        Tools.TouchID();
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "UI_LoginPrize"))
                    {
                        if (GameInfo.UIMgr.GetUI(eUI.LoginPrize) == null)
                        {
                            GameInfo.UIMgr.OpenUI(eUI.LoginPrize);
                        }
                        else
                        {
                            GameInfo.UIMgr.CloseUI(eUI.LoginPrize);
                        }
                    }
                }
                break;
            case eDebugPage.Player:
                {
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "補幣"))
                    {
                        GameInfo.RoleMgr.Send_ShowMeTheMoney();
                    }
                }
                break;
            case eDebugPage.Facebook:
                {
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Feed_Article"))
                    {
                    }
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "Feed_Pic"))
                    {
                    }
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Login"))
                    {
                    }
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "Logout"))
                    {
                    }
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "Token"))
                    {
                    }
                }
                break;
            default:
                break;
        }
    }
    #region "Button_UI"
    /// <summary>
    /// Side column for UI01, chosen by mPage_NUI. A return inside a button body leaves the whole
    /// method, so the buttons below it are not drawn in that frame.
    /// </summary>
    private void Button_UI01(__DebugWindowInfo info)
    {
        TDebugMgr.eDebugPage nButton = mPage_NUI;
        switch (nButton)
        {
            case eDebugPage.RouleUI:
                {
                    // Opens the roulette with fixed item IDs and a gift quantity, or closes it if
                    // it is already open.
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "開轉"))
                    {
                        ushort UseItemID = 12016;
                        ushort GiftItemID = 41002;
                        int GiftQuantity = 3000;
                        TUI_Roule roule = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;
                        if (roule == null)
                        {
                            GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(UseItemID, GiftItemID, GiftQuantity));
                        }
                        else
                        {
                            GameInfo.UIMgr.CloseUI(eUI.Roule);
                        }
                    }

                    // Sends a network message with a single ushort payload; the message numbers
                    // and the value are fixed.
                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "送轉"))
                    {
                        ByteArrayBuffer Buffer = new ByteArrayBuffer();
                        ushort usPrize = 42770;
                        Buffer.WriteUShort(usPrize);
                        GameInfo.NetMgr.SendMessage((byte)7, (byte)1, Buffer);
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "轉"))
                    {
                        TUI_Roule roule = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;
                        if (roule == null)
                        {
                            return;
                        }
                        roule.BaseRoule.SetStartGO();
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "停"))
                    {
                        TUI_Roule roule = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;
                        if (roule == null)
                        {
                            return;
                        }
                        roule.BaseRoule.SetDown();
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "中獎"))
                    {
                        TUI_Roule roule = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;
                        if (roule == null)
                        {
                            return;
                        }
                        roule.BaseRoule.ShowGetPrizePic(1);
                    }

                    if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "test"))
                    {
                        string count1 = string.Format(Const_Common.CHAT_Error02[0],1);
                        string count2 = Const_Common.CHAT_Error01[0];
                    }
                }
                break;

            default:
                break;
        }
    }
    #endregion
    #region "Button_Hero"
    private void Button_HeroSlot(__DebugWindowInfo info)
    {
    }

    /// <summary>
    /// RaltalioSlot column: an IsOffLineStage toggle, an item ID field in the third row (the second
    /// row is left empty) and UseItem, which sends the parsed ID as an int. An empty field sends
    /// nothing.
    /// </summary>
    private void Button_RaltalioSlot(__DebugWindowInfo info)
    {
        TUI_RaltalioSlot Ui = GameInfo.UIMgr.GetUI(eUI.RaltalioSlot) as TUI_RaltalioSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "IsOffLineStage"))
        {
            Ui.Slot.IsOffLineStage = !Ui.Slot.IsOffLineStage;
        }
        mItemIDText = GUI.TextField(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), mItemIDText, 15);
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "UseItem"))
        {
            if (mItemIDText != string.Empty)
            {
                ByteArrayBuffer sendBuffer = new ByteArrayBuffer();
                int itemID = Extension.ToInt(mItemIDText);
                sendBuffer.WriteInt(itemID);
                GameInfo.NetMgr.SendMessage((byte)8, (byte)1, sendBuffer);
            }
        }
    }


    /// <summary>
    /// FruitSlot column; IsOffLineStage flips the slot's offline flag shown in Window_FruitSlot.
    /// </summary>
    private void Button_FruitSlot(__DebugWindowInfo info)
    {
        TUI_FruitSlot Ui = GameInfo.UIMgr.GetUI(eUI.FruitSlot) as TUI_FruitSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "IsOffLineStage"))
        {
            Ui.Slot.IsOffLineStage = !Ui.Slot.IsOffLineStage;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "ScreenShot"))
        {
        }
    }
    #endregion

    #region "Button_Table"
    private void Button_BlackJack(__DebugWindowInfo info)
    {
    }

    private void Button_Baccarat(__DebugWindowInfo info)
    {
    }

    /// <summary>
    /// SicBo timing controls. The chip, open, wait, hide and sound timers move by 0.1 per press and
    /// ShakeSpeed by 0.01. No limits are applied, so repeated presses can push a value below zero.
    /// </summary>
    private void Button_SicBo(__DebugWindowInfo info)
    {
        TUI_SicBo Ui = GameInfo.UIMgr.GetUI(eUI.SicBo) as TUI_SicBo;
        if (Ui == null)
        {
            return;
        }
        if (Ui.SB == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Auto"))
        {
            Ui.SB.IsAutoBet = true;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "No Auto"))
        {
            Ui.SB.IsAutoBet = false ;
        }
   
       if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Chip++"))
        {
            Ui.SB.ChipBackTime += 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "Chip--"))
        {
            Ui.SB.ChipBackTime -= 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "Shake++"))
        {
            Ui.SB.ShakeSpeed += 0.01f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "Shake--"))
        {
            Ui.SB.ShakeSpeed -= 0.01f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 252, 72, 36), "Open++"))
        {
            Ui.SB.OpenDiceTime += 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "Open--"))
        {
            Ui.SB.OpenDiceTime -= 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 324, 72, 36), "Wait++"))
        {
            Ui.SB.WaitEffectTime += 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 360, 72, 36), "Wait--"))
        {
            Ui.SB.WaitEffectTime -= 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 396, 72, 36), "Hide++"))
        {
            Ui.SB.DiceHideTime += 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 432, 72, 36), "Hide--"))
        {
            Ui.SB.DiceHideTime -= 0.1f;
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 468, 72, 36), "Sound++"))
        {
            Ui.SB.DiceSoundTime += 0.1f;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 504, 72, 36), "Sound--"))
        {
            Ui.SB.DiceSoundTime -= 0.1f;
        }
    }

    /// <summary>
    /// OceanSlot column. Stop and Continue work as a pair through TempStage, and IsOffLine toggles
    /// offline play, refilling chips when it is turned on. The remaining buttons call the slot's
    /// debug effects.
    /// </summary>
    private void Button_OceanSlot(__DebugWindowInfo info)
    {
        TUI_OceanSlot Ui = GameInfo.UIMgr.GetUI(eUI.OceanSlot) as TUI_OceanSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Stop"))
        {
            // Stop saves the current stage before forcing Ocean_Stop. Pressing Stop twice saves
            // Ocean_Stop itself, after which Continue restores Ocean_Stop.
            Ui.Slot.TempStage = Ui.Slot.Stage;
            Ui.Slot.Stage = Const_Ocean.SlotStage.Ocean_Stop;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "Continue"))
        {
            Ui.Slot.Stage = Ui.Slot.TempStage;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Fishgirl --"))
        {
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "Fishgirl ++"))
        {
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "Hide"))
        {
            Ui.Slot.mEffectMermaidObj.SetActive(false);
            Ui.Slot.DebugHideBox();
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "IsOffLine"))
        {
            // Turning offline on sets PlayerHaveChip to 100000; turning it off leaves the chips as
            // they are.
            Ui.Slot.IsOffLine = !Ui.Slot.IsOffLine;
            if (Ui.Slot.IsOffLine)
            {
                Ui.Slot.PlayerHaveChip = 100000;
            }
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 252, 72, 36), "Chance"))
        {
            Ui.Slot.DebugShowChance();
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "Rush"))
        {
            Ui.Slot.DebugShowRush(true);
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 324, 72, 36), "RushFail"))
        {
            Ui.Slot.DebugShowRush(false);
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 360, 72, 36), "SeaParadice"))
        {
            Ui.Slot.DebugSeaParadice();
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 396, 72, 36), "Water"))
        {
            Ui.Slot.DebugEndJp();
        }
    }

    private void Button_NiuNiu(__DebugWindowInfo info)
    {
        TUI_NiuNiu Ui = GameInfo.UIMgr.GetUI(eUI.NiuNiu) as TUI_NiuNiu;
        if (Ui == null)
        {
            return;
        }
        if (Ui.NiuNiuBase == null)
        {
            return;
        }
    }
    #endregion

    #region "Button_Slot"
    /// <summary>
    /// TsGirlsSlot column with eleven numbered rows; button 1 triggers the coin effect.
    /// </summary>
    private void Button_TsGirlsSlot(__DebugWindowInfo info)
    {
        TUI_TSGirlsSlot Ui = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot) as TUI_TSGirlsSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "1"))
        {
            Ui.Slot.DebugShowCoinEffect();
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "2"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "3"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "4"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "5"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "6"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 252, 72, 36), "7"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "8"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 324, 72, 36), "9"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 360, 72, 36), "10"))
        {
        }

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 396, 72, 36), "11"))
        {
        }
    }
    #endregion

    #region "Button_FlowerSlot"
    /// <summary>
    /// FlowerSlot column. Start runs the fake start and the fake stop back to back. PrizeKind stays
    /// within 1–10: ++ at 10 stays 10, and -- at 1 drops to 0 and is set back to 1. Mode++ caps at
    /// 5; Mode-- at 1 returns before decrementing, which also skips drawing the later buttons for
    /// that frame.
    /// </summary>
    void Button_FlowerSlot(__DebugWindowInfo info)
    {
        TUI_FlowerSlot Ui = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Start"))
        {
            Ui.Slot.FakerStatUp();
            Ui.Slot.FakerStopDown();
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "PrizeKind++"))
        {
            Ui.Slot.mDebugPrizeKind++;
            if (Ui.Slot.mDebugPrizeKind >= 10)
            {
                Ui.Slot.mDebugPrizeKind = 10;
            }
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "PrizeKind--"))
        {
            Ui.Slot.mDebugPrizeKind--;
            if (Ui.Slot.mDebugPrizeKind <= 1)
            {
                Ui.Slot.mDebugPrizeKind = 1;
            }
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "AUTO"))
        {
            Ui.Slot.IsAuto = !Ui.Slot.IsAuto;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 180, 72, 36), "Mode++"))
        {
            Ui.Slot.mDebugMode++;
            if (Ui.Slot.mDebugMode >= 5)
            {
                Ui.Slot.mDebugMode = 5;
            }
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 216, 72, 36), "Mode--"))
        {
            if (Ui.Slot.mDebugMode == 1)
            {
                return;
            }
            Ui.Slot.mDebugMode--;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 252, 72, 36), "Shake"))
        {
            // Calls DoShake with 1.0 and 5 as its two arguments.
            Ui.Slot.DoShake(1.0f, 5);
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 288, 72, 36), "Test1"))
        {
            Ui.Slot.Send_SupplyStopdown();
        }
        // Sends a message with an empty buffer on fixed message numbers.
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 324, 72, 36), "Test2"))
        {
            ByteArrayBuffer sendBuffer = new ByteArrayBuffer();
            GameInfo.NetMgr.SendMessage((byte)24, (byte)5, sendBuffer);
        }
    }
    #endregion

    #region "Scratch"
    void Button_Scratch(__DebugWindowInfo info)
    {
        TUI_Scratch Ui = GameInfo.UIMgr.GetUI(eUI.Scratch) as TUI_Scratch;
        if (Ui == null)
        {
            return;
        }
        if (Ui.OUIScratch == null)
        {
            return;
        }
    }
    #endregion

    #region "TreasureSlot"
    /// <summary>
    /// TreasureSlot column laid out with mult: row n sits at y + 36·n, so Start is row 1 and
    /// Index-- is row 6. Start, GetData, Stop and Jump call the slot's fake sequence steps.
    /// </summary>
    void Button_TreasureSlot(__DebugWindowInfo info)
    {
        TUI_TreasureSlot Ui = GameInfo.UIMgr.GetUI(eUI.TreasureSlot) as TUI_TreasureSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }

        byte mult = 1;

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Start"))
        {
            Ui.Slot.FakerStart();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "GetData"))
        {
            Ui.Slot.FakerGetData();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Stop"))
        {
            Ui.Slot.FakerStop();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Jump"))
        {
            Ui.Slot.FakerJumpMode();
        }
        mult++;
        // mDebugIndex stays within 0–24: ++ past 24 is pulled back, and -- at 0 stays 0.
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36*mult, 72, 36), "Index++"))
        {
            Ui.Slot.mDebugIndex++;
            if (Ui.Slot.mDebugIndex > 24)
            {
                Ui.Slot.mDebugIndex = 24;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36*mult, 72, 36), "Index--"))
        {
            if ((Ui.Slot.mDebugIndex - 1) < 0)
            {
                Ui.Slot.mDebugIndex = 0;
            }
            else
            {
                Ui.Slot.mDebugIndex--;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), ""))
        {
            
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), ""))
        {

        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), ""))
        {

        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), ""))
        {

        }
        mult++;
    }
    #endregion

    #region "TDebug_Myth"
    /// <summary>
    /// MythSlot column. RankShow, RankHide and SOund look up the UI and return if it is missing.
    /// Single builds slot data and opens the Myth slot after resetting all UI.
    /// </summary>
    void Button_MythSlot(__DebugWindowInfo info)
    {
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "RankShow"))
        {
            TUI_MythSlot Ui = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;
            if (Ui == null)  return;
            Ui.Slot.RankInfo.ShowRankUI();
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "RankHide"))
        {
            TUI_MythSlot Ui = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;
            if (Ui == null) return;
            Ui.Slot.RankInfo.HideRankUI();
        }
        // Test entry data. SmallMoney is 200 times ExchengRate, so 200 with the rate of 1.
        // ResetALL runs before OpenUI, and GameMgr.LastGame is set to a fixed value afterwards.
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "Single"))
        {
            rUI_SlotData2 Ui;
            Ui = new rUI_SlotData2();
            Ui.IsActivity       = false;
            Ui.RegID            = 1;
            Ui.TableID          = 1;
            Ui.CoinRate         = 0;
            Ui.ExchengRate      = 1;
            Ui.SmallMoney       = 200 * Ui.ExchengRate;
            Ui.Seat             = 1;
            Ui.Introduction     = Ui.Introduction + "試玩帳號將提供免費代幣體驗遊戲";
            GameInfo.UIMgr.ResetALL();
            GameInfo.UIMgr.OpenUI<rUI_SlotData2>(eUI.MythSlot, Ui);
            GameInfo.GameMgr.LastGame = 117;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 144, 72, 36), "SOund"))
        {
            TUI_MythSlot Ui = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;
            if (Ui == null) return;
            Ui.Slot.mAud_GetMoney.Play();
        }
    }
    #endregion

    #region "Button_SanGoSlot"
    /// <summary>
    /// SanGoSlot column, with rows placed by mult. PlayAnimation plays DebugMode with the fixed
    /// arguments 10 and 0. DebugMode is held to 1–6 and DebugSoundIdx to 1–18; DoPlaySound plays
    /// the selected index.
    /// </summary>
    void Button_SanGoSlot(__DebugWindowInfo info)
    {
        TUI_SanGoSlot Ui = GameInfo.UIMgr.GetUI(eUI.SanGoSlot) as TUI_SanGoSlot;
        byte mult = 1;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PlayAnimation"))
        {
            Ui.Slot.PlayAnimations(Ui.Slot.DebugMode, 10, 0);
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "DebugMode++"))
        {
            Ui.Slot.DebugMode++;
            if (Ui.Slot.DebugMode > 6)
            {
                Ui.Slot.DebugMode = 6;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "DebugMode--"))
        {
            Ui.Slot.DebugMode--;
            if (Ui.Slot.DebugMode < 1)
            {
                Ui.Slot.DebugMode = 1;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Lottory"))
        {
            Ui.Slot.TestLottoty();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "DoPlaySound"))
        {
            Ui.Slot.DoPlaySound(Ui.Slot.DebugSoundIdx);
        }
        mult++;

        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Sound++"))
        {
            Ui.Slot.DebugSoundIdx++;
            if (Ui.Slot.DebugSoundIdx > 18)
            {
                Ui.Slot.DebugSoundIdx = 18;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Sound--"))
        {
            Ui.Slot.DebugSoundIdx--;
            if (Ui.Slot.DebugSoundIdx < 1)
            {
                Ui.Slot.DebugSoundIdx = 1;
            }
        }
        mult++;
    }
    #endregion

    #region "Godds_Tree"
    /// <summary>
    /// Draws no buttons; it serves as the side column for both RedDog and Mahjong.
    /// </summary>
    void Button_RedDog(__DebugWindowInfo info)
    {
    }
    #endregion

    #region "South"
    /// <summary>
    /// SouthSlot column. PrizeKind runs 0–6, and -- at 0 returns; Mode caps at 5, and -- at 1
    /// returns, skipping the later buttons for that frame. The last button flips mIsRevesel, the
    /// reel-stop order shown in Window_SouthSlot.
    /// </summary>
    void Button_SouthSlot(__DebugWindowInfo info)
    {
        TUI_SouthSlot Ui = GameInfo.UIMgr.GetUI(eUI.SouthSlot) as TUI_SouthSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Start"))
        {
            Ui.Slot.FakerStatUp();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Stop"))
        {
            Ui.Slot.FakerStopDown();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PrizeKind++"))
        {
            Ui.Slot.mDebugPrizeKind++;
            if (Ui.Slot.mDebugPrizeKind >= 6)
            {
                Ui.Slot.mDebugPrizeKind = 6;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PrizeKind--"))
        {
            if (Ui.Slot.mDebugPrizeKind == 0)
            {
                return;
            }
            Ui.Slot.mDebugPrizeKind--;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Mode++"))
        {
            Ui.Slot.mDebugMode++;
            if (Ui.Slot.mDebugMode >= 5)
            {
                Ui.Slot.mDebugMode = 5;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Mode--"))
        {
            if (Ui.Slot.mDebugMode == 1)
            {
                return;
            }
            Ui.Slot.mDebugMode--;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "滾輪停順序"))
        {
            Ui.Slot.mIsRevesel = !Ui.Slot.mIsRevesel;
        }
        mult++;
    }
    #endregion

    #region "Button_Joker"
    /// <summary>
    /// JokerSlot column. PrizeKind runs 0–7, and Mode caps at 3 and stops at 1 on the way down.
    /// SuperGoGo starts the machine's coroutine through CoroutineMgr, and the last two buttons set
    /// the bonus flags that Window_JokerSlot prints.
    /// </summary>
    void Button_JokerSlot(__DebugWindowInfo info)
    {
        TUI_JokerSlot Ui = GameInfo.UIMgr.GetUI(eUI.JokerSlot) as TUI_JokerSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Start"))
        {
            Ui.Slot.FakerStatUp();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Stop"))
        {
            Ui.Slot.FakerStopDown();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PrizeKind++"))
        {
            Ui.Slot.mDebugPrizeKind++;
            if (Ui.Slot.mDebugPrizeKind >= 7)
            {
                Ui.Slot.mDebugPrizeKind = 7;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PrizeKind--"))
        {
            if (Ui.Slot.mDebugPrizeKind == 0)
            {
                return;
            }
            Ui.Slot.mDebugPrizeKind--;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Mode++"))
        {
            Ui.Slot.mDebugMode++;
            if (Ui.Slot.mDebugMode >= 3)
            {
                Ui.Slot.mDebugMode = 3;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Mode--"))
        {
            if (Ui.Slot.mDebugMode == 1)
            {
                return;
            }
            Ui.Slot.mDebugMode--;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "SuperGoGo"))
        {
            GameInfo.CoroutineMgr.StartCoroutine(Ui.Slot.Machine.SuperGoGoEffect());
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Fake Show Off"))
        {
            Ui.Slot.Machine.IsSuperBonus = true;
            Ui.Slot.Machine.IsShowEffect = false;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "StopDown"))
        {
            Ui.Slot.Machine.IsSuperBonus = false;
        }
    }
    #endregion

    #region "Button_Hula"
    /// <summary>
    /// HulaSlot column. InGame is drawn before the UI lookup, so it is available with no Hula UI
    /// open; it resets all UI and opens the slot with fixed test data. The remaining buttons need
    /// an open UI and act on the mLineNumber Animation.
    /// </summary>
    void Button_HulaSlot(__DebugWindowInfo info)
    {
        int mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "InGame"))
        {
            rUI_SlotData Data;
            Data = new rUI_SlotData();
            Data.IsActivity       = false;
            Data.RegID            = 1;
            Data.TableID          = 1;
            Data.CoinRate         = 100;
            Data.ExchengRate      = 5;
            Data.SmallMoney       = 900;
            Data.Introduction     = Data.Introduction + "試玩帳號將提供免費代幣體驗遊戲";
            GameInfo.UIMgr.ResetALL();
            GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HulaSlot, Data);
        }
        mult++;
        TUI_HulaSlot Ui = GameInfo.UIMgr.GetUI(eUI.HulaSlot) as TUI_HulaSlot;
        if (Ui == null || Ui.Slot == null) return;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Line1"))
        {
            Ui.Slot.mLineNumber.Play("UI_L_A1");
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Line2"))
        {
            Ui.Slot.mLineNumber.Play("UI_L_A2");
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36*mult, 72, 36), "Line3"))
        {
            Ui.Slot.mLineNumber.Play("UI_L_A3");
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Line4"))
        {
            Ui.Slot.mLineNumber.Play("UI_L_A4");
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Line5"))
        {
            Ui.Slot.mLineNumber.Play("UI_L_A5");
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "LineStop"))
        {
            Ui.Slot.mLineNumber.Stop();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "enabled"))
        {
            Ui.Slot.mLineNumber.enabled = false;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Sample"))
        {
            Ui.Slot.mLineNumber.Sample();
        }
        mult++;
        // Snaps the clips to their start: the component is disabled, time is rewound to 0, that
        // pose is sampled and applied, playback is stopped, and the component is re-enabled.
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Rewind"))
        {
            Ui.Slot.mLineNumber.enabled = false;
            Ui.Slot.mLineNumber.Rewind();
            Ui.Slot.mLineNumber.Sample();
            Ui.Slot.mLineNumber.Stop();
            Ui.Slot.mLineNumber.enabled = true;
        }
        mult++;
    }
    #endregion

    #region "SkySonSlot"
    /// <summary>
    /// SkySonSlot column with one Start button that calls the fake start.
    /// </summary>
    void Button_SkySonSlot(__DebugWindowInfo info)
    {
        TUI_SkySonSlot Ui = GameInfo.UIMgr.GetUI(eUI.SkySonSlot) as TUI_SkySonSlot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Start"))
        {
            Ui.Slot.FakerStatUp();
        }
    }
    #endregion

    #region MowCow
    /// <summary>
    /// MowCowSlot column. The first three rows use fixed offsets 36, 72 and 108 while mult still
    /// counts up beside them, so mult is 4 at SetRain++ and that row lands at 144, directly below.
    /// PrizeKind stays within 1–10, SetRain moves the meteor-rain time by 0.1, and PortentMeteor
    /// runs through CoroutineMgr.
    /// </summary>
    void Button_MowCowSlot(__DebugWindowInfo info)
    {
        TUI_MowCowSLot Ui = GameInfo.UIMgr.GetUI(eUI.MowCowSlot) as TUI_MowCowSLot;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Slot == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36, 72, 36), "Start"))
        {
            Ui.Slot.FakerStatUp();
            Ui.Slot.FakerStopDown();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 72, 72, 36), "PrizeKind++"))
        {
            Ui.Slot.mDebugPrizeKind++;
            if (Ui.Slot.mDebugPrizeKind >= 10)
            {
                Ui.Slot.mDebugPrizeKind = 10;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 108, 72, 36), "PrizeKind--"))
        {
            Ui.Slot.mDebugPrizeKind--;
            if (Ui.Slot.mDebugPrizeKind <= 1)
            {
                Ui.Slot.mDebugPrizeKind = 1;
            }
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "SetRain++"))
        {
            Ui.Slot.Machine.m_SetRainTime += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "SetRain--"))
        {
            Ui.Slot.Machine.m_SetRainTime -= 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "PortentMeteor"))
        {
            GameInfo.CoroutineMgr.StartCoroutine(Ui.Slot.Machine.PortentMeteor());
        }
    }
    #endregion

    #region "HorseRace"

    /// <summary>
    /// HorseRace column: Close shuts the HorseRace UI, and RePlay calls DoRePlay.
    /// </summary>
    void Button_HorseRace(__DebugWindowInfo info)
    {
        TUI_HorseRace Ui = GameInfo.UIMgr.GetUI(eUI.HorseRace) as TUI_HorseRace;
        if (Ui == null)
        {
            return;
        }
        if (Ui.HorseRace == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Close"))
        {
            GameInfo.UIMgr.CloseUI(eUI.HorseRace);
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "RePlay"))
        {
            Ui.HorseRace.DoRePlay();
        }
    }

    #endregion

    #region "AskGod"

    /// <summary>
    /// AskGod column. + and − step Rcv_Prize by one underlying enum value, stopping at
    /// ePrizeKind.Bonus going up and at ePrizeKind.Win going down. Start and NewGame call the fake
    /// round methods.
    /// </summary>
    void Button_AskGod(__DebugWindowInfo info)
    {
        TUI_AskGod Ui = GameInfo.UIMgr.GetUI(eUI.AskGod) as TUI_AskGod;
        if (Ui == null)
        {
            return;
        }
        if (Ui.AskGod == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "+"))
        {
            if (Ui.AskGod.Rcv_Prize == ePrizeKind.Bonus)
            {
                return;
            }
            Ui.AskGod.Rcv_Prize += 1;

        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "-"))
        {
            if (Ui.AskGod.Rcv_Prize == ePrizeKind.Win)
            {
                return;
            }
            Ui.AskGod.Rcv_Prize -= 1;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Start"))
        {
            Ui.AskGod.DoFakeStart();
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "NewGame"))
        {
            Ui.AskGod.DoFakeNewGame();
        }
    }

    #endregion

    #region "Basketball"

    /// <summary>
    /// Basketball column: ten rows, a + and a − for each of Time1 to Time5, each moving 0.1 per
    /// press with no limits; row n is at y + 36·n.
    /// </summary>
    void Button_Basketball(__DebugWindowInfo info)
    {
        TUI_Basketball Ui = GameInfo.UIMgr.GetUI(eUI.Basketball) as TUI_Basketball;
        if (Ui == null)
        {
            return;
        }
        if (Ui.Basketball == null)
        {
            return;
        }
        byte mult = 1;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time1+"))
        {
            Ui.Basketball.Time1 += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time1-"))
        {
            Ui.Basketball.Time1 -= 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time2+"))
        {
            Ui.Basketball.Time2 += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time2-"))
        {
            Ui.Basketball.Time2 -= 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time3+"))
        {
            Ui.Basketball.Time3 += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time3-"))
        {
            Ui.Basketball.Time3 -= 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time4+"))
        {
            Ui.Basketball.Time4 += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time4-"))
        {
            Ui.Basketball.Time4 -= 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time5+"))
        {
            Ui.Basketball.Time5 += 0.1f;
        }
        mult++;
        if (GUI.Button(new Rect(info.Rect.x - 72, info.Rect.y + 36 * mult, 72, 36), "Time5-"))
        {
            Ui.Basketball.Time5 -= 0.1f;
        }
        mult++;
    }

    #endregion
}
