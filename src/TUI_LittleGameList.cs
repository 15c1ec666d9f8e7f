/*
 * Controls the little-game list screen. BuildUI shows a mask and a loading indicator, loads the
 * panel bundle, attaches OUILittleGameList to the item list and starts Rcv_TableInfo on the buffer
 * passed as vValue. It then polls each frame until mLoadTexEnd is set before adding the event
 * mask, hiding the loading indicator and wiring the exit button. Rcv_TableInfo reads the header,
 * loads one texture per game through LoadTex, then reads one record per game and adds a list entry
 * for each. CloseUI clears the loaded state so the next BuildUI starts loading from index 1 again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TUI_LittleGameList : TUI_Base
{
    //========================================
    // Const String.
    //========================================
    //========================================
    // Const number.
    //========================================
    //========================================
    // Private number.
	int mLoadIndex = 1;
	/// <summary>
	/// Set from the header before LoadTex runs.
	/// </summary>
	int mGameCount = 1;
    /// <summary>
    /// The gate BuildUI polls; it is set only at the end of LoadTex and cleared in CloseUI.
    /// </summary>
    bool mLoadTexEnd;
    //========================================
    // Private correlate.
    //========================================
    //========================================
    // Public number.
    //========================================
    //========================================
    // Public correlate.
    //========================================
    //========================================
    // Private arrays.
    //========================================
	List<Texture> mTexList;
    //========================================
    // Private ArrayLists.
    //========================================
    //========================================
    // Private object.
	GameObject mPanel_LittleGameList;
    OUILittleGameList mGameList;
    //========================================
    // Public object.
    //========================================
    //========================================
    // Event object.
    //========================================
    //========================================
    // Builder,call once only.
	//========================================
	public TUI_LittleGameList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_LittleGameList = null;
		mTexList = null;
        mGameList = null;
    }
    //========================================
    // Public properties.
    //========================================
	public List<Texture> TexList
	{
		get
		{
			return mTexList;
		}
	}

    public bool LoadTexEnd
    {
        get
        {
            return mLoadTexEnd;
        }
    }

    public OUILittleGameList GameList
    {
        get
        {
            return mGameList;
        }
    }
    //========================================
    // Public methods.
    //========================================
    /// <summary>
	/// 關閉 UI.
	/// </summary>
	public override void CloseUI()
	{
        // mGameCount is left as is; the next Rcv_TableInfo overwrites it from the header.
        mPanel_LittleGameList = null;
        mGameList = null;
        mLoadIndex = 1;
        mLoadTexEnd = false;
        if (mTexList != null)
        {
            mTexList.Clear();
            mTexList = null;
        }
		base.CloseUI();
    }

	/// <summary>
	/// 建立 UI.
	/// </summary>
	/// <param name="vShell">外殼.</param>
	/// <param name="vValue">內容訊息.</param>
	/// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // vValue must be a ByteArrayBuffer; it passes through object because T is generic.
        mShell = vShell;
        object zValue = vValue;
		
        LanmeLor.Memory.ByteArrayBuffer vTableInfo = (LanmeLor.Memory.ByteArrayBuffer) zValue;
        TResObject vObject = new TResObject();
		string vPath = string.Empty;
		
		//顯示黑幕
		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		
		mUIMgr.ShowLoading(mShell, true);
        // Bundles are read from persistentDataPath under the current language path.
        vPath = Application.persistentDataPath + "/Resources/" 
                    + GameInfo.LangPath + "Games/LittleGameList/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_LittleGameList", vObject, true));
        mPanel_LittleGameList = vObject.Obj as GameObject;
        if (mPanel_LittleGameList != null)
        {
            AddToBone(mPanel_LittleGameList, string.Empty, eBone.Orginal);
			//創造捲軸
			mGameList = FindChild("Panel_LittleGameList/InfoContainer/ItemList").AddComponent<OUILittleGameList>();
			mGameList.Item = FindChild("Panel_LittleGameList/ItemContainer/Item");

            Vector4 vBounds = mGameList.Bounds;

			// This starts without being awaited; BuildUI waits on mLoadTexEnd instead.
			GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableInfo(vTableInfo));
        }
		Vector4 vText1 = mGameList.Bounds;
        SetDepth(mShell);
        while (!mLoadTexEnd)
        {
            yield return new WaitForEndOfFrame();
        }
        SetEventMask(mPanel_LittleGameList);
        mUIMgr.HideLoading(mShell);
        // The TResObject is released only after the loading indicator is hidden.
        vObject.Dispose();
        vObject = null;

        // The exit button is wired last, after the event mask is set.
        OnUIClick("Panel_LittleGameList/InfoContainer/Button_Exit", Button_Exit);
    }

    void Button_Exit(object vOjbect)
    {
        GameInfo.UIMgr.CloseUI(eUI.LittleGameList);
    }

	/// <summary>
	/// Loads Mat_Game{n} for n from mLoadIndex to mGameCount; for example, mGameCount 2 loads
	/// Mat_Game1 then Mat_Game2. The count test follows the increment, so at least one load runs
	/// even when mGameCount is 0.
	/// </summary>
	IEnumerator LoadTex()
	{
		if (mTexList == null)
		{
			mTexList = new List<Texture>();
		}
		
		// One TResObject is reused for every load in the loop.
		TResObject vObject = new TResObject();
		
		while(true)
        {
            string vPath = Application.persistentDataPath + "/Resources/" 
                            + GameInfo.LangPath + "Games/LittleGameList/Mats/";
            string vMatName = "Mat_Game" + mLoadIndex;
			string vTexName = "Mat_Game" + mLoadIndex;
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTexName, vObject));

			Texture vTex = vObject.Obj as Texture;
			if (vTex != null)
			{
				mTexList.Add(vTex);
			}

            mLoadIndex++;
            if (mLoadIndex > mGameCount)
			{
                break;
            }
        }

		//Load 完 TEX 再顯示 UI
		mLoadTexEnd = true;
	}
	/// <summary>
	/// The reads must follow the server layout: two DateTimes, a count byte, then per game a byte,
	/// a ushort and four ints. LoadTex runs between the header and the records, so GetTex has
	/// textures by the time it is called.
	/// </summary>
	IEnumerator Rcv_TableInfo(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
		rLittleGameTableInfo vInfo = new rLittleGameTableInfo();
		vInfo.StartTime = vMsg.ReadDateTime();
		vInfo.EndTime = vMsg.ReadDateTime();
		vInfo.GameCount = vMsg.ReadByte();
		mGameCount = vInfo.GameCount;
		
		//讀入 Texture
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadTex());
		
		//取得 入場限制訊息
		rTableCheckLimit[] vTableLimit = new rTableCheckLimit[vInfo.GameCount];
		for (int i = 0; i < vInfo.GameCount; i++)
		{
			byte vGameKind = vMsg.ReadByte();//小遊戲種類
			ushort vTableIndex = vMsg.ReadUShort();//桌編號
			int vInterLimit = vMsg.ReadInt();//內圈下限 (只限制下限)
			int vMidLimit = vMsg.ReadInt();//中圈上限
			int vExternalLimit = vMsg.ReadInt();//外圈上限
			int vOwnerUin = vMsg.ReadInt();//店長帳號
			vTableLimit[i] = new rTableCheckLimit(vGameKind, 0, vTableIndex, vInterLimit, vMidLimit, vExternalLimit, vOwnerUin, 0, 0);
			
			
			rLittleGameList vListInfo = new rLittleGameList();
            vListInfo.GameIndex = vGameKind;
			vListInfo.Tex = GetTex(vGameKind);
            // The last limit int read becomes BuyMoney, which Button_Enter requires to be above 0.
            vListInfo.BuyMoney = vExternalLimit;
			// Only the first record gets open or closed state from the time window and a time
			// label; every later one is marked waiting with no time.
			if (i == 0)
			{
				if (CheckIsOpen(vInfo))
				{
					vListInfo.Start = true;
					vListInfo.Wait = false;
				}
                else 
                {
                    vListInfo.Start = false;
                    vListInfo.Wait = false;
                }
				vListInfo.StartTime = GetStartTime(vInfo);
			}
			else
			{
				vListInfo.Start = false;
				vListInfo.Wait = true;
				vListInfo.StartTime = string.Empty;
			}
			
			mGameList.Add(vListInfo, false);
		}
	}
	
	/// <summary>
	/// Game kind n maps to mTexList[n-1]; kind 0, or a kind past the list's end, gives null.
	/// </summary>
	Texture GetTex(byte vGameKind)
	{
        Texture vTex = null;
        for(int i = 0; i < mTexList.Count; i++)
        {
            if (vGameKind-1 == i)
            {
                vTex = mTexList[i];
                break;
            }
        }
        return vTex;
	}
	
	/// <summary>
	/// Each side is formatted as MM/dd HH:mm with two-digit padding, so hour 9 shows as "09". The
	/// start and end lines are joined with a ▼ line between them.
	/// </summary>
	string GetStartTime(rLittleGameTableInfo vInfo)
	{
		string vStartTime = string.Empty;
		string vEndTime = string.Empty;
		string vTime = string.Empty;
		
		vStartTime = vInfo.StartTime.Month.ToString("d2") + "/" 
						+ vInfo.StartTime.Day.ToString("d2") + " " 
						+ vInfo.StartTime.Hour.ToString("d2") + ":" 
						+ vInfo.StartTime.Minute.ToString("d2");
		
		vEndTime = vInfo.EndTime.Month.ToString("d2") + "/" 
						+ vInfo.EndTime.Day.ToString("d2") + " " 
						+ vInfo.EndTime.Hour.ToString("d2") + ":" 
						+ vInfo.EndTime.Minute.ToString("d2");
		
		vTime = vStartTime + "\n▼\n" + vEndTime;
		
		return vTime;
	}
	
	/// <summary>
	/// Compares against server time, and both ends of the window are inclusive.
	/// </summary>
	bool CheckIsOpen(rLittleGameTableInfo vInfo)
	{
		DateTime vTime = GameInfo.GameMgr.ServerTime;
		if (vTime < vInfo.StartTime)
		{
			return false;
		}
		else if (vTime > vInfo.EndTime)
		{
			return false;
		}
		return true;
	}
	
}
