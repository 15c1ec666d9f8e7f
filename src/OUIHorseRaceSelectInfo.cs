/*
 * Fills one slot of the horse-race table selection panel with sprite digits for the table's
 * minimum entry coin, maximum bet, required level and player count, and sends an enter request
 * when the slot is clicked. Awake fetches the panel and allocates the sprite arrays. Init then
 * binds each array element to a child of that slot and registers the click, so Init must run after
 * Awake and before any value setter. SetInfoData routes table data through the MinBet, MaxBet and
 * LV setters, which redraw the digits. TableID must be set before a click, since the request
 * carries it.
 */
using System;
using LanmeLor.Memory;

public class OUIHorseRaceSelectInfo : OUIBaseInfo
{
    /// <summary>
    /// Panel that owns this slot; Init finds every digit sprite through it and registers the click
    /// on it.
    /// </summary>
    private TUI_HorseRaceSelect mUI;

    //SlotID
    private byte mTableID;
    /// <summary>
    /// Zero-based slot index; Init builds the child name as Slot0 followed by mID + 1, so 0 selects
    /// Slot01.
    /// </summary>
    private int mID;
    private int mMinBetValue;
    private int mMaxBetValue;
    /// <summary>
    /// Only stored and returned through LimitMaxBet; nothing here draws it.
    /// </summary>
    private int mLimitMaxBet;

    /// <summary>
    /// Index 0 holds the rightmost glyph (units digit or the k suffix) and index 2 the leftmost,
    /// which may be hidden.
    /// </summary>
    private UISprite[] mMinBet;
    private UISprite[] mMaxBet;
    /// <summary>
    /// Two glyphs each; index 1 is hidden when the value has a single digit.
    /// </summary>
    private UISprite[] mLv;
    private UISprite[] mPeopleCount;
    public OUIHorseRaceSelectInfo()
    {
    }

    public byte TableID
    {
        get { return mTableID; }
        set { mTableID = value; }
    }

    public byte PeopleCount
    {
        set { SetPeopleCount(value); }
    }

    public int MinBet
    {
        get { return mMinBetValue; }
        set { SetMinData(value); }
    }
    public int MaxBet
    {
        get { return mMaxBetValue; }
        set { SetMaxData(value); }
    }

    public int LimitMaxBet
    {
        get { return mLimitMaxBet; }
        set { mLimitMaxBet = value; }
    }

    public UInt16 LV
    {
        set { SetLvData(value); }
    }

    //------------------------------------

    void Awake()
    {
        mUI = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);

