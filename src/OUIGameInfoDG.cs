/*
 * Runs a lobby entry that holds two game tiles, the children Game01 and Game02 of this transform,
 * and turns a tap on either tile into a request to enter that game. Awake caches each tile's
 * widgets into parallel two-slot arrays indexed by tile. Assigning InfoAry then fills the
 * game-type and resource-kind slots, applies level locks, picks a one-tile or two-tile layout from
 * each entry's ID, and loads the icons. Update_Icon, Update_LobbyCoin and UpdateLottory refresh
 * the download, saved-table, jackpot and coin-effect state from the shared GameInfo managers. A
 * tap passes through level, download, delay and saved-table checks before a lobby or game message
 * is sent through GameInfo.NetMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;

/// <summary>
/// Index 0 of every per-tile array is Game01 and index 1 is Game02. Several loops hard-code 2
/// instead of reading a length, so each array must stay exactly two long.
/// </summary>
public class OUIGameInfoDG : OUIBaseInfo {
    /// <summary>
    /// Casts the base UI, which Awake sets from GameInfo.UIMgr, to TUI_Game; the cast throws if the
    /// registered UI is of another type.
    /// </summary>
    public TUI_Game UI { get { return GetUI(); } }
    private GameObject[] mGameAry;
    private BoxCollider[] mGameBoxCollider;
    private rGameSet[] mGameInfoAry;
    /// <summary>
    /// The setter re-runs the whole layout through SetInfoAry. The getter returns the stored array
    /// itself, so edits made through it change the entries without refreshing any tile.
    /// </summary>
    public rGameSet[] InfoAry { get { return mGameInfoAry; } set { SetInfoAry(value); } }
    private UITexture[] mIcon_Background;
    private UITexture[] mIcon_Foreground;
    private GameObject[] mIcon_Lock;
    private OUILoading[] mLoading1;
    private OUILoading[] mLoading2;
    private OUILoading[] mLoading3;
    private UILabel[] mText;
    /// <summary>
    /// Resource kind per tile, copied from the entries in SetInfoAry and matched against the
    /// download-progress overload of Update_Icon.
    /// </summary>
    private eResData[] mResKind;
    /// <summary>
    /// Game type per tile. A value of 0 marks an empty tile, and the Update_Icon loops stop as soon
    /// as they meet one.
    /// </summary>
    private int[] mGameType;
    /// <summary>
    /// Level each tile requires, as read by SetLevel from the country data.
    /// </summary>
    private byte[] mLevel;
    private OUINum[] mLevelLimite;
    private UISlider[] mDownloadBar;
    private UILabel[] mDownloadText;
    /// <summary>
    /// Seconds left during which Btn_OpenSlotList ignores taps. Send_MapInfo sets it to 1 and
    /// Update counts it down each frame.
    /// </summary>
    private float mDelayTime;
    /// <summary>
    /// Per-tile badge that is shown when RoleMgr.SaveTable holds an entry for the tile's game type.
    /// </summary>
    private GameObject[] mKeepSlot;
    private GameObject[] mJackPot;
    private OUINum[] mJpLottory;
    private GameObject[] mLobbyCoin;
    public float DelayTime { get { return mDelayTime; } set { mDelayTime = value; } }

    public int[] GameType { get { return mGameType; } }
    public eResData[] ResKind { get { return mResKind; } }
    public byte[] Level { get { return mLevel; } }
    public OUINum[] JpLottory
    {
        get { return mJpLottory; }
    }
    #region 資料處理

    private TUI_Game GetUI()
    {
        return (TUI_Game)base.UI;
    }

    #endregion

    #region Function
    /// <summary>
    /// Each block builds its array only while the field is still null, so a repeated call keeps the
    /// cached references. Child names come from ToString("D2"): i=0 gives "Game01" and i=1 gives
    /// "Game02", followed by the sub-path such as "/Icon_Background".
    /// </summary>
    protected override void Awake() {
        base.Awake();

        // Must come before the tile loop below, because OnUIClick is called on this UI.
        base.UI = GameInfo.UIMgr.GetUI(eUI.Game);

        // Game00 is not one of the two tiles, but it also gets a UIDragScrollView so drags that
        // start on it still reach the scroll view.
        transform.Find("Game00").gameObject.AddComponent<UIDragScrollView>();

        if (mGameType == null) mGameType = new int[2];
        if (mResKind == null) mResKind = new eResData[2];
        if (mLevel == null) mLevel = new byte[2];

        #region 遊戲ＧＯ陣列
        if (mGameAry == null) {
            mGameAry = new GameObject[2];
            for (int i = 0; i < mGameAry.Length; i++) {
                mGameAry[i] = transform.Find("Game" + (i + 1).ToString("D2")).gameObject;
                mGameAry[i].AddComponent<UIDragScrollView>();
                // Registers Button_Select with the tile index as payload; Button_Select casts that
                // payload back to int to pick the entry.
                base.UI.OnUIClick(mGameAry[i], Button_Select, i);
            }
        }
        #endregion

        #region 遊戲碰撞陣列
        // Reads mGameAry and its length, so this block has to run after the tile array is built.
        if (mGameBoxCollider == null) {
            mGameBoxCollider = new BoxCollider[2];
            for (int i = 0; i < mGameAry.Length; i++) {
                mGameBoxCollider[i] = mGameAry[i].GetComponent<BoxCollider>();
            }
        }
        #endregion

        #region 遊戲底圖
        if (mIcon_Background == null) {
            mIcon_Background = new UITexture[2];
            for (int i = 0; i < mIcon_Background.Length; i++) {
                mIcon_Background[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Icon_Background").GetComponent<UITexture>();
            }
        }
        #endregion

        #region 遊戲前圖
        if (mIcon_Foreground == null) {
            mIcon_Foreground = new UITexture[2];
            for (int i = 0; i < mIcon_Foreground.Length; i++) {
                mIcon_Foreground[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Icon_Foreground").GetComponent<UITexture>();
            }
        }
        #endregion

        #region 爆分特效
        if (mLoading1 == null) {
            mLoading1 = new OUILoading[2];
            for (int i = 0; i < mLoading1.Length; i++) {
                // OUILoading is added as a new component, not looked up, so each tile's Loading1,
                // Loading2 and Loading3 children get it here.
                mLoading1[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Loading1").gameObject.AddComponent<OUILoading>();
            }
        }
        #endregion

        #region 爆分特效
        if (mLoading2 == null) {
            mLoading2 = new OUILoading[2];
            for (int i = 0; i < mLoading2.Length; i++) {
                mLoading2[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Loading2").gameObject.AddComponent<OUILoading>();
            }
        }
        #endregion

        #region 爆分特效
        if (mLoading3 == null) {
            mLoading3 = new OUILoading[2];
            for (int i = 0; i < mLoading3.Length; i++) {
                mLoading3[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Loading3").gameObject.AddComponent<OUILoading>();
            }
        }
        #endregion

        #region 遊戲文字
        if (mText == null) {
            mText = new UILabel[2];
            for (int i = 0; i < mText.Length; i++) {
                mText[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Text").GetComponent<UILabel>();
            }
        }
        #endregion

        #region 下載進度條
        if (mDownloadBar == null) {
            mDownloadBar = new UISlider[2];
            for (int i = 0; i < mDownloadBar.Length; i++) {
                mDownloadBar[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/DownloadBar").GetComponent<UISlider>();
            }
        }
        #endregion

        #region 下載文字
        if (mDownloadText == null) {
            mDownloadText = new UILabel[2];
            for (int i = 0; i < mDownloadText.Length; i++) {
                // The label sits under DownloadBar, so hiding the bar in Update_Icon also hides
                // the percentage text.
                mDownloadText[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/DownloadBar/Label").GetComponent<UILabel>();
            }
        }
        #endregion

        #region 等級限制文字
        if (mLevelLimite == null) {
            mLevelLimite = new OUINum[2];
            for (int i = 0; i < mLevelLimite.Length; i++) {
                mLevelLimite[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Lock/LimiteNum").gameObject.AddComponent<OUINum>();
                // Starts as eNumKind.HIDE with value 0. SetLevel later writes the required level
                // only for locked tiles.
                mLevelLimite[i].Init(string.Empty, eNumKind.HIDE, 0);
            }
        }
        #endregion

        #region 遊戲Icon_Lock
        if (mIcon_Lock == null) {
            mIcon_Lock = new GameObject[2];
            for (int i = 0; i < mIcon_Lock.Length; i++) {
                mIcon_Lock[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Lock").gameObject;
                // The lock, the saved-table badge, the jackpot and the coin effect all start
                // hidden. SetLevel and the Update_ methods turn them on when the data calls for
                // it.
                mIcon_Lock[i].SetActive(false);
            }
        }
        #endregion

        #region 遊戲KeepSlot
        if (mKeepSlot == null) {
            mKeepSlot = new GameObject[2];
            for (int i = 0; i < mKeepSlot.Length; i++) {
                mKeepSlot[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/KeepSlot").gameObject;
                mKeepSlot[i].SetActive(false);
            }
        }
        #endregion

        #region JackPot
        if (mJpLottory == null) {
            mJpLottory = new OUINum[2];
            for (int i = 0; i < mJpLottory.Length; i++) {
                mJpLottory[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/JackPot/JackPotNum").gameObject.AddComponent<OUINum>();
                // Unlike the level number, the jackpot number is set up with the "JP" string,
                // eNumKind.ALL and 2.
                mJpLottory[i].Init("JP", eNumKind.ALL, 2);
            }
        }
        #endregion

        #region JackPot
        if (mJackPot == null) {
            mJackPot = new GameObject[2];
            for (int i = 0; i < mJackPot.Length; i++) {
                mJackPot[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/JackPot").gameObject;
                mJackPot[i].SetActive(false);
            }
        }
        #endregion

        #region mLobbyCoin
        if (mLobbyCoin == null) {
            mLobbyCoin = new GameObject[2];
            for (int i = 0; i < mLobbyCoin.Length; i++) {
                mLobbyCoin[i] = transform.Find("Game" + (i + 1).ToString("D2") + "/Effect_LobbyCoin").gameObject;
                mLobbyCoin[i].SetActive(false);
            }
        }
        #endregion
    }

    /// <summary>
    /// The countdown can undershoot zero, for example 0.01 - 0.016 = -0.006. That still counts as
    /// expired, because every check uses &gt; 0.
    /// </summary>
    protected override void Update()
    {
        if (DelayTime > 0f)
            DelayTime -= Time.deltaTime;
    }

    /// <summary>
    /// Refreshes the coin effect on both tiles, reading InfoAry for tiles whose jackpot is nonzero.
    /// </summary>
    public void Update_LobbyCoin() {
        for (int i = 0; i < 2; i++) {
            Update_LobbyCoin(i);
        }

    }

    /// <summary>
    /// The coin effect shows only when ShowGameKind is 1 and the jackpot for this tile's game type
    /// is nonzero. The child UIEF2 is then hidden for entries with ID 1 and shown for any other ID.
    /// In every other case the whole effect is hidden.
    /// </summary>
    public void Update_LobbyCoin(int iIndex) {
        if (GameInfo.RoleMgr.ShowGameKind != 1)
        {
            if (mLobbyCoin[iIndex] != null)
                mLobbyCoin[iIndex].SetActive(false);
            return;
        }

        if (GameInfo.JPMgr.Get_JP(GameType[iIndex]) != 0)
        {
            if (mLobbyCoin[iIndex] != null)
                mLobbyCoin[iIndex].SetActive(true);

            // Reads mGameInfoAry, so InfoAry must already be assigned whenever a jackpot is
            // nonzero.
            if (mGameInfoAry[iIndex].ID == 1)
            {
                if (mLobbyCoin[iIndex] != null)
                    mLobbyCoin[iIndex].transform.FindChild("UIEF2").gameObject.SetActive(false);
            }
            else
            {
                if (mLobbyCoin[iIndex] != null)
                    mLobbyCoin[iIndex].transform.FindChild("UIEF2").gameObject.SetActive(true);
            }

        }
        else
        {
            if (mLobbyCoin[iIndex] != null)
                mLobbyCoin[iIndex].SetActive(false);
        }
    }

    /// <summary>
    /// For each tile, the foreground fill is set to 1 or 0 from GameMgr.CheckGame, the text is
    /// cleared and the download bar is hidden. The badge, jackpot and coin effect are then
    /// refreshed.
    /// </summary>
    public void Update_Icon() {
        for (int i = 0; i < 2; i++) {
            // Returns rather than continues, so an empty tile 0 also leaves tile 1 untouched.
            if (mGameType[i] == 0) return;

            if (GameInfo.GameMgr.CheckGame(mGameType[i]))
                mIcon_Foreground[i].fillAmount = 1;
            else
                mIcon_Foreground[i].fillAmount = 0;

            mText[i].text = string.Empty;
            mDownloadText[i].text = string.Empty;
            mDownloadBar[i].gameObject.SetActive(false);

            Update_keepSlot(i);
            Update_JackPot(rLobbyJpKind.Show, i);

            Update_LobbyCoin(i);

        }
        
    }

    /// <summary>
    /// Shows the badge when any saved entry matches the tile's game type, whatever its save time.
    /// CheckHaveKeepSlot, by contrast, also drops expired entries. A null SaveTable leaves the
    /// badge as it was.
    /// </summary>
    private void Update_keepSlot(int vIndex)
    {

        if (GameInfo.RoleMgr.SaveTable == null) return;
        for (int i = 0; i < GameInfo.RoleMgr.SaveTable.Length; i++)
        {
            if (GameType[vIndex] == GameInfo.RoleMgr.SaveTable[i].SaveTableGameKind)
            {
                mKeepSlot[vIndex].SetActive(true);
                return;
            }
        }
        mKeepSlot[vIndex].SetActive(false);
    }

    /// <summary>
    /// Animates each tile's jackpot number toward the current value instead of setting it outright.
    /// </summary>
    public void UpdateLottory()
    {
        for (int i = 0; i < 2; i++)
        {
            Update_JackPot(rLobbyJpKind.Jump, i);
        }
    }
    /// <summary>
    /// Does nothing at all, leaving the jackpot display as it was, when JPMgr is null or
    /// ShowGameKind is not 1. A jackpot of 0 hides the panel. Otherwise Show writes the value at
    /// once, and Jump animates it.
    /// </summary>
    private void Update_JackPot(rLobbyJpKind vKind, int vIndex)
    {

        if (GameInfo.JPMgr == null) return;

        if (GameInfo.RoleMgr.ShowGameKind != 1) return;

        // The cast truncates the jackpot value to int; only a result of exactly 0 hides the panel.
        int i = (int)GameInfo.JPMgr.Get_JP(GameType[vIndex]);
        if (i == 0)
        {
            mJackPot[vIndex].SetActive(false);
        }
        else
        {
            mJackPot[vIndex].SetActive(true);
            if (vKind == rLobbyJpKind.Show)
                mJpLottory[vIndex].Value = (int)GameInfo.JPMgr.Get_JP(GameType[vIndex]);
            else if (vKind == rLobbyJpKind.Jump)
            {
                // Only game types 111 and 118 animate. Other types keep their last shown number,
                // although their panel is made visible.
                if (GameType[vIndex] != 111 && GameType[vIndex] != 118) return;
                int tFromValue = mJpLottory[vIndex].Value;
                int tToValue = (int)GameInfo.JPMgr.Get_JP(GameType[vIndex]);
                // Stops any running jump before starting the next one. Example: a shown value of
                // 5000 and a jackpot of 5200 start NumJumper2(5000, 5200, 60).
                mJpLottory[vIndex].StopNumJumper();
                mJpLottory[vIndex].NumJumper2(tFromValue, tToValue, 60);
                GameInfo.DebugMsg(string.Format("遊戲Kind:{0} - 目前數字 :{1} - 目標數字: {2} \n 時間: {3}", GameType[vIndex], tFromValue, tToValue,GameInfo.GameMgr.ServerTime.ToString()));
            }

        }

    }

    /// <summary>
    /// Applies download progress to the tile whose resource kind equals vGameType. Example: vNow 30
    /// and vTotal 120 give 0.25, so the fill becomes 0.25 and the text "25%". The bar stays visible
    /// until CheckGame reports the game present.
    /// </summary>
    public void Update_Icon(float vTotal, float vNow, eResData vGameType)
    {
        for (int i = 0; i < 2; i++)
        {
            // As in the other overload, an empty tile 0 ends the loop before tile 1 is checked.
            if (mGameType[i] == 0) return;
            if (vGameType != mResKind[i]) continue;

            float totalSize = vNow / vTotal;
            mIcon_Foreground[i].fillAmount = totalSize;
            mDownloadText[i].text = ((int)(totalSize * 100)).ToString() + "%";

            mDownloadBar[i].value = totalSize;
            mDownloadBar[i].gameObject.SetActive(!GameInfo.GameMgr.CheckGame(mGameType[i]));
        }
    }

    /// <summary>
    /// A tile is unlocked when the role's LV is at least the required level, or when ShowGameKind
    /// is 3. Example: required 12 and LV 8 store 12, place the number at x 120 because it has two
    /// digits, and show the lock. With IOSCheck set, the lock is hidden in every case, but the
    /// number value written above stays.
    /// </summary>
    private void SetLevel(int vIndex, int vGameType)
    {
        mLevel[vIndex] = GameInfo.DataMgr.Data_GameCountryData.GetLevelLimiteByGameKind((byte)vGameType);

        if (GameInfo.RoleMgr.LV >= mLevel[vIndex] || GameInfo.RoleMgr.ShowGameKind == 3)
        {
            mLevelLimite[vIndex].Value = 0;
            mIcon_Lock[vIndex].gameObject.SetActive(false);
        }
        else
        {
            mLevelLimite[vIndex].Value = mLevel[vIndex];
            if (mLevel[vIndex] >= 10)
                mLevelLimite[vIndex].transform.localPosition = new Vector3(120f, -180f, 0f);
            else
                mLevelLimite[vIndex].transform.localPosition = new Vector3(100f, -180f, 0f);
            mIcon_Lock[vIndex].gameObject.SetActive(true);
        }

        if (GameInfo.ClientSW.IOSCheck)
        {
            mIcon_Lock[vIndex].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expects at least two entries, because indexes 0 and 1 are read without checks. Level locks
    /// come first, then the game types and resource kinds, then layout and icons. Update_Icon runs
    /// last so that it sees the new game types.
    /// </summary>
    private void SetInfoAry(rGameSet[] vGameInfoAry)
    {
        mGameInfoAry = vGameInfoAry;

        for (int i = 0; i < 2; i++)
        {
            SetLevel(i, vGameInfoAry[i].GameType);
        }



        if (mGameInfoAry == null) return;

        mGameType[0] = vGameInfoAry[0].GameType;
        mGameType[1] = vGameInfoAry[1].GameType;

        mResKind[0] = vGameInfoAry[0].ResKind;
        mResKind[1] = vGameInfoAry[1].ResKind;

        int tType = 0;


        // A second game type of 0 means one entry. Example: types {111, 0} give tType 1, so only
        // tile 0 is laid out. If that entry's ID is not 2, SetTwoGame(false) hides tile 1 and
        // stretches tile 0's collider.
        if (mGameType[1] == 0)
            tType = 1;
        else
            tType = 2;

        if (tType == 2) {
            // The layout call runs once per entry, so the later entry wins. IDs {2, 1}, for
            // instance, run SetOneGame and then SetTwoGame.
            for (int i = 0; i < mGameInfoAry.Length; i++) {

                // An entry with ID 2 uses the full icon name and the tall single layout.
                if (mGameInfoAry[i].ID == 2) {
                    if (mIcon_Background[i] != null) {
                        if (mIcon_Background[i] != null) LoadIcon(i, mGameInfoAry[i].Icon, SetIcon);
                        SetOneGame();
                    }
                }
                else
                {
                    SetTwoGame();
                    // Other entries use the icon name with the "_s" suffix and the stacked
                    // two-tile layout.
                    if (mIcon_Background[i] != null && mIcon_Background[i] != null) LoadIcon(i, mGameInfoAry[i].Icon + "_s", SetIcon);
                }

            }
        }
        else {

            // In single mode only tile 0's icon is loaded. The ID picks the plain or the "_s" name
            // in the same way as in the two-entry branch.
            if (mIcon_Background[0] != null && mIcon_Background[0] != null)
            {
                if(mGameInfoAry[0].ID == 2)
                    LoadIcon(0, mGameInfoAry[0].Icon, SetIcon);
                else
                    LoadIcon(0, mGameInfoAry[0].Icon + "_s", SetIcon);
            }

            if (mGameInfoAry[0].ID == 2)
                SetOneGame();
            else
                SetTwoGame(false);
        }

        Update_Icon();
    }

    /// <summary>
    /// Centres tile 0 at y -20 with a 240x510 collider. SetGameObj(1) sizes its icons to 208x416,
    /// and tile 1 is hidden.
    /// </summary>
    private void SetOneGame() {
        int tIndex = 0;
        mGameAry[tIndex].transform.localPosition = new Vector3(0, -20);
        mGameAry[tIndex].transform.localScale = Vector3.one;
        mDownloadBar[tIndex].transform.localScale = Vector3.one;
        mGameBoxCollider[tIndex].size = new Vector3(240, 510);
        mGameBoxCollider[tIndex].center = new Vector3(0, 0);
        SetGameObj(1, tIndex);

        tIndex = 1;
        mGameAry[tIndex].SetActive(false);
        // Kind 3 ignores the index and always tunes the coin effect of tile 0, giving it up to
        // 1000 particles and turning on its UIEF4 child.
        SetGameObj(3, tIndex);
    }
    /// <summary>
    /// Stacks tile 0 at y 95 above tile 1 at y -130, with square 182x182 icons from kind 2. Kind 4
    /// then cuts the coin particles on both tiles to 10 and hides UIEF4.
    /// </summary>
    private void SetTwoGame(bool vShowSec = true) {
        int tIndex = 0;
        mGameAry[tIndex].transform.localPosition = new Vector3(0, 95);
        // The collider is set to 215x235 on the tile's centre after SetGameObj, and !vShowSec then
        // stretches it.
        mDownloadBar[tIndex].transform.localScale = new Vector3(1f, 1.5f);
        SetGameObj(2, tIndex);
        mGameBoxCollider[tIndex].size = new Vector3(215, 235);
        mGameBoxCollider[tIndex].center = new Vector3(0, 0);
        if (!vShowSec)
        {
            mGameBoxCollider[tIndex].size = new Vector3(240,1000);
            mGameBoxCollider[tIndex].center = new Vector3(0, -200);
        }

        tIndex = 1;
        // With vShowSec false, tile 1 is hidden but still moved and configured, so a later
        // SetTwoGame(true) only needs to show it again.
        mGameAry[tIndex].SetActive(vShowSec);
        mGameAry[tIndex].transform.localPosition = new Vector3(0, -130);
        SetGameObj(4, tIndex);
    }

    /// <summary>
    /// Kinds 1 and 2 size and place one tile's icons, bar, badge, jackpot, lock and coin effect,
    /// for the tall and the square layout. Kinds 3 and 4 only tune the coin particle effects. Any
    /// other kind does nothing.
    /// </summary>
    private void SetGameObj(byte iKind, int iIndex) {
        switch (iKind) {
            case 1:
                mIcon_Background[iIndex].GetComponent<UIWidget>().width = 208;
                mIcon_Background[iIndex].GetComponent<UIWidget>().height = 416;
                mIcon_Foreground[iIndex].GetComponent<UIWidget>().width = 208;
                mIcon_Foreground[iIndex].GetComponent<UIWidget>().height = 416;
                mDownloadBar[iIndex].transform.localScale = new Vector3(1, 1);
                mDownloadBar[iIndex].transform.localPosition = new Vector3(-100, -135);
                mKeepSlot[iIndex].transform.localScale = new Vector3(1, 1);
                mKeepSlot[iIndex].transform.localPosition = new Vector3(46, -150);
                mJackPot[iIndex].transform.localScale = new Vector3(1, 1);
                mJackPot[iIndex].transform.localPosition = new Vector3(-80, 185);
                mIcon_Lock[iIndex].transform.localPosition = new Vector3(0, -50);
                mLobbyCoin[iIndex].transform.localPosition = new Vector3(0, 0);
                mLobbyCoin[iIndex].transform.localScale = new Vector3(1, 1,1);
                break;
            case 2:
                mIcon_Background[iIndex].GetComponent<UIWidget>().width = 182;
                mIcon_Background[iIndex].GetComponent<UIWidget>().height = 182;
                mIcon_Foreground[iIndex].GetComponent<UIWidget>().width = 182;
                mIcon_Foreground[iIndex].GetComponent<UIWidget>().height = 182;
                mDownloadBar[iIndex].transform.localScale = new Vector3(0.8f, 1);
                mDownloadBar[iIndex].transform.localPosition = new Vector3(-79, -71);
                mKeepSlot[iIndex].transform.localScale = new Vector3(0.8f, 0.8f);
                mKeepSlot[iIndex].transform.localPosition = new Vector3(45, -45);
                mJackPot[iIndex].transform.localScale = new Vector3(0.8f, 0.8f);
                mJackPot[iIndex].transform.localPosition = new Vector3(-63, 77);
                mIcon_Lock[iIndex].transform.localPosition = new Vector3(0, 60);
                mLobbyCoin[iIndex].transform.localPosition = new Vector3(0, -87);
                mLobbyCoin[iIndex].transform.localScale = new Vector3(0.85f,0.9f,1);
                break;
            case 3:
                // The main module is a struct whose setters write through to the ParticleSystem,
                // so setting maxParticles on this local copy changes the effect.
                var main0 = mLobbyCoin[0].transform.FindChild("UIEF1").GetComponent<ParticleSystem>().main;
                main0.maxParticles = 1000;
                mLobbyCoin[0].transform.FindChild("UIEF1/UIEF4").gameObject.SetActive(true);
                break;
            case 4:
                for (int i = 0; i < 2; i++)
                {
                    var main = mLobbyCoin[i].transform.FindChild("UIEF1").GetComponent<ParticleSystem>().main;
                    main.maxParticles = 10;
                    mLobbyCoin[i].transform.FindChild("UIEF1/UIEF4").gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Background and foreground receive the same texture, so the foreground's fillAmount reveals
    /// the loaded or downloaded part over the background.
    /// </summary>
    private void SetIcon(int vIndex, UnityEngine.Texture vTex) {
        if (mIcon_Background[vIndex] != null) mIcon_Background[vIndex].mainTexture = vTex;
        if (mIcon_Foreground[vIndex] != null) mIcon_Foreground[vIndex].mainTexture = vTex;
    }

    /// <summary>
    /// A null or empty name does nothing. The coroutine runs on GameInfo.CoroutineMgr rather than
    /// on this component, with the material fixed as "Mat_Game" under the language's Lobby/Mats
    /// folder.
    /// </summary>
    private void LoadIcon(int vIndex, string vIconName, EVT_SetTex2 vCallback) {
        if (vIconName == null || vIconName == string.Empty) return;
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(tPath, "Mat_Game", vIconName, vIndex, vCallback));
    }

    /// <summary>
    /// The cache in mList is checked by texture name only, before any load is started. On a miss,
    /// the coroutine waits for DataMgr.LoadTexture to fill tObject. A texture that loads is added
    /// to TexPool and passed to the callback; a failed load calls nothing and caches nothing.
    /// tObject is disposed on both paths.
    /// </summary>
    protected virtual IEnumerator LoadTexture(string vPath, string vMatName, string vTexName, int vIndex, EVT_SetTex2 vCallback) {
        TResObject tObject = new TResObject();

        Texture tTex = mList.GetTex(vTexName);

        if (tTex != null) {
            if (vCallback != null) vCallback(vIndex, tTex);

            tObject.Dispose();
            tObject = null;
            yield break;
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine
        (GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTexName, tObject));

        tTex = tObject.Obj as Texture;

        if (tTex != null) {
            mList.TexPool.Add(new rTex(vTexName, tTex));
            if (vCallback != null) vCallback(vIndex, tTex);
        }

        tObject.Dispose();
        tObject = null;
        yield break;
    }

    #endregion
    #region 下載

    /// <summary>
    /// The payload is the tile index registered in Awake. Game type 0 and type 3 do nothing, 110 to
    /// 123 take the slot path, and 10 to 20 plus 201 take the table-game path. Any other type is
    /// ignored.
    /// </summary>
    private void Button_Select(object vObject)
    {
        int index = (int)vObject;
        int vGameType = mGameInfoAry[index].GameType;
        if (vGameType == 0) return;
        switch (vGameType)
        {
            case 3:
                break;
            case 110:
            case 111:
            case 112:
            case 113:
            case 114:
            case 115:
            case 116:
            case 117:
            case 118:
            case 119:
            case 120:
            case 121:
            case 122:
            case 123:
                Btn_OpenSlotList(vGameType);
                break;
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15: //million
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 201: //stock
                Button_OpenTableGame(vGameType);
                break;
        }

    }
    #endregion

    #region  Slot
    /// <summary>
    /// The checks run in a fixed order: level, then download, then the delay, then saved tables,
    /// and only after that the request for table info. A missing game 110 opens a download dialog
    /// with cancel, while other missing games start downloading at once.
    /// </summary>
    private void Btn_OpenSlotList(object vObject)
    {
        if(!CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1f);
            return;
        }

        if ((int)vObject == 110)
        {
            if (!GameInfo.GameMgr.CheckGame((int)vObject))
            {
                GameInfo.UIMgr.OpenUI<rUI_Download>(eUI.Download, new rUI_Download(string.Empty, Const_Common.GetDataString(60273),
                    (eResData)vObject, GameInfo.GameMgr.EVT_Download_Game, GameInfo.GameMgr.EVT_Download_Cancel));
                return;
            }
        }
        else
        {
            if (!GameInfo.GameMgr.CheckGame((int)vObject))
            {
                GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
                return;
            }
        }

        // This comes after the download checks, so download prompts still appear while the
        // one-second delay is running.
        if (DelayTime > 0f) return;

        // When a live saved table exists, the resume dialog takes over. Its Cancel button later
        // continues to GetMapInfo.
        if (CheckHaveKeepSlot((int)vObject)) return;

        GetMapInfo((int)vObject);
    }

    /// <summary>
    /// Nothing is sent when the player is not logged in or when any of the game type, region or
    /// table is 0. The packet is a byte game type, a ushort region, a ushort table, then the
    /// abandon byte.
    /// </summary>
    private void Send_IntoTable(int vGameType, ushort vRegID, ushort vTableID, byte vAbandonGameID)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer tBuffer = new ByteArrayBuffer();
        if (vGameType == 0)
        {
            return;
        }
        if (vRegID == 0)
        {
            return;
        }
        if (vTableID == 0)
        {
            return;
        }

        tBuffer.WriteByte((byte)vGameType);
        tBuffer.WriteUShort(vRegID);
        tBuffer.WriteUShort(vTableID);
        tBuffer.WriteByte(vAbandonGameID);

        GameInfo.NetMgr.SendMessage((byte)rProtocol.LOBBY, (byte)LOBBY.INTO_TABLE, tBuffer);
    }
    #endregion

    #region openGame
    /// <summary>
    /// Performs the same level and download checks as the slot path, without the delay or
    /// saved-table steps. Guests (VIPLevel 0) send ENTERGAME_CHECK with an empty buffer. Others
    /// send the byte 2 with an enter message chosen per game: Sicbo observes, DZPoker checks, Stock
    /// enters a room, and the rest use BJ_ENTER.ENTER_ROOM.
    /// </summary>
    private void Button_OpenTableGame(object vObject)
    {
        if (!CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1f);
            return;
        }

        if (!GameInfo.GameMgr.CheckGame((int)vObject))
        {
            GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
            return;
        }
        ByteArrayBuffer tBuffer = new ByteArrayBuffer();
        int i = GetNetPro((int)vObject);

        // An unmapped kind only logs a debug message before the send below.
        if (i == 0) GameInfo.DebugMsg(string.Format("vNetPro Error: {0}",(int)vObject));

        if (GameInfo.RoleMgr.Base.VIPLevel == 0)
            GameInfo.NetMgr.SendMessage((byte)i, (byte)CL_ENTER.ENTERGAME_CHECK, tBuffer);
        else
        {
            byte tKind = 2;
            tBuffer.WriteByte(tKind);

            if ((int)vObject == 13) //Sicbo
                GameInfo.NetMgr.SendMessage((byte)i, (byte)SB_ENTER.OBSERVE, tBuffer);
            else if ((int)vObject == 19) //DZPoker
                GameInfo.NetMgr.SendMessage((byte)i, (byte)CL_ENTER.ENTERGAME_CHECK, tBuffer);
            else if ((int)vObject == 201) //Stock
                GameInfo.NetMgr.SendMessage((byte)i, (byte)CS_EnterGame.EnterRoom, tBuffer);
            else
                GameInfo.NetMgr.SendMessage((byte)i, (byte)BJ_ENTER.ENTER_ROOM, tBuffer);
        }
    }

    /// <summary>
    /// Maps table-game kinds to the protocol byte used by Button_OpenTableGame. For example, 13
    /// gives SBA and 201 gives CF. Any kind not listed returns 0.
    /// </summary>
    private int GetNetPro(int vGameKind)
    {
        switch (vGameKind)
        {
            case 10:
                return (int)rProtocol.BJ;
            case 11:
                return (int)rProtocol.BA;
            case 12:
                return (int)rProtocol.NN;
            case 13:
                return (int)rProtocol.SBA;
            case 15:
                return (int)rProtocol.LHH;
            case 17:
                return (int)rProtocol.SG;
            case 14:
                return (int)rProtocol.LONGHU;
            case 16:
                return (int)rProtocol.RED7;
            case 18:
                return (int)rProtocol.LGG;
            case 19:
                return (int)rProtocol.CL;
            case 20:
                return (int)rProtocol.CLASSICSLOTS;
            case 201:
                return (int)rProtocol.CF;
        }
        return 0;

    }

    /// <summary>
    /// Uses the same bypasses as SetLevel, namely ShowGameKind 3 and IOSCheck, so a tap is refused
    /// only where the lock icon can show. Example: LV 5 against a limit of 8 returns false.
    /// </summary>
    private bool CheckLevel(int vGameKind)
    {
        if (GameInfo.RoleMgr.ShowGameKind == 3) return true;
        if (GameInfo.ClientSW.IOSCheck) return true;
        if (GameInfo.RoleMgr.LV < GameInfo.DataMgr.Data_GameCountryData.GetLevelLimiteByGameKind((byte)vGameKind)) return false;
        return true;
    }
    #endregion

    #region MapInfo

    /// <summary>
    /// Guests are sent straight to GUEST_LOBBY_GOPLAY. In experience mode, a RegKind of 0 shows an
    /// error, and the Classic and Manual kinds ask for an experience table in region 1 without
    /// setting the delay. Every other case blocks taps for 1 second and asks for table info in
    /// region 1.
    /// </summary>
    private void Send_MapInfo(int vGameType)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            Send_GuestPlay((byte)vGameType);
            return;
        }
        // The result is used only to show an error when the Game UI is not registered.
        TUI_Game ui_Game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (ui_Game == null)
        {
            GameInfo.BubbleMsgMgr.AddMsg("Error Game1", "[FFFF00]", 1f);
            return;
        }

        if (GameInfo.RoleMgr.ShowGameKind == (int)eShowGameKindType.Exper)
        {
            rGameCountryData vData = GameInfo.DataMgr.Data_GameCountryData.GetDataByGameKind((byte)vGameType);
            if (vData.RegKind == 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg("Error Game2", "[FFFF00]", 1f);
                return;
            }

            if (vData.RegKind == (int)eRegKindType.Classic || vData.RegKind == (int)eRegKindType.Manual)
            {
                Send_ExperienceTableInfo((byte)vGameType, 1);
                return;
            }

        }

        DelayTime = 1f;
        Send_TableInfo((byte)vGameType, 1);
    }

    private void Send_GuestPlay(byte vGameType)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer tBuffer = new ByteArrayBuffer();

        tBuffer.WriteByte(vGameType);

        GameInfo.NetMgr.SendMessage((byte)rProtocol.LOBBY, (byte)LOBBY.GUEST_LOBBY_GOPLAY, tBuffer);
    }

    /// <summary>
    /// Packet: byte game type, then ushort region ID, sent as LOBBY.TABLE_INFO.
    /// </summary>
    public void Send_TableInfo(byte vGameType, ushort vRegID)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer tBuffer = new ByteArrayBuffer();

        tBuffer.WriteByte(vGameType);
        tBuffer.WriteUShort(vRegID);

        GameInfo.NetMgr.SendMessage((byte)rProtocol.LOBBY, (byte)LOBBY.TABLE_INFO, tBuffer);
    }
    /// <summary>
    /// Same layout as Send_TableInfo, sent as LOBBY.EXPERIENCE_INTO_TABLE.
    /// </summary>
    public void Send_ExperienceTableInfo(byte vGameType, ushort vRegID)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer tBuffer = new ByteArrayBuffer();

        tBuffer.WriteByte(vGameType);
        tBuffer.WriteUShort(vRegID);

        GameInfo.NetMgr.SendMessage((byte)rProtocol.LOBBY, (byte)LOBBY.EXPERIENCE_INTO_TABLE, tBuffer);

    }

    /// <summary>
    /// Game kind 117 skips the lobby table request and talks to the LONGHU4 protocol with an empty
    /// buffer: ENTER_CHECK for guests and ENTER_ROOM for others. Every other kind goes through
    /// Send_MapInfo.
    /// </summary>
    private void GetMapInfo(int vGameKind)
    {
        if(vGameKind == 117) //金蛇
        {
            ByteArrayBuffer tBuffer = new ByteArrayBuffer();
            if (GameInfo.RoleMgr.VIPLevel == 0)
                GameInfo.NetMgr.SendMessage((byte)rProtocol.LONGHU4, (byte)LONG4.ENTER_CHECK, tBuffer);
            else
                GameInfo.NetMgr.SendMessage((byte)rProtocol.LONGHU4, (byte)LONG4.ENTER_ROOM, tBuffer);
        }
        else
        {
            Send_MapInfo(vGameKind);
        }


    }

    #endregion

    #region 有無暫存
    /// <summary>
    /// The first entry for this game type that is still live opens the resume dialog and returns
    /// true, which stops normal entry. Expired entries are skipped and the search goes on.
    /// </summary>
    private bool CheckHaveKeepSlot(int vGameType)
    {
        if (GameInfo.RoleMgr.SaveTable == null) return false;
        for (int i = 0; i < GameInfo.RoleMgr.SaveTable.Length; i++)
        {
            if (vGameType == GameInfo.RoleMgr.SaveTable[i].SaveTableGameKind)
            {
                if (CheckKeepSlotData(GameInfo.RoleMgr.SaveTable[i]))
                {
                    AskIntoKeepSlot(GameInfo.RoleMgr.SaveTable[i], i);
                    return true;
                }
            }
        }
        return false;
    }

    private bool CheckKeepSlotData(rSaveTable iTable)
    {
        // ToOADate gives the server time as fractional days, the same scale SaveTime is compared
        // on here.
        double tTemp = GameInfo.GameMgr.ServerTime.ToOADate();
        if (iTable.SaveTime == 0f) return false;
        // An entry is live only while SaveTime is nonzero and not yet passed. Example: SaveTime
        // 45000.5 against a server value of 45000.25 is still live.
        if (iTable.SaveTime < tTemp) return false;
        return true;
    }
    /// <summary>
    /// 詢問進入暫存轉輪
    /// </summary>
    private void AskIntoKeepSlot(rSaveTable vSaveTable, int vIndex)
    {
        // Builds the prompt text from the slot name, the region padded to two digits and the table
        // padded to three. Region 3 and table 7 give "03-007". The save time follows on a new
        // line.
        string tName = Const_Common.GetSlotName(vSaveTable.SaveTableGameKind);
        tName = tName + " " + vSaveTable.SaveTableRegID.ToString("00") + "-" + vSaveTable.SaveTableID.ToString("000") + Const_Common.GetDataString(40030);
        tName = tName + "\n[FFFF00]" + Const_Common.GetDataString(40031) + vSaveTable.SaveTime.ToDateTime().ToString("MM/dd HH:mm)");
        // Passes the SaveTable index as payload so that Confirm and Cancel both read the same
        // saved row.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(40032),
            tName ,
            vIndex, Button_Confirm, Button_Cancel));
    }


    /// <summary>
    /// Re-reads SaveTable at the stored index, so the table must not change while the dialog is
    /// open. Entry needs the game to be downloaded, and the request is sent through Send_IntoTable
    /// with abandon byte 3.
    /// </summary>
    private void Button_Confirm(object vObject)
    {

        int tIndex = (int)vObject;
        rSaveTable temp = new rSaveTable();
        temp = GameInfo.RoleMgr.SaveTable[tIndex];
        if (!GameInfo.GameMgr.CheckGame(temp.SaveTableGameKind))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(40033), "[FFFF00]", 1f);
            return;
        }
        Send_IntoTable(temp.SaveTableGameKind, temp.SaveTableRegID, temp.SaveTableID, 3);
    }
    /// <summary>
    /// Goes straight to GetMapInfo, which skips both CheckHaveKeepSlot and the delay gate, so the
    /// resume prompt does not reappear. The dialog is then closed.
    /// </summary>
    private void Button_Cancel(object vObject)
    {

        int tIndex = (int)vObject;
        GetMapInfo(GameInfo.RoleMgr.SaveTable[tIndex].SaveTableGameKind);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    #endregion
}
