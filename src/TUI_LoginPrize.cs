/*
 * Shows a consecutive-login reward board. BuildUI loads the lobby panel, binds 31 day blocks and
 * four prize columns, and clones the frame lamps. LoadAndSetting then reads the player's section
 * and day count from the role and data tables. Update_Show starts DelayShow, which paints past,
 * current and future days, stamps today and selects it through Button_Block. Button_Block fills
 * the prize columns and starts LoadIcon through Load. mIsLoading is shared by Load, LoadIcon and
 * Button_Block, so only one icon load runs and block clicks wait for it.
 */
using LanmeLor.Memory;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TUI_LoginPrize : TUI_Base
{
    private GameObject mPanel_LoginPrize;
    private GameObject mContainer_Block;
    private GameObject mContainer_Center;

    private UILabel mTitle;

    /// <summary>
    /// Per-column widgets, indexed 0 to mTotalPrzieNum - 1 (Prize1 to Prize4 in the panel). An
    /// entry stays null when the panel lacks that child, so each use below checks it.
    /// </summary>
    private UILabel[] mPValue;
    private UILabel[] mPrizeName;
    private UITexture[] mPrize;
    private UISprite[] mGetIcon;
    private OUILoading[] mPLoading;

    private UILabel mPValue1;
    private UILabel mPValue2;
    private UILabel mPValue3;
    private UILabel mPrizeName1;
    private UILabel mPrizeName2;
    private UILabel mPrizeName3;
    private UITexture mPrize1;
    private UITexture mPrize2;
    private UITexture mPrize3;
    private UISprite mGetIcon1;
    private UISprite mGetIcon2;
    private UISprite mGetIcon3;
    private OUILoading mPLoading1;
    private OUILoading mPLoading2;
    private OUILoading mPLoading3;

    /// <summary>
    /// One background sprite per day cell, Block01 to Block31. Index i is day i + 1 and is also the
    /// value Button_Block receives.
    /// </summary>
    private UISprite[] mBlockAry;
    /// <summary>
    /// All UISprites under Frame_LightOn and Frame_LightOut, clones included. Update_LightPos swaps
    /// their positions pairwise by index.
    /// </summary>
    private UISprite[] mLightOn;
    private UISprite[] mLightOut;

    /// <summary>
    /// Clear stamps over days already passed. They are hidden in BuildUI and revealed by DelayShow.
    /// </summary>
    private UISprite[] mClearAry;

    /// <summary>
    /// Reward row per day, filled by LoadAndSetting for the first mDayCount slots only. Later slots
    /// stay null, which is why Button_Block refuses indices at or past mDayCount.
    /// </summary>
    private rKeepLogInItem[] mPrizeAry;

    private bool mIsLoading;
    /// <summary>
    /// Currently selected day. It starts at 0, so the first Button_Block call recolours block 0 as
    /// the previous selection.
    /// </summary>
    private int mNowIndex;
    private int mSection;
    private int mDayCount;
    /// <summary>
    /// Seconds left until the lamps swap again; it is reset to 0.5 after each swap.
    /// </summary>
    private float mLightCGTime;

    /// <summary>
    /// Base id for the panel's data strings. +0 is the title prefix, +1 the title used when no
    /// period row exists, and +2 to +5 the four prize column headers.
    /// </summary>
    public int String_Num = 45801;
    /// <summary>
    /// Number of prize columns. GetItemID and GetItemNum map columns 0-3 to ItemID1-4 and
    /// ItemNum1-4.
    /// </summary>
    private const int mTotalPrzieNum = 4;

    public TUI_LoginPrize(TUIMgr vUIMgr
        , eUI vUI
        , string vUIName
        , eCamera vCameraKind
        , int vDepth
        , int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_LoginPrize = null;
        mContainer_Block = null;
        mContainer_Center = null;
        mTitle = null;
        if (mPValue != null)
        {
            for (int i = 0; i < mPValue.Length; i++)
            {
                mPValue[i] = null;
            }
            mPValue = null;
        }
        if (mPrizeName != null)
        {
            for (int j = 0; j < mPrizeName.Length; j++)
            {
                mPrizeName[j] = null;
            }
            mPrizeName = null;
        }
        if (mPrize != null)
        {
            for (int i = 0; i < mPrize.Length; i++)
            {
                mPrize[i] = null;
            }
            mPrize = null;
        }
        if (mGetIcon != null)
        {
            for (int i = 0; i < mGetIcon.Length; i++)
            {
                mGetIcon[i] = null;
            }
            mGetIcon = null;
        }
        if (mPLoading != null)
        {
            for (int i = 0; i < mPLoading.Length; i++)
            {
                mPLoading[i] = null;
            }
            mPLoading = null;
        }
        mBlockAry = null;
        mLightOn = null;
        mLightOut = null;
        mPrizeAry = null;
        mClearAry = null;
    }
    //------------------------------------------------------
    public string Title
    {
        get
        {
            return mTitle.text;
        }
        set
        {
            SetTitle(value);
        }
    }
    public int Section
    {
        get
        {
            return mSection;
        }
        set
        {
            SetSection(value);
        }
    }
    public int DayCount
    {
        get
        {
            return mDayCount;
        }
        set
        {
            SetDayCount(value);
        }
    }
    //------------------------------------------------------
    public override void CloseUI()
    {
        mPanel_LoginPrize = null;
        mContainer_Block = null;
        mContainer_Center = null;

        mTitle = null;

        if (mPValue != null)
        {
            for (int i = 0; i < mPValue.Length; i++)
            {
                mPValue[i] = null;
            }
            mPValue = null;
        }
        if (mPrizeName != null)
        {
            for (int j = 0; j < mPrizeName.Length; j++)
            {
                mPrizeName[j] = null;
            }
            mPrizeName = null;
        }
        if (mPrize != null)
        {
            for (int i = 0; i < mPrize.Length; i++)
            {
                mPrize[i] = null;
            }
            mPrize = null;
        }
        if (mGetIcon != null)
        {
            for (int i = 0; i < mGetIcon.Length; i++)
            {
                mGetIcon[i] = null;
            }
            mGetIcon = null;
        }
        if (mPLoading != null)
        {
            for (int i = 0; i < mPLoading.Length; i++)
            {
                mPLoading[i] = null;
            }
            mPLoading = null;
        }
        mBlockAry = null;
        mLightOn = null;
        mLightOut = null;
        mPrizeAry = null;
        mClearAry = null;

        base.CloseUI();
    }
    //------------------------------------------------------
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        // The overlay stays up until the end of this coroutine, after LoadAndSetting has started
        // the day animation.
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vPath = Const_Common.GetLobbyBundle();

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_LoginPrize", vObject));

        mPanel_LoginPrize = vObject.Obj as GameObject;
        if (mPanel_LoginPrize != null)
        {
            AddToBone(mPanel_LoginPrize, string.Empty, eBone.Orginal);

            // Sized for 31 day blocks. The panel needs Block01 to Block31, each with Background
            // and Clear children, or GetComponent is called on a null Find result.
            mBlockAry = new UISprite[31];
            mPrizeAry = new rKeepLogInItem[31];
            mClearAry = new UISprite[31];

            mContainer_Block = FindChild("Panel_LoginPrize/Container_Block");
            mContainer_Center = FindChild("Panel_LoginPrize/Container_Center");

            for (int i = 0; i < mBlockAry.Length; i++)
            {
                // ToString("D2") zero-pads the day number, so i = 0 finds Block01 and i = 30 finds
                // Block31.
                mBlockAry[i] = mContainer_Block.transform.Find("Block" + (i + 1).ToString("D2") + "/Background").GetComponent<UISprite>();
            }

            for (int i = 0; i < mClearAry.Length; i++)
            {
                mClearAry[i] = mContainer_Block.transform.Find("Block" + (i + 1).ToString("D2") + "/Clear").GetComponent<UISprite>();
                mClearAry[i].gameObject.SetActive(false);
            }

            mPValue = new UILabel[mTotalPrzieNum];
            mPrize = new UITexture[mTotalPrzieNum];
            mGetIcon = new UISprite[mTotalPrzieNum];
            mPLoading = new OUILoading[mTotalPrzieNum];
            mPrizeName = new UILabel[mTotalPrzieNum];

            for (int i = 0; i < mTotalPrzieNum; i++)
            {
                if (mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Value") != null)
                {
                    mPValue[i] = mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Value").GetComponent<UILabel>();
                }
                if (mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Icon/Texture") != null)
                {
                    mPrize[i] = mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Icon/Texture").GetComponent<UITexture>();
                }
                if (mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/GetIcon") != null)
                {
                    mGetIcon[i] = mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/GetIcon").GetComponent<UISprite>();
                }
                if (mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Icon/Loading") != null)
                {
                    // The loading indicator is added here as a new component rather than fetched
                    // from the prefab.
                    mPLoading[i] = mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/Icon/Loading").gameObject.AddComponent<OUILoading>();
                }
                if (mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/ItemName") != null)
                {
                    mPrizeName[i] = mContainer_Center.transform.Find("Prize" + (i + 1).ToString() + "/ItemName").GetComponent<UILabel>();
                }
            }

            mTitle = FindChild("Panel_LoginPrize/Title/Value").GetComponent<UILabel>();

            SetWords();

            OnUIClick("Panel_LoginPrize/Button_Back", Button_Back);
            OnUIClick("Panel_LoginPrize/Container_Center/Button_Request", Button_Request);

            for (int i = 0; i < mBlockAry.Length; i++)
            {
                // The clickable object is the block's parent. i is passed as the click payload and
                // is cast back to int in Button_Block.
                OnUIClick(mBlockAry[i].transform.parent.gameObject, Button_Block, i);
            }

            SetLightFrame();
        }

        LoadAndSetting();

        SetEventMask(mPanel_LoginPrize);

        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Fills the four column headers from the data strings String_Num + 2 to + 5. LangKind 2 gets a
    /// wider title label.
    /// </summary>
    private void SetWords()
    {
        UILabel tLabel = null;

        tLabel = mContainer_Center.transform.Find("Prize1/Title").GetComponent<UILabel>();
        tLabel.text = Const_Common.GetDataString(String_Num + 2);

        tLabel = mContainer_Center.transform.Find("Prize2/Title").GetComponent<UILabel>();
        tLabel.text = Const_Common.GetDataString(String_Num + 3);

        tLabel = mContainer_Center.transform.Find("Prize3/Title").GetComponent<UILabel>();
        tLabel.text = Const_Common.GetDataString(String_Num + 4);

        tLabel = mContainer_Center.transform.Find("Prize4/Title").GetComponent<UILabel>();
        tLabel.text = Const_Common.GetDataString(String_Num + 5);

        if (GameInfo.LangKind == 2)
        {
            mTitle.width = 570;
        }
    }
    //------------------------------------------------------
    public override void Update()
    {
        base.Update();

        Update_LightPos();
    }
    //------------------------------------------------------
    private void Update_LightPos()
    {
        if (mLightOn == null || mLightOut == null)
        {
            return;
        }

        mLightCGTime -= Time.deltaTime;

        if (mLightCGTime < 0)
        {
            for (int i = 0; i < mLightOn.Length; i++)
            {
                if (i >= mLightOut.Length)
                {
                    break;
                }
                Vector3 tPos = mLightOn[i].transform.position;
                mLightOn[i].transform.position = mLightOut[i].transform.position;
                mLightOut[i].transform.position = tPos;
            }
            mLightCGTime = 0.5f;
        }
    }
    //------------------------------------------------------
    public void Update_Show()
    {
        int tIndex = GetDataIndex(mSection);
        if (tIndex == -1)
        {
            return;
        }

        GameInfo.CoroutineMgr.StartCoroutine(DelayShow());
    }
    //------------------------------------------------------
    private string GetTitleStr(int vSection)
    {
        string tStr = string.Empty;

        int count = GameInfo.DataMgr.Data_KeepLogInTime.GetCount();
        for (int i = 0; i < count; i++)
        {
            rKeepLogInTime data = GameInfo.DataMgr.Data_KeepLogInTime.GetDataByIndex(i);
            if (data.Kind != vSection)
            {
                continue;
            }

            string month1 = "[FFFF00]" + data.BeginTime.ToDateTime().Month.ToString("00");
            string day1 = "[FFFF00]" + data.BeginTime.ToDateTime().Day.ToString("00");
            string month2 = "[FFFF00]" + data.EndTime.ToDateTime().Month.ToString("00");
            string day2 = "[FFFF00]" + data.EndTime.ToDateTime().Day.ToString("00");
            // LangKind 1 puts the 月 and 日 characters after month and day; every other kind uses
            // MM/DD.
            if (GameInfo.LangKind == 1)
            {
                tStr = string.Format("[FFFFFF]{0}：[FFFF00]{1}月{2}日[FFFFFF]~[FFFF00]{3}月{4}日"
                    , Const_Common.GetDataString(String_Num)
                    , month1, day1
                    , month2, day2);
            }
            else
            {
                tStr = string.Format("[FFFFFF]{0}：[FFFF00]{1}/{2}[FFFFFF]~[FFFF00]{3}/{4}"
                    , Const_Common.GetDataString(String_Num)
                    , month1, day1
                    , month2, day2);
            }
            return tStr;
        }

        // With no row for the section, the fallback string replaces the date range.
        return Const_Common.GetDataString(String_Num + 1);
    }
    //------------------------------------------------------
    private int GetDayCount(int vSection)
    {
        int count = GameInfo.DataMgr.Data_KeepLogInTime.GetCount();
        for (int i = 0; i < count; i++)
        {
            rKeepLogInTime data = GameInfo.DataMgr.Data_KeepLogInTime.GetDataByIndex(i);
            if (data.Kind != vSection)
            {
                continue;
            }
            return data.MaxIndex;
        }
        return 0;
    }
    //------------------------------------------------------
    private int GetDataIndex(int vSection)
    {
        int count = GameInfo.DataMgr.Data_KeepLogInItem.GetCount();
        for (int i = 0; i < count; i++)
        {
            if (GameInfo.DataMgr.Data_KeepLogInItem.GetDataByIndex(i).Kind != vSection)
            {
                continue;
            }
            return i;
        }
        return -1;
    }
    //------------------------------------------------------
    private bool CheckReceive(int vIdx, byte vKind = 0)
    {
        byte tLogin = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);
        if (vIdx > tLogin)
        {
            return false;
        }
        if (vKind == 1)
        {
            if (GameInfo.RoleMgr.VIPLevel <= 3)
            {
                return false;
            }
        }
        else if (vKind == 2)
        {
            if (GameInfo.RoleMgr.VIPLevel <= 4)
            {
                return false;
            }
        }
        return true;
    }
    //------------------------------------------------------
    private void SetLightFrame()
    {
        GameObject tLightOn = FindChild("Panel_LoginPrize/Frame_LightOn/LightOn").gameObject;
        // 28 side lamps: i 0-13 on the left at x -390 and i 14-27 on the right at x 390. Each
        // column runs from y 140 down to -211.
        for (int i = 0; i < (mBlockAry.Length - 3); i++)
        {
            GameObject tObject = GameObject.Instantiate(tLightOn) as GameObject;
            tObject.name = tLightOn.name;
            tObject.transform.parent = tLightOn.transform.parent;

            float x = -390.0f;
            float y = 167.0f - (i + 1) * 27;
            if (i >= 14)
            {
                x = +390.0f;
                y = 167.0f - (i + 1 - 14) * 27;
            }
            tObject.transform.localPosition = new Vector3(x, y, 0.0f);
            tObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            tObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // 61 lamps: i 0-29 on the top row from x -364 to 390, and i 30-60 on the bottom row from x
        // -390 to 390.
        for (int i = 0; i < 61; i++)
        {
            GameObject tObject = GameObject.Instantiate(tLightOn) as GameObject;
            tObject.name = tLightOn.name;
            tObject.transform.parent = tLightOn.transform.parent;

            float x = -390 + (i + 1) * 26;
            float y = 167.0f;
            if (i >= 30)
            {
                x = -390 + (i - 30) * 26;
                y = -238.0f;
            }
            tObject.transform.localPosition = new Vector3(x, y, 0.0f);
            tObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            tObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        GameObject tLightOut = FindChild("Panel_LoginPrize/Frame_LightOut/LightOut").gameObject;
        // 29 side lamps shifted down by 13.5: left i 0-13 run from y 126.5 to -224.5, right i
        // 14-28 from y 153.5 to -224.5.
        for (int i = 0; i < (mBlockAry.Length - 2); i++)
        {
            GameObject tObject = GameObject.Instantiate(tLightOut) as GameObject;
            tObject.name = tLightOut.name;
            tObject.transform.parent = tLightOut.transform.parent;

            float x = -390.0f;
            float y = 167.0f - 13.5f - (i + 1) * 27;
            if (i >= 14)
            {
                x = +390.0f;
                y = 167.0f - 13.5f - (i - 14) * 27;
            }
            tObject.transform.localPosition = new Vector3(x, y, 0.0f);
            tObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            tObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // 60 lamps shifted right by 13, with x running from -377 to 377 on both top and bottom
        // rows.
        for (int i = 0; i < 60; i++)
        {
            GameObject tObject = GameObject.Instantiate(tLightOut) as GameObject;
            tObject.name = tLightOut.name;
            tObject.transform.parent = tLightOut.transform.parent;

            float x = -390 + 13 + i * 26;
            float y = 167.0f;
            if (i >= 30)
            {
                x = -390 + 13 + (i - 30) * 26;
                y = -238.0f;
            }
            tObject.transform.localPosition = new Vector3(x, y, 0.0f);
            tObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            tObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // Collected only after cloning, so the arrays include every copy made above.
        mLightOn = FindChild("Panel_LoginPrize/Frame_LightOn").GetComponentsInChildren<UISprite>();
        mLightOut = FindChild("Panel_LoginPrize/Frame_LightOut").GetComponentsInChildren<UISprite>();

        mLightCGTime = 0.5f;
    }
    //------------------------------------------------------
    private void SetTitle(string vTitle)
    {
        if (mTitle != null)
        {
            mTitle.text = vTitle;
        }
    }
    //------------------------------------------------------
    private void SetSection(int vSection)
    {
        mSection = vSection;
    }
    //------------------------------------------------------
    private void SetDayCount(int vDayCount)
    {
        mDayCount = vDayCount;
    }
    //------------------------------------------------------
    private void LoadAndSetting()
    {
        Section = GameInfo.RoleMgr.Base.KeepLogInKind;
        Title = GetTitleStr(mSection);
        DayCount = GetDayCount(mSection);

        if (mSection > 0 && mDayCount > 0)
        {
            int tIndex = GetDataIndex(mSection);
            if (tIndex == -1)
            {
                return;
            }

            // Day i uses item row tIndex + i. mDayCount must not exceed the 31 slots of mPrizeAry.
            for (int i = 0; i < mDayCount; i++)
            {
                mPrizeAry[i] = GameInfo.DataMgr.Data_KeepLogInItem.GetDataByIndex(tIndex + i);
            }
        }

        // Runs even when the section or day count is 0; Update_Show then returns if no item row
        // matches.
        Update_Show();
    }
    //------------------------------------------------------
    public void Rcv_Result()
    {
        Update_Show();
    }
    //------------------------------------------------------
    public void Rcv_Request(byte vErr)
    {
        if (vErr != 0)
        {
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.LOGINPRIZEMESSAGE[vErr]));
        }
    }
    //------------------------------------------------------
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
    //------------------------------------------------------
    private void Button_Request(object vObject)
    {
        ByteArrayBuffer tByte = new ByteArrayBuffer();
        tByte.WriteUShort((ushort)0);
        GameInfo.NetMgr.SendMessage(247, 1, tByte);
    }
    //------------------------------------------------------
    private int GetItemID(int vKind, int vIndex)
    {
        int tID = 0;
        switch (vKind)
        {
            case 0:
                tID = mPrizeAry[vIndex].ItemID1;
                break;
            case 1:
                tID = mPrizeAry[vIndex].ItemID2;
                break;
            case 2:
                tID = mPrizeAry[vIndex].ItemID3;
                break;
            case 3:
                tID = mPrizeAry[vIndex].ItemID4;
                break;
            default:
                tID = 0;
                break;
        }
        return tID;
    }
    //------------------------------------------------------
    private int GetItemNum(int vKind, int vIndex)
    {
        int tID = 0;
        switch (vKind)
        {
            case 0:
                tID = mPrizeAry[vIndex].ItemNum1;
                break;
            case 1:
                tID = mPrizeAry[vIndex].ItemNum2;
                break;
            case 2:
                tID = mPrizeAry[vIndex].ItemNum3;
                break;
            case 3:
                tID = mPrizeAry[vIndex].ItemNum4;
                break;
            default:
                tID = 0;
                break;
        }
        return tID;
    }
    //------------------------------------------------------
    private void Button_Block(object vObject)
    {
        int vIndex = (int)vObject;
        if (mIsLoading)
        {
            return;
        }
        if (vIndex >= mDayCount)
        {
            return;
        }
        if ((vIndex + 1) < GameInfo.RoleMgr.KeepLogInCount)
        {
            return;
        }

        for (int i = 0; i < mGetIcon.Length; i++)
        {
            if (mGetIcon[i] != null)
            {
                mGetIcon[i].gameObject.SetActive(false);
            }
        }

        // Each column gets the item count and the item name looked up by the row's item id; Load
        // then fetches the icons.
        rItemData[] tDataAry = new rItemData[mTotalPrzieNum];
        for (int i = 0; i < mTotalPrzieNum; i++)
        {
            tDataAry[i] = GameInfo.DataMgr.Data_ItemData.GetDataByKey(GetItemID(i, vIndex));
            if (mPValue[i] != null)
            {
                mPValue[i].text = GetItemNum(i, vIndex).ToString();
                mPValue[i].color = Color.white;
            }
            if (mPrizeName[i] != null)
            {
                mPrizeName[i].text = Const_Common.GetDataGameString(tDataAry[i].Name);
            }
        }
        // Keeps the previous selection so its block can be recoloured after mNowIndex moves.
        int vOld = mNowIndex;
        Load(tDataAry);

        mNowIndex = vIndex;
        byte vLogin = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);

        if (mGetIcon != null)
        {
            for (int i = 0; i < mTotalPrzieNum; i++)
            {
                if (mGetIcon[i] != null)
                {
                    mGetIcon[i].gameObject.SetActive(false);
                }
            }
            // The GetIcon marker goes to column VIPLevel - 2 when that is 0 or more and the day is
            // reached; for example, VIP level 3 marks Prize2.
            if ((GameInfo.RoleMgr.VIPLevel - 2) >= 0 && vIndex <= vLogin && mGetIcon[GameInfo.RoleMgr.VIPLevel - 2] != null)
            {
                mGetIcon[GameInfo.RoleMgr.VIPLevel - 2].gameObject.SetActive(true);
            }
        }

        // A previous day below KeepLogInCount returns to white, and a later one to the gray
        // DelayShow gave it; the new selection turns green.
        if (vOld < GameInfo.RoleMgr.KeepLogInCount)
        {
            TweenColor.Begin(mBlockAry[vOld].gameObject, 0f, Color.white);
        }
        else
        {
            TweenColor.Begin(mBlockAry[vOld].gameObject, 0f, Color.gray);
        }
        TweenColor.Begin(mBlockAry[mNowIndex].gameObject, 0f, Color.green);

    }
    //------------------------------------------------------
    private IEnumerator DelayShow()
    {
        byte tLoginIndex = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);
        for (int i = 0; i < mDayCount; i++)
        {
            if (i < GameInfo.RoleMgr.KeepLogInCount)
            {
                if (i < tLoginIndex)
                {
                    mBlockAry[i].spriteName = "date_back_non";
                    mClearAry[i].gameObject.SetActive(true);
                }
                else
                {
                    mBlockAry[i].spriteName = "date_back";
                }
            }
            else
            {
                mBlockAry[i].spriteName = "date_back";
                TweenColor.Begin(mBlockAry[i].gameObject, 0f, Color.gray);
            }
        }

        // When tLoginIndex is above 1, the day before today flashes green for a second and then
        // turns white; otherwise the same second just passes.
        if (tLoginIndex > 1)
        {
            GameObject tObj = mBlockAry[tLoginIndex - 1].gameObject;
            TweenColor.Begin(tObj, 0f, Color.green);
            yield return new WaitForSeconds(1f);
            TweenColor.Begin(tObj, 0f, Color.white);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }

        // Today's block switches to the used background, and its Clear stamp then shrinks from 20x
        // scale to normal over 0.5 s.
        mBlockAry[tLoginIndex].spriteName = "date_back_non";

        yield return new WaitForSeconds(0.3f);

        mClearAry[tLoginIndex].gameObject.SetActive(true);

        TweenScale.Begin(mClearAry[tLoginIndex].gameObject, 0f, new Vector3(20f, 20f, 20f));
        TweenScale.Begin(mClearAry[tLoginIndex].gameObject, 0.5f, new Vector3(1f, 1f, 1f));

        yield return new WaitForSeconds(0.3f);

        // Selects today. Button_Block accepts it because tLoginIndex + 1 equals KeepLogInCount,
        // unless an icon load is still running.
        Button_Block((int)tLoginIndex);
    }
    //------------------------------------------------------
    private void Load(rItemData[] vData)
    {
        if (mIsLoading)
        {
            return;
        }

        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(vData));
    }
    //------------------------------------------------------
    private IEnumerator LoadIcon(rItemData[] vData)
    {
        mIsLoading = true;

        TResObject vObject = new TResObject();

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        int i = 0;
        while (i < mTotalPrzieNum)
        {
            if (mPLoading[i] != null)
            {
                mPLoading[i].gameObject.SetActive(true);
            }

            string tIcon = vData[i].Icon;
            // Empty or "None" icon names fall back to slot_00000, and missing materials fall back
            // to Mat_Object; the material default is written back into vData[i].
            if (tIcon == null || tIcon == string.Empty || tIcon == "None")
            {
                tIcon = "slot_00000";
            }

            if (vData[i].Mat == null || vData[i].Mat == string.Empty || vData[i].Mat == "None")
            {
                vData[i].Mat = "Mat_Object";
            }

            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vData[i].Mat, tIcon, vObject));

            // A column's loading indicator is hidden only when its texture arrived; otherwise it
            // stays visible.
            if (vObject.Obj != null)
            {
                if (mPrize[i] != null)
                {
                    mPrize[i].mainTexture = vObject.Obj as Texture;
                }
                if (mPLoading[i] != null)
                {
                    mPLoading[i].gameObject.SetActive(false);
                }
            }
            i++;
        }

        vObject.Dispose();
        vObject = null;

        mIsLoading = false;
    }
}