        // Sizes must match the loop bounds in Init, which fill every element.
        mMinBet = new UISprite[3];
        mMaxBet = new UISprite[3];
        mPeopleCount = new UISprite[2];
        mLv = new UISprite[2];
    }

    public void Init(int vId)
    {
        mID = vId;
        for (int i = 0; i < 3; i++)
        {
            // The digit index is appended to the child name, so Min0 to Min2 map to array
            // positions 0 to 2.
            mMinBet[i] = mUI.FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (mID + 1) + "/Min/Min" + i).GetComponent<UISprite>();
            mMaxBet[i] = mUI.FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (mID + 1) + "/Max/Max" + i).GetComponent<UISprite>();
        }
        for (int i = 0; i < 2; i++)
        {
            mLv[i] = mUI.FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (mID + 1) + "/LV/LV" + i).GetComponent<UISprite>();
            mPeopleCount[i] = mUI.FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (mID + 1) + "/PeopleCount/Count" + i).GetComponent<UISprite>();
        }
        // The whole slot object acts as the enter button.
        mUI.OnUIClick(this.gameObject, Button_Enter);
    }

    public void SetInfoData(rTableGameInfo vInfo)
    {
        // Each assignment goes through a property setter that redraws its sprites.
        MinBet = vInfo.LimitMinCoin;
        MaxBet = vInfo.LimitMaxBet;
        LV = vInfo.LimitLevel;
    }

    //最小進場金額
    private void SetMinData(int vLimitMinCoin)
    {
        int mCoin;
        mMinBetValue = vLimitMinCoin;
        // Re-enable the leftmost sprite first, because an earlier value between 1000 and 9999 may
        // have hidden it.
        mMinBet[2].enabled = true;
        if (vLimitMinCoin >= 1000)  //金額超過1000 就分百+千
        {
            // Example: 25000 gives mCo 25 and shows N2, N5 and the k glyph, read as 25k; 3500
            // gives mCo 3, shows 3k with index 2 hidden, and the hundreds are dropped.
            int mCo = vLimitMinCoin / 1000;     //千

            mMinBet[0].spriteName = "N11";      //k
            mMinBet[1].spriteName = "N" + ((mCo % 10));
            if ((mCo / 10) > 0)   //是否有萬
            {
                mMinBet[2].spriteName = "N" + (mCo / 10);
            }
            else
                mMinBet[2].enabled = false;       //沒有就不顯示
        }
        else
        {
            //百
            mCoin = vLimitMinCoin / 100;
            // Below 1000 all three digits show, with leading zeros: 45 draws N0, N4, N5 from left
            // to right.
            mMinBet[2].spriteName = "N" + mCoin.ToString();
            //十
            mCoin = (vLimitMinCoin % 100) / 10;
            mMinBet[1].spriteName = "N" + mCoin.ToString();
            //一
            mCoin = vLimitMinCoin % 10;
            mMinBet[0].spriteName = "N" + mCoin.ToString();
        }
    }

    //最大押注額
    private void SetMaxData(int vLimitMaxCoin)
    {
        int mCoin;
        mMaxBetValue = vLimitMaxCoin;
        // Same layout and rules as SetMinData: 12000 shows 12k, and 800 shows 8, 0, 0.
        mMaxBet[2].enabled = true;
        if (vLimitMaxCoin >= 1000)  //金額超過1000 就分百+千
        {
            int mCo = vLimitMaxCoin / 1000;     //千

            mMaxBet[0].spriteName = "N11";      //k
            mMaxBet[1].spriteName = "N" + ((mCo % 10));
            if ((mCo / 10) > 0)   //是否有萬
            {
                mMaxBet[2].spriteName = "N" + (mCo / 10);
            }
            else
                mMaxBet[2].enabled = false;       //沒有就不顯示
        }
        else
        {
            //百
            mCoin = vLimitMaxCoin / 100;
            mMaxBet[2].spriteName = "N" + mCoin.ToString();
            //十
            mCoin = (vLimitMaxCoin % 100) / 10;
            mMaxBet[1].spriteName = "N" + mCoin.ToString();
            //一
            mCoin = vLimitMaxCoin % 10;
            mMaxBet[0].spriteName = "N" + mCoin.ToString();
        }
    }

    //遊戲人數
    private void SetPeopleCount(byte vPeopleCount)
    {
        mPeopleCount[1].enabled = true;
        // Example: 12 puts N1 in index 0 and N2 in index 1; 7 puts N7 in index 0 and hides index
        // 1.
        if (vPeopleCount >= 10)    //人數超過10 就分十+個
        {
            mPeopleCount[0].spriteName = "N" + (vPeopleCount / 10);     //十
            mPeopleCount[1].spriteName = "N" + (vPeopleCount % 10);   //個
        }
        else
        {//人數10以下就只顯示一碼
            mPeopleCount[0].spriteName = "N" + vPeopleCount;
            mPeopleCount[1].enabled = false;
        }
    }

    //限制等級
    private void SetLvData(UInt16 vLimitLevel)
    {
        mLv[1].enabled = true;
        // Unlike the player count, the units digit goes to index 0 and the tens to index 1, so 25
        // draws N5 at index 0 and N2 at index 1.
        if (vLimitLevel >= 10)    //等級超過10 就分十+個
        {
            mLv[0].spriteName = "N" + (vLimitLevel % 10);     //個
            mLv[1].spriteName = "N" + (vLimitLevel / 10);   //十
        }
        else
        {//等級10以下就只顯示一碼
            mLv[0].spriteName = "N" + vLimitLevel;
            mLv[1].enabled = false;
        }
    }

    #region 進場按鈕
    private void Button_Enter(object vObject)
    {
        // The request body is the single byte mTableID; the clicked object argument is not used.
        ByteArrayBuffer mBuffer = new ByteArrayBuffer();
        mBuffer.WriteByte(mTableID);
        GameInfo.NetMgr.SendMessage((byte)eProtocolMain.TableSystem, (byte)eProtocolSub_TableSystem.FourBingoInReq, mBuffer);
    }
    #endregion
}
