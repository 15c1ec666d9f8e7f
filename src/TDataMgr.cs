/*
 * Holds the game's data tables and loads assets from local files through Unity WWW requests run as
 * coroutines. The constructor publishes the instance as GameInfo.DataMgr. Init then loads the
 * first Chinese font. LoadData reads each table whose field is still null from a text file and
 * parses it with LoadJson; it then loads the second Chinese font, the symbol font and the UI
 * atlases, and last copies the hall 1 and hall 2 entries of Data_ServerIP into GameInfo.GameMgr.
 * Each Load method takes a caller's TResObject, clears it, and fills some of Obj, Objs, Data,
 * Name, IsErr or Bundle, so the caller must read the result before the next load reuses that
 * object. FreeData frees and nulls the tables it lists, so a later LoadData call reads them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 遊戲資料管理
/// </summary>
public class TDataMgr
{
    #region --全域-- Global
    /// <summary>
    /// 時間管理 MonoBehavior
    /// </summary>
    private MonoBehaviour mMono;

    /// <summary>
    /// 道具表
    /// </summary>
    private Data_ItemData mData_ItemData;

    /// <summary>
    /// 等級表
    /// </summary>
    private Data_Level mData_Level;

    /// <summary>
    /// 訊息表
    /// </summary>
    private Data_Message mData_Message;

    /// <summary>
    /// 亂數名字
    /// </summary>
    private Data_RandomName mData_RandomName;

    /// <summary>
    /// ShowMeMoney 金額S
    /// </summary>
    private Data_ShowMeMoney mData_ShowMeMoney;

    /// <summary>
    /// 商城道具表
    /// </summary>
    private Data_Market mData_Market;

    /// <summary>
    /// 獎品大廳彈跳表
    /// </summary>
    private Data_Prize mData_Prize;

    /// <summary>
    /// 排行榜
    /// </summary>
    private Data_Rank mData_Rank;

    /// <summary>
    /// 成就
    /// </summary>
    private Data_Achievement mData_Achievement;

    /// <summary>
    /// 每日登入檔:道具
    /// </summary>
    private Data_KeepLogInItem mData_KeepLogInItem;

    /// <summary>
    /// 每日登入檔:時間
    /// </summary>
    private Data_KeepLogInTime mData_KeepLogInTime;

    /// <summary>
    /// Hero slot tables. LoadData reads HeroBaseProb, HeroBaseRate and HeroMode from the
    /// HeroSlotBaseProb, HeroSlotBaseRate and HeroSlotMode files, and it runs Init on HeroBaseProb
    /// and HeroMode only after a successful parse.
    /// </summary>
    private Data_HeroBaseProb mData_HeroBaseProb;
    private Data_HeroBaseRate mData_HeroBaseRate;
    private Data_HeroMode mData_HeroMode;
    /// <summary>
    /// Within this class the two video tables are only nulled and freed; any value they hold comes
    /// in through their public setters.
    /// </summary>
    private Data_HeroVideoProb mData_HeroVideoProb;
    private Data_HeroVideoData mData_HeroVideoData;
    /// <summary>
    /// LoadData reads this from the EffortPic file; a failed read still leaves an instance, but
    /// without LoadJson having run on it.
    /// </summary>
    private Data_EffortPic mData_EffortPic;

    /// <summary>
    /// LoadData fills this from the Activity file.
    /// </summary>
    private Data_Activity mData_Activity;

	/// <summary>
	/// 開運扭蛋
	/// </summary>
	private Data_LuckEffect mData_LuckEffect;

	/// <summary>
	/// 兌換商城
	/// </summary>
	private Data_Exchange mData_Exchange;

	/// <summary>
	/// LoadData reads this from the ServerIP file. Its hall 1 and hall 2 entries are copied into
	/// GameInfo.GameMgr at the very end of LoadData, so this table must be set by the time those
	/// last lines run.
	/// </summary>
	private Data_ServerIP mData_ServerIP;

	/// <summary>
	/// 敏感詞
	/// </summary>
	private Data_DirtyWord mData_DirtyWord;

	/// <summary>
	/// 新聞
	/// </summary>
	private Data_News mData_News;

	/// <summary>
	/// 通知
	/// </summary>
	private Data_Notification mData_Notification;

	/// <summary>
	/// 刮刮樂譜面
	/// </summary>
	private Data_Scratch mData_Scratch;

	/// <summary>
	/// LoadData reads this from the FirstStored file. When the read fails the instance is still
	/// created, so later LoadData calls skip it until FreeData nulls the field.
	/// </summary>
	private Data_FirstStored mData_FirstStored;

    /// <summary>
    /// 刮刮樂獎項
    /// </summary>
    private Data_LuckyCardPrize mData_LuckyCardPrize;

    /// <summary>
    /// LoadData reads this from the String file, with the same failed-read handling as the
    /// FirstStored table.
    /// </summary>
    private Data_String mData_String;

    /// <summary>
    /// 兌換商城 - 轉蛋轉蛋轉蛋轉蛋
    /// </summary>
    private Data_TrunSlot mData_TrunSlot;

    /// <summary>
    /// 麻將
    /// </summary>
    private Data_Mahjong mData_Mahjong;

    /// <summary>
    /// 國家，頭貼資料表
    /// </summary>
    private Data_GameCountryData mData_GameCountryData;

    /// <summary>
    /// LoadData reads this from a file named ASetting without the language prefix. After a
    /// successful read, the row with key 1 supplies the version and server site that are passed to
    /// GameInfo.HTTPMgr.SetIOSHTTPInfo.
    /// </summary>
    private Data_ASetting mData_ASetting;

    /// <summary>
    /// 球頭貼
    /// </summary>
    private Data_SportGameTeam mData_SportGameTeam;

    /// <summary>
    /// 留言板
    /// </summary>
    private Data_LuckyCardComment mData_LuckyCardComment;

    /// <summary>
    /// LoadData reads this from the ViewProductTokenPrize file; it is the last table LoadData reads
    /// before it moves on to fonts.
    /// </summary>
    private Data_ViewProductTokenPrize mData_ViewProductTokenPrize;

    /// <summary>
    /// 遊戲中Data_Level沒資料時，用的字串
    /// </summary>
    private Data_GameString mData_GameString;

    /// <summary>
    /// 公布欄速度
    /// </summary>
    private Data_HorseRacingSpeed mData_HorseRacingSpeed;

    /// <summary>
    /// 公布欄吹牛比例
    /// </summary>
    private Data_HorseNamePercentage mData_HorseNamePercentage;

    /// <summary>
    /// 建構
    /// </summary>
    /// <param name="vMono">時間控制</param>
    public TDataMgr(MonoBehaviour vMono)
    {
        // Publishes this instance globally. Free clears the global again, and the end of LoadData
        // reads Data_ServerIP back through this global, so the global must still point here when
        // LoadData finishes.
        GameInfo.DataMgr = this;
        mMono = vMono;
        // Each table field starts null. LoadData reads a table only while its field is null, so a
        // fresh instance reads every table that LoadData knows about on its first call.
        mData_ItemData = null;
        mData_Level = null;
        mData_Message = null;
        mData_RandomName = null;
        mData_ShowMeMoney = null;
        mData_Market = null;
        mData_Prize = null;
        mData_Rank = null;
        mData_Achievement = null;
        mData_KeepLogInItem = null;
        mData_KeepLogInTime = null;
        mData_HeroBaseProb = null;
        mData_HeroBaseRate = null;
        mData_HeroMode = null;
        mData_HeroVideoProb = null;
        mData_HeroVideoData = null;
        mData_EffortPic = null;
        mData_Activity = null;
		mData_LuckEffect = null;
		mData_Exchange = null;
		mData_ServerIP = null;
		mData_DirtyWord = null;
		mData_News = null;
		mData_Notification = null;
		mData_Scratch = null;
		mData_FirstStored = null;
        mData_LuckyCardPrize = null;
        mData_String = null;
        mData_TrunSlot = null;
        mData_Mahjong = null;
        mData_GameCountryData = null;
        mData_ASetting = null;
        mData_SportGameTeam = null;
        mData_LuckyCardComment = null;
        mData_GameString = null;
        mData_HorseRacingSpeed = null;
        mData_HorseNamePercentage = null;
        
    }

    /// <summary>
    /// 道具資料
    /// </summary>
    public Data_ItemData Data_ItemData
    {
        // Null until LoadData has read the ItemData file, and null again after FreeData.
        get
        { return mData_ItemData; }
    }

    /// <summary>
    /// 等級資料
    /// </summary>
    public Data_Level Data_Level
    {
        get
        { return mData_Level; }
    }

    /// <summary>
    /// 訊息資料
    /// </summary>
    public Data_Message Data_Message
    {
        get
        { return mData_Message; }
    }

    /// <summary>
    /// 亂數名字資料
    /// </summary>
    public Data_RandomName Data_RandomName
    {
        get
        { return mData_RandomName; }
    }

    /// <summary>
    /// ShowMeMoney 金額
    /// </summary>
    public Data_ShowMeMoney Data_ShowMeMoney
    {
        get
        { return mData_ShowMeMoney; }
    }

    /// <summary>
    /// 商城道具表
    /// </summary>
    public Data_Market Data_Markrt
    {
        get
        { return mData_Market; }
    }

    /// <summary>
    /// 獎品身上彈跳表
    /// </summary>
    public Data_Prize Data_Prize
    {
        get
        { return mData_Prize; }
    }

    /// <summary>
    /// Unlike most tables here, this one has a setter. LoadData reads the Rank file only while the
    /// field is null, so a value assigned here before LoadData runs is kept and the file is not
    /// read.
    /// </summary>
    public Data_Rank Data_Rank
    {
        get
        {
            return mData_Rank;
        }
        // An instance assigned here is freed by FreeData like one loaded from file.
        set
        {
            mData_Rank = value;
        }
    }

    /// <summary>
    /// 成就
    /// </summary>
    public Data_Achievement Data_Achievement
    {
        get
        { return mData_Achievement; }
    }

    /// <summary>
    /// 每日登入檔:道具
    /// </summary>
    public Data_KeepLogInItem Data_KeepLogInItem
    {
        get
        { return mData_KeepLogInItem; }
    }

    /// <summary>
    /// 每日登入檔:時間
    /// </summary>
    public Data_KeepLogInTime Data_KeepLogInTime
    {
        get
        { return mData_KeepLogInTime; }
    }

   /// <summary>
    /// 主機基礎機率
    /// </summary>
    public Data_HeroBaseProb Data_HeroBaseProb
    {
        // LoadData assigns through this setter, so a value set from outside before LoadData runs
        // stops the HeroSlotBaseProb file from being read.
        get { return mData_HeroBaseProb; }
        set { mData_HeroBaseProb = value; }
    }

    /// <summary>
    /// 主機基礎累積機率
    /// </summary>
    public Data_HeroBaseRate Data_HeroBaseRate
    {
        get { return mData_HeroBaseRate; }
        set { mData_HeroBaseRate = value; }
    }

    /// <summary>
    /// 主機基礎中獎模式
    /// </summary>
    public Data_HeroMode Data_HeroMode
    {
        get { return mData_HeroMode; }
        set { mData_HeroMode = value; }
    }

    /// <summary>
    /// 主機影片抽獎機率
    /// </summary>
    public Data_HeroVideoProb Data_HeroVideoProb
    {
        // No load step in this class fills the video tables; they stay null unless a caller
        // assigns them here.
        get { return mData_HeroVideoProb; }
        set { mData_HeroVideoProb = value; }
    }

    /// <summary>
    /// 主機影片
    /// </summary>
    public Data_HeroVideoData Data_HeroVideoData
    {
        get { return mData_HeroVideoData; }
        set { mData_HeroVideoData = value; }
    }


    /// <summary>
    /// 特效碗素材
    /// </summary>
    public Data_EffortPic Data_EffortPic
    {
        // Read-only from outside; only LoadData fills the field and only FreeData clears it.
        get { return mData_EffortPic; }
    }

    public Data_Activity Data_Activity
    {
        get { return mData_Activity; }
    }

	/// <summary>
	/// 開運扭蛋
	/// </summary>
	public Data_LuckEffect Data_LuckEffect
	{
		get { return mData_LuckEffect; }
	}

	/// <summary>
	/// 兌換商城
	/// </summary>
	public Data_Exchange Data_Exchange
	{
		// LoadData fills the field directly from the Exchange file; this setter lets a caller
		// replace the table afterwards.
		get{return mData_Exchange;}
		set{mData_Exchange = value;}
	}

	/// <summary>
	/// LoadData must leave a non-null value here, because its last two lines call GetIPByHall
	/// through this property.
	/// </summary>
	public Data_ServerIP Data_ServerIP
	{
		get { return mData_ServerIP; }
		set { mData_ServerIP = value; }
	}

	/// <summary>
	/// 敏感詞
	/// </summary>
	public Data_DirtyWord Data_DirtyWord
	{
		get { return mData_DirtyWord; }
		set { mData_DirtyWord = value; }
	}

	/// <summary>
	/// 新聞
	/// </summary>
	public Data_News Data_News
	{
		get { return mData_News; }
		set { mData_News = value; }
	}

	/// <summary>
	/// 通知
	/// </summary>
	public Data_Notification Data_Notification
	{
		get { return mData_Notification; }
		set { mData_Notification = value; }
	}

	/// <summary>
	/// 刮刮樂譜面
	/// </summary>
	public Data_Scratch Data_Scratch
	{
		get { return mData_Scratch; }
		set { mData_Scratch = value; }
	}

	/// <summary>
	/// A failed read at load time still leaves a non-null instance here, so a non-null value does
	/// not mean the file was parsed.
	/// </summary>
	public Data_FirstStored Data_FirstStored
	{
		get { return mData_FirstStored ; }
		set { mData_FirstStored = value; }
	}

    /// <summary>
    /// 刮刮樂獎項
    /// </summary>
    public Data_LuckyCardPrize Data_LuckyCardPrize
    {
        get { return mData_LuckyCardPrize; }
        set { mData_LuckyCardPrize = value; }
    }

    /// <summary>
    /// Same as FirstStored: non-null after LoadData even when the String file could not be read.
    /// </summary>
    public Data_String Data_String
    {
        get { return mData_String; }
        set { mData_String = value; }
    }

    /// <summary>
    /// 兌換商城 - 轉蛋轉蛋轉蛋轉蛋
    /// </summary>
    public Data_TrunSlot Data_TrunSlot
    {
        get { return mData_TrunSlot; }
        set { mData_TrunSlot = value; }
    }

    /// <summary>
    /// 麻將
    /// </summary>
    public Data_Mahjong Data_Mahjong
    {
        get { return mData_Mahjong; }
        set { mData_Mahjong = value; }
    }

    /// <summary>
    /// 國家，頭貼資料表Data_GameCountryData
    /// </summary>
    public Data_GameCountryData Data_GameCountryData
    {
        get { return mData_GameCountryData; }
        set { mData_GameCountryData = value; }
    }

    public Data_ASetting Data_ASetting
    {
        get { return mData_ASetting; }
        set { mData_ASetting = value; }
    }

    public Data_SportGameTeam Data_SportGameTeam
    {
        get { return mData_SportGameTeam; }
        set { mData_SportGameTeam = value; }
    }
    
    /// <summary>
    /// 留言板
    /// </summary>
    public Data_LuckyCardComment Data_LuckyCardComment
    {
        get { return mData_LuckyCardComment; }
        set { mData_LuckyCardComment = value; }
    }

    /// <summary>
    /// 遊戲中Data_Level沒資料時，用的字串
    /// </summary>
    public Data_GameString Data_GameString
    {
        get { return mData_GameString; }
        set { mData_GameString = value; }
    }

    /// <summary>
    /// 公布欄吹牛比例
    /// </summary>
    public Data_HorseNamePercentage Data_HorseNamePercentage
    {
        // LoadData reads neither this table nor the racing speed table below; both are filled only
        // through these setters.
        get { return mData_HorseNamePercentage; }
        set { mData_HorseNamePercentage = value; }
    }

    /// <summary>
    /// 公布欄速度
    /// </summary>
    public Data_HorseRacingSpeed Data_HorseRacingSpeed
    {
        get { return mData_HorseRacingSpeed; }
        set { mData_HorseRacingSpeed = value; }
    }

    /// <summary>
    /// LoadData checks the field directly but assigns through this setter.
    /// </summary>
    public Data_ViewProductTokenPrize Data_ViewProductTokenPrize
    {
        get { return mData_ViewProductTokenPrize; }
        set { mData_ViewProductTokenPrize = value; }
    }
    /// <summary>
    /// 釋放記憶體
    /// </summary>
    public void Free()
    {
        // Clears the global before freeing the tables, so after Free any code that reaches the
        // tables through GameInfo.DataMgr finds null rather than a half-freed manager.
        GameInfo.DataMgr = null;
        mMono = null;
        // FreeData does the table release; Free additionally drops the global reference and the
        // stored MonoBehaviour.
        FreeData();
    }

    /// <summary>
    /// Calls Free on each table it lists and then nulls the field. Tables already null are skipped,
    /// so a second call does nothing. Nulling is what makes the next LoadData read the table again.
    /// For example, after FreeData a LoadData call re-reads Level from the folder built from the
    /// current GameInfo.LangPath.
    /// </summary>
    public void FreeData()
    {
        // Each block frees before nulling, so the table's own Free runs on the instance this
        // manager holds.
        if (mData_ItemData != null)
        {
            mData_ItemData.Free();
            mData_ItemData = null;
        }

        if (mData_Level != null)
        {
            mData_Level.Free();
            mData_Level = null;
        }

        if (mData_Message != null)
        {
            mData_Message.Free();
            mData_Message = null;
        }

        if (mData_RandomName != null)
        {
            mData_RandomName.Free();
            mData_RandomName = null;
        }

        if (mData_ShowMeMoney != null)
        {
            mData_ShowMeMoney.Free();
            mData_ShowMeMoney = null;
        }

        if (mData_Market != null)
        {
            mData_Market.Free();
            mData_Market = null;
        }

        if (mData_Prize != null)
        {
            mData_Prize.Free();
            mData_Prize = null;
        }

        if (mData_Rank != null)
        {
            mData_Rank.Free();
            mData_Rank = null;
        }

        if (mData_Achievement != null)
        {
            mData_Achievement.Free();
            mData_Achievement = null;
        }

        if (mData_KeepLogInItem != null)
        {
            mData_KeepLogInItem.Free();
            mData_KeepLogInItem = null;
        }

        if (mData_KeepLogInTime != null)
        {
            mData_KeepLogInTime.Free();
            mData_KeepLogInTime = null;
        }

        if (mData_HeroBaseProb != null)
        {
            mData_HeroBaseProb.Free();
            mData_HeroBaseProb = null;
        }

        if (mData_HeroBaseRate != null)
        {
            mData_HeroBaseRate.Free();
            mData_HeroBaseRate = null;
        }

        if (mData_HeroMode != null)
        {
            mData_HeroMode.Free();
            mData_HeroMode = null;
        }

        if (mData_HeroVideoProb != null)
        {
            mData_HeroVideoProb.Free();
            mData_HeroVideoProb = null;
        }

        if (mData_HeroVideoData != null)
        {
            mData_HeroVideoData.Free();
            mData_HeroVideoData = null;
        }

        if (mData_EffortPic != null)
        {
            mData_EffortPic.Free();
            mData_EffortPic = null;
        }

        if (mData_Activity != null)
        {
            mData_Activity.Free();
            mData_Activity = null;
        }

		if (mData_LuckEffect != null)
		{
			mData_LuckEffect.Free();
			mData_LuckEffect = null;
		}

		if (mData_Exchange != null)
		{
			mData_Exchange.Free();
			mData_Exchange = null;
		}

		if (mData_ServerIP != null)
		{
			mData_ServerIP.Free();
			mData_ServerIP = null;
		}

		if (mData_DirtyWord != null)
		{
			mData_DirtyWord.Free();
			mData_DirtyWord = null;
		}

		if (mData_News != null)
		{
			mData_News.Free();
			mData_News = null;
		}

		if (mData_Notification != null)
		{
			mData_Notification.Free();
			mData_Notification = null;
		}

		if (mData_Scratch != null)
		{
			mData_Scratch.Free();
			mData_Scratch = null;
		}

		if (mData_FirstStored != null)
		{
			mData_FirstStored.Free();
			mData_FirstStored = null;
		}

        if (mData_LuckyCardPrize != null)
        {
            mData_LuckyCardPrize.Free();
            mData_LuckyCardPrize = null;
        }

        if (mData_String != null)
        {
            mData_String.Free();
            mData_String = null;
        }

        if (mData_TrunSlot != null)
        {
            mData_TrunSlot.Free();
            mData_TrunSlot = null;
        }

        if (mData_Mahjong != null)
        {
            mData_Mahjong.Free();
            mData_Mahjong = null;
        }

        if (mData_GameCountryData != null)
        {
            mData_GameCountryData.Free();
            mData_GameCountryData = null;
        }

        if (mData_ASetting != null)
        {
            mData_ASetting.Free();
            mData_ASetting = null;
        }

        if (mData_SportGameTeam != null)
        {
            mData_SportGameTeam.Free();
            mData_SportGameTeam = null;
        }

        if (mData_LuckyCardComment != null)
        {
            mData_LuckyCardComment.Free();
            mData_LuckyCardComment = null;
        }

        if (mData_GameString != null)
        {
            mData_GameString.Free();
            mData_GameString = null;
        }

        if (mData_HorseRacingSpeed != null)
        {
            mData_HorseRacingSpeed.Free();
            mData_HorseRacingSpeed = null;
        }

        if (mData_HorseNamePercentage != null)
        {
            mData_HorseNamePercentage.Free();
            mData_HorseNamePercentage = null;
        }
    }
    #endregion

    /// <summary>
    /// Decides whether a UI atlas still has to be loaded. It returns true only when the name
    /// contains "Panel_" and GameInfo.UIMgr.AtlasMap has no entry under that exact name. For
    /// example, "Panel_Main-Atlas" gives true until that key is added, and "Word_Chinese02-Atlas"
    /// gives false without any map lookup.
    /// </summary>
    private bool CheckNeedLoadAtlas(string vName)
    {
        // Names without "Panel_" never trigger an atlas load, so non-panel bundles skip the atlas
        // step in LoadBundle.
        if (!vName.Contains("Panel_"))
            return false;
        UIAtlas zAtlas = null;
        // Only the presence of the key matters; the atlas value read out is discarded.
        if (GameInfo.UIMgr.AtlasMap.TryGetValue(vName, out zAtlas))
            return false;
        return true;
    }

    /// <summary>
    /// Loads the Word_Chinese01 font bundle, unless GameInfo.GameMgr already holds that font, and
    /// then disposes its own TResObject. It yields, so callers run it as a coroutine and can wait
    /// for it before calling LoadData.
    /// </summary>
    public IEnumerator Init()
    {

        TResObject vObject = new TResObject();
        // This font comes from the streaming-assets Words location, while LoadData later takes its
        // other fonts from the lobby bundle Words path.
        string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.Words);
        if (GameInfo.GameMgr.Word_Chinese01 == null)
        {
            // LoadBundle's vIsFont defaults to true, so AddFont runs on the instantiated font
            // object before Obj is read below.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Chinese01", vObject), null);
            GameObject zFont = vObject.Obj as GameObject;
            // If the bundle failed, Obj is null, the cast gives null, and Word_Chinese01 stays
            // unset; AddFont then has only Word_Chinese02 or no font to apply.
            if (zFont != null)
                GameInfo.GameMgr.Word_Chinese01 = zFont.GetComponent<UIFont>();
        }
        
        GameInfo.DebugMsg("DataMgr Init!");

        // The TResObject was created here, so Init disposes it rather than returning it.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Runs LoadAtlas and then releases the bundle that LoadAtlas keeps open in vObject.Bundle. The
    /// atlas GameObject in vObject.Obj stays usable because the unload passes false.
    /// </summary>
    public IEnumerator LoadAtlasAndFree(string vPath, string vName, TResObject vObject)
    {
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAtlas(vPath, vName, vObject), null);
        // The null check covers a load that never set Bundle.
        if (vObject.Bundle != null)
        {
            // Unload(false) drops the bundle data but keeps assets already loaded from it; the WWW
            // is disposed afterwards and the reference cleared.
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
    }

    /// <summary>
    /// 讀取圖集
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadAtlas(string vPath, string vName, TResObject vObject)
    {
        // Clears the shared result object before the request, so stale Obj or Bundle values from
        // an earlier load are not returned.
        vObject.Clear();

        // The bundle file is vName plus ".unity3d" under vPath; for example, vPath "P/" and vName
        // "Panel_Main-Atlas" give "P/Panel_Main-Atlas.unity3d". System.Uri parses that string, and
        // AbsoluteUri yields its escaped absolute form, which is a file URI when the path is
        // rooted.
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        // The WWW starts downloading as soon as it is constructed; the loop below only waits for
        // it.
        WWW vBundle = new WWW(zPath);
        while (!vBundle.isDone)
        {
            // Checks for an error on each pass, so a failure reported before completion ends the
            // coroutine early.
            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vBundle.error);
                vBundle.Dispose();
                vBundle = null;
                yield break;
            }
            // Yielding the WWW makes the coroutine resume when the download is done, so the loop
            // normally runs one pass.
            yield return vBundle;
        }
        // Second check for errors reported only on completion. On failure LoadAtlas logs and
        // disposes but sets neither IsErr nor Obj, so callers detect failure by Obj being null.
        if (vBundle.error != null)
        {
            GameInfo.DebugMsg(vBundle.error);
            vBundle.Dispose();
            vBundle = null;
            yield break;
        }

        // The atlas prefab is looked up under the same name as its bundle file, so the two names
        // must match.
        GameObject vAtlas = vBundle.assetBundle.LoadAsset(vName, typeof(GameObject)) as GameObject;
        if (vAtlas != null)
        {
            vObject.Obj = vAtlas;
            vObject.Name = vName;
        }
        // The bundle stays open on success, even when the prefab was missing. The caller owns
        // releasing it, as LoadAtlasAndFree and the end of LoadBundle do.
        vObject.Bundle = vBundle;
    }

    /// <summary>
    /// 讀取 Bundle
    /// </summary>
    /// <param name="vPath"></param>
    /// <param name="vName"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadBundle(string vPath, string vName, TResObject vObject, bool vIsFont = true)
    {
        // Clears the result object so the atlas step and the main load start from an empty state.
        vObject.Clear();
        // A bundle named, for example, "Panel_Main" first gets its atlas "Panel_Main-Atlas" loaded
        // from the same folder, unless AtlasMap already has that atlas. The atlas bundle stays
        // open in vObject.Bundle while the panel loads and is released at the end. It is not added
        // to AtlasMap here, so a later call for the same panel loads it again.
        if (CheckNeedLoadAtlas(vName + "-Atlas"))
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAtlas(vPath, vName + "-Atlas", vObject), null);
        }
        // Same path-to-URI conversion as LoadAtlas, using the bundle's own name.
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        WWW vBundle = new WWW(zPath);
        while (!vBundle.isDone)
        {
            if (vBundle.error != null)
            {
                // Failure marks IsErr and clears Obj, so callers can test either one.
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            yield return vBundle;
        }
        if (vBundle.error != null)
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            GameInfo.DebugMsg(vBundle.error);
            yield break;
        }

        // The prefab must be named like its bundle file.
        GameObject zObject = vBundle.assetBundle.LoadAsset(vName, typeof(GameObject)) as GameObject;
        // Instantiate makes a scene copy, so the bundle can be unloaded with false right away
        // while the copy stays usable.
        vObject.Obj = UnityEngine.Object.Instantiate(zObject);
        vObject.Name = vName;
        // Releases this bundle's data immediately; only the instantiated copy in vObject.Obj is
        // handed back.
        vBundle.assetBundle.Unload(false);
        // With the default true, every active label and popup list in the copy is switched to the
        // loaded Chinese font before callers see it; passing false keeps the prefab's own fonts.
        if (vIsFont)
        {
            AddFont((vObject.Obj as GameObject));
        }

        // Releases the atlas bundle opened at the start. Unload(false) keeps the atlas assets
        // already loaded, so the panel copy's references to them stay valid.
        if (vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
    }

    /// <summary>
    /// 讀取 Texture
    /// </summary>
    /// <param name="vPath"></param>
    /// <param name="vName"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadTexture(string vPath, string vName, TResObject vObject)
    {
        // Clears the result object before the request.
        vObject.Clear();
        // Reads a loose PNG file, vPath + vName + ".png", not an asset bundle.
        string zPath = string.Format("{0}{1}.png", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        // The using block disposes the WWW on every exit, including the early yield break paths on
        // error.
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            vObject.Obj = vBundle.texture;
            vObject.Name = vName;
        }
    }

    /// <summary>
    /// 讀取 AudioMP3
    /// </summary>
    /// <param name="vPath"></param>
    /// <param name="vName"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadAudioMP3(string vPath, string vName, TResObject vObject)
    {
        // Reads a loose file, vPath + vName + ".mp3".
        vObject.Clear();
        string zPath = string.Format("{0}{1}.mp3", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Builds a 2D, non-streamed clip decoded as MPEG from the downloaded data.
            vObject.Obj = vBundle.GetAudioClip(false, false, AudioType.MPEG);
            vObject.Name = vName;
        }
    }

    /// <summary>
    /// 讀取 AudioWAV
    /// 限定 WAV 格式為 PCM_16
    /// </summary>
    /// <param name="vPath"></param>
    /// <param name="vName"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadAudioWAV(string vPath, string vName, TResObject vObject)
    {
        // Reads a loose file, vPath + vName + ".wav".
        vObject.Clear();
        string zPath = string.Format("{0}{1}.wav", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Same clip settings as the MP3 loader, but decoded as WAV.
            vObject.Obj = vBundle.GetAudioClip(false, false, AudioType.WAV);
            vObject.Name = vName;
        }
    }

    /// <summary>
    /// 讀取所有資料表
    /// </summary>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadData(TResObject vObject)
    {
        // The one result object is reused for every table below; each table is built from
        // vObject.Data before the next read clears it again.
        vObject.Clear();
        // With an empty prefix each table file is named exactly like the table; for example,
        // "Level" is read from "Level.txt".
        string vLanguage = string.Empty;

		// Tables come from Resources/<LangPath>Datas/ under persistentDataPath. LangPath is
		// concatenated directly, so a non-empty value must end with a separator; for example, "X/"
		// gives ".../Resources/X/Datas/".
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";

        // Each table follows the same pattern: it is read only while its field is null. The lines
        // after the yield read vObject.Data, so they depend on that nested read having finished
        // before the coroutine resumes.
        if (mData_ItemData == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "ItemData", vObject), null);
            // A new instance is created only after the read, so the field stays null while the
            // file is loading.
            mData_ItemData = new Data_ItemData();
            mData_ItemData.LoadJson(vObject.Data);
        }

        if (mData_Level == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Level", vObject), null);
            mData_Level = new Data_Level();
            mData_Level.LoadJson(vObject.Data);
        }

        if (mData_Message == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Message", vObject), null);
            mData_Message = new Data_Message();
            mData_Message.LoadJson(vObject.Data);
        }

        if (mData_RandomName == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "RandomName", vObject), null);
            mData_RandomName = new Data_RandomName();
            mData_RandomName.LoadJson(vObject.Data);
            // RandomName is the only table here that runs Analyze after parsing.
            mData_RandomName.Analyze();
        }

        if (mData_ShowMeMoney == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "ShowMeMoney", vObject), null);
            mData_ShowMeMoney = new Data_ShowMeMoney();
            mData_ShowMeMoney.LoadJson(vObject.Data);
        }

        if (mData_Market == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Market", vObject), null);
            mData_Market = new Data_Market();
            mData_Market.LoadJson(vObject.Data);
        }

        if (mData_Prize == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Prize", vObject), null);
            mData_Prize = new Data_Prize();
            mData_Prize.LoadJson(vObject.Data);
        }

        if (mData_Rank == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Rank", vObject), null);
            mData_Rank = new Data_Rank();
            mData_Rank.LoadJson(vObject.Data);
        }

        if (mData_KeepLogInItem == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "KeepLogInItem", vObject), null);
            mData_KeepLogInItem = new Data_KeepLogInItem();
            mData_KeepLogInItem.LoadJson(vObject.Data);
        }

        if (mData_KeepLogInTime == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "KeepLogInTime", vObject), null);
            mData_KeepLogInTime = new Data_KeepLogInTime();
            mData_KeepLogInTime.LoadJson(vObject.Data);
        }
         
        if (mData_Activity == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Activity", vObject), null);
            mData_Activity = new Data_Activity();
            mData_Activity.LoadJson(vObject.Data);
        }


		if (mData_Exchange == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Exchange", vObject), null);
			mData_Exchange = new Data_Exchange();
			mData_Exchange.LoadJson(vObject.Data);
		}

		if (mData_ServerIP == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "ServerIP", vObject), null);
			mData_ServerIP = new Data_ServerIP();
			mData_ServerIP.LoadJson(vObject.Data);
		}

		if (mData_DirtyWord == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "DirtyWord", vObject), null);
			mData_DirtyWord = new Data_DirtyWord();
			mData_DirtyWord.LoadJson(vObject.Data);
		}

		if (mData_News == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "News", vObject), null);
			mData_News = new Data_News();
			// From News onward, LoadJson runs only when the read succeeded. The instance is
			// created either way, so a failed table is not retried by later LoadData calls until
			// FreeData nulls the field.
			if (!vObject.IsErr) 
				mData_News.LoadJson(vObject.Data);
		}

		if (mData_Notification == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Notification", vObject), null);
			mData_Notification = new Data_Notification();
			if (!vObject.IsErr)
				mData_Notification.LoadJson(vObject.Data);
		}

		if (mData_FirstStored == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "FirstStored", vObject), null);
			mData_FirstStored = new Data_FirstStored();
			if (!vObject.IsErr)
				mData_FirstStored.LoadJson(vObject.Data);
		}

        if (mData_String == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "String", vObject), null);
            mData_String = new Data_String();
            if (!vObject.IsErr)
                mData_String.LoadJson(vObject.Data);
        }

        if (mData_TrunSlot == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "TrunSlot", vObject), null);
            mData_TrunSlot = new Data_TrunSlot();
            if (!vObject.IsErr)
                mData_TrunSlot.LoadJson(vObject.Data);
        }

        if (mData_Achievement == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "Achievement", vObject), null);
            mData_Achievement = new Data_Achievement();
            if (!vObject.IsErr)
                mData_Achievement.LoadJson(vObject.Data);
            // Runs once the achievement table is in place, whether or not its file was read.
            GameInfo.AchievementMgr.DoOtherSaveData();
        }

        if (mData_EffortPic == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "EffortPic", vObject), null);
            mData_EffortPic = new Data_EffortPic();
            if (!vObject.IsErr)
                mData_EffortPic.LoadJson(vObject.Data);
        }

        if (mData_LuckEffect == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "LuckEffect", vObject), null);
            mData_LuckEffect = new Data_LuckEffect();
            if (!vObject.IsErr)
                mData_LuckEffect.LoadJson(vObject.Data);
        }

		// The hero tables are checked and assigned through their properties; the setters write the
		// same fields.
		if (Data_HeroBaseProb == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "HeroSlotBaseProb", vObject), null);
			Data_HeroBaseProb = new Data_HeroBaseProb();
			if (!vObject.IsErr)
			{
				Data_HeroBaseProb.LoadJson(vObject.Data);
				// Init runs only after a successful parse, so a failed read leaves HeroBaseProb
				// uninitialised.
				Data_HeroBaseProb.Init();
			}
		}

		if (Data_HeroBaseRate == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "HeroSlotBaseRate", vObject), null);
			Data_HeroBaseRate = new Data_HeroBaseRate();
			if (!vObject.IsErr)
				Data_HeroBaseRate.LoadJson(vObject.Data);
		}

        if (Data_HeroMode == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "HeroSlotMode", vObject), null);
            Data_HeroMode = new Data_HeroMode();
			if (!vObject.IsErr)
			{
                Data_HeroMode.LoadJson(vObject.Data);
                // HeroMode gets the same parse-then-Init treatment as HeroBaseProb; HeroBaseRate
                // in between has no Init step.
                Data_HeroMode.Init();
			}
		}

        if (Data_Scratch == null)
        {
            // Some file names differ from the table: Data_Scratch reads LuckyCardData and
            // Data_Mahjong reads MahjongScoringData.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "LuckyCardData", vObject), null);
            Data_Scratch = new Data_Scratch();
            if (!vObject.IsErr)
                Data_Scratch.LoadJson(vObject.Data);
        }

        if (Data_LuckyCardPrize == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "LuckyCardPrize", vObject), null);
            Data_LuckyCardPrize = new Data_LuckyCardPrize();
            if (!vObject.IsErr)
                Data_LuckyCardPrize.LoadJson(vObject.Data);
        }

        if (Data_Mahjong == null)
        {
            // The Mahjong table reads the MahjongScoringData file.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "MahjongScoringData", vObject), null);
            Data_Mahjong = new Data_Mahjong();
            if (!vObject.IsErr)
                Data_Mahjong.LoadJson(vObject.Data);
        }

        if (Data_GameCountryData == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "GameCountryData", vObject), null);
            Data_GameCountryData = new Data_GameCountryData();
            if (!vObject.IsErr)
                Data_GameCountryData.LoadJson(vObject.Data);
        }

        if (Data_ASetting == null)
        {
            // This is the only table read without vLanguage; since vLanguage is empty, the
            // resulting path is the same either way.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, "ASetting", vObject), null);
            Data_ASetting = new Data_ASetting();
            if (!vObject.IsErr)
            {
                Data_ASetting.LoadJson(vObject.Data);
                // Both values come from the row with key 1, looked up once for each argument; the
                // HTTP settings are applied only when the file was read.
                GameInfo.HTTPMgr.SetIOSHTTPInfo(Data_ASetting.GetDataByKey(1).Version, Data_ASetting.GetDataByKey(1).ServerSite);
            }
        }

        if (Data_SportGameTeam == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "SportGameTeam", vObject), null);
            Data_SportGameTeam = new Data_SportGameTeam();
            if (!vObject.IsErr)
                Data_SportGameTeam.LoadJson(vObject.Data);
        }

        if (Data_LuckyCardComment == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "LuckyCardComment", vObject), null);
            Data_LuckyCardComment = new Data_LuckyCardComment();
            if (!vObject.IsErr)
                Data_LuckyCardComment.LoadJson(vObject.Data);
        }

        if (Data_GameString == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "GameString", vObject), null);
            Data_GameString = new Data_GameString();
            if (!vObject.IsErr)
                Data_GameString.LoadJson(vObject.Data);
        }

        if (mData_ViewProductTokenPrize == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData(vPath, vLanguage + "ViewProductTokenPrize", vObject), null);
            Data_ViewProductTokenPrize = new Data_ViewProductTokenPrize();
            if (!vObject.IsErr)
                Data_ViewProductTokenPrize.LoadJson(vObject.Data);
        }

        // After the tables, the path switches to the lobby bundle Words location for the remaining
        // fonts.
        vPath = Const_Common.GetLobbyBundle(eBundleKind.Words);
        // Each font is loaded only while GameMgr lacks it, so repeated LoadData calls keep the
        // fonts already set.
        if (GameInfo.GameMgr.Word_Chinese02 == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Chinese02", vObject), null);
            // If the bundle fails, vObject.Obj is null and the cast gives null, so the font is
            // left unset.
            GameObject zFont02 = vObject.Obj as GameObject;
            if (zFont02 != null)
                GameInfo.GameMgr.Word_Chinese02 = zFont02.GetComponent<UIFont>();
        }

        // The symbol font uses the same path and the same null-result handling as Word_Chinese02.
        if (GameInfo.GameMgr.Word_Symbol == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Symbol", vObject), null);
            GameObject zSymbol = vObject.Obj as GameObject;
            if (zSymbol != null)
                GameInfo.GameMgr.Word_Symbol = zSymbol.GetComponent<UIFont>();
        }

        // Atlases are read from the lobby bundle root rather than the Words folder.
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        // Only entries containing "Panel_" and not yet in AtlasMap are loaded. A repeated entry in
        // ATLASMAP is skipped once the first copy is added, so Add never meets an existing key.
        // Atlases added here are found later by CheckNeedLoadAtlas, so LoadBundle does not load
        // them again.
        for (int i = 0; i < Const_UI.ATLASMAP.Length; i++)
        {
            if (!CheckNeedLoadAtlas(Const_UI.ATLASMAP[i]))
                continue;
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAtlas(vPath, Const_UI.ATLASMAP[i], vObject), null);
            GameObject vAtlas = vObject.Obj as GameObject;
            // A failed atlas load leaves Obj null, and that atlas is skipped.
            if (vAtlas == null)
                continue;
            UIAtlas zAtlas = vAtlas.GetComponent<UIAtlas>();
            // The atlas is stored under its ATLASMAP name, which is the key CheckNeedLoadAtlas
            // looks up.
            GameInfo.UIMgr.AtlasMap.Add(Const_UI.ATLASMAP[i], zAtlas);
        }

        // Reads the server table through the global rather than the field, which is the same table
        // while GameInfo.DataMgr still points at this instance.
        GameInfo.GameMgr.SERVERIP_1 = GameInfo.DataMgr.Data_ServerIP.GetIPByHall(1);
        GameInfo.GameMgr.SERVERIP_2 = GameInfo.DataMgr.Data_ServerIP.GetIPByHall(2);
    }

    /// <summary>
    /// 讀取 Data
    /// </summary>
    /// <param name="vPath"></param>
    /// <param name="vName"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    public IEnumerator LoadData(string vPath, string vName, TResObject vObject)
    {
        // Clears the result object before the request.
        vObject.Clear();
        // Table files are vPath + vName + ".txt"; for example, vPath "P/" and "Level" give
        // "P/Level.txt", which Uri then turns into its absolute form.
        string zPath = string.Format("{0}{1}.txt", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        
        // The using block disposes the WWW on every exit, including the error paths.
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Data = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Data = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Copies the bytes into a new array held by vObject, so Data does not depend on the
            // WWW that the using block disposes.
            vObject.Data = new byte[vBundle.bytes.Length];
            System.Array.Copy(vBundle.bytes, 0, vObject.Data, 0, vBundle.bytes.Length);
        }
    }

    /// <summary>
    /// 讀取指定材質
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vMatName">材質名稱</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadMat(string vPath, string vName, string vMatName, TResObject vObject)
    {
        // Loads a single named material from a bundle and returns an instantiated copy of it.
        vObject.Clear();
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // A missing material is only logged; IsErr is left as Clear set it, so callers should
            // test Obj.
            if (!vBundle.assetBundle.Contains(vMatName))
            {
                GameInfo.DebugMsg(vMatName + " not exist!");
            }
            else
            {
                Material vMat = vBundle.assetBundle.LoadAsset(vMatName, typeof(Material)) as Material;
                // Instantiate returns a copy, so changes made through vObject.Obj do not alter the
                // material asset from the bundle.
                vObject.Obj = UnityEngine.Object.Instantiate(vMat);
                vObject.Name = vMatName;
            }
            // The bundle is unloaded with false on both branches, which keeps the loaded material
            // alive.
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 讀取所有材質
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadAllMat(string vPath, string vName, TResObject vObject)
    {
        vObject.Clear();
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // LoadAllAssets returns every asset in the bundle, and only materials are kept. For
            // example, a bundle with 3 materials and 2 textures gives Objs of length 3.
            Object[] vObjArray = vBundle.assetBundle.LoadAllAssets();
            List<Material> vContainer = new List<Material>();
            for (int i = 0; i < vObjArray.Length; i++)
            {
                if (!(vObjArray[i] is Material))
                    continue;
                Material vObj = vObjArray[i] as Material;
                vContainer.Add(vObj);
            }
            // An empty or material-free bundle gives an empty array rather than null; the
            // materials are the bundle's own assets, not copies as in LoadMat.
            vObject.Objs = vContainer.ToArray();
            vContainer.Clear();
            vContainer = null;
            // Unload(false) leaves the collected materials usable after the bundle data is
            // dropped.
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 讀取指定材質
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vTextureName">材質名稱</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadTexture(string vPath, string vName, string vTextureName, TResObject vObject)
    {
        vObject.Clear();
        // An empty name is rejected with IsErr before any request is made.
        if (vTextureName == string.Empty)
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }
        // "none" acts as an explicit no-texture value and is rejected the same way as an empty
        // name.
        if (vTextureName == "none")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // When the named texture is missing, a bundle file whose name contains "Mat_Object"
            // falls back to the texture "slot_00000", and one containing "Mat_Luck" falls back to
            // "PetIcon_000". "Mat_Object" is checked first, and any other bundle leaves Obj as
            // Clear left it.
            if (!vBundle.assetBundle.Contains(vTextureName))
            {
                if (vName.Contains("Mat_Object"))
                {
                    Texture vBgObjTexture = vBundle.assetBundle.LoadAsset("slot_00000", typeof(Texture)) as Texture;
                    vObject.Obj = vBgObjTexture;
                    vObject.Name = "slot_00000";
                }
                else if (vName.Contains("Mat_Luck"))
                {
                    Texture vBgObjTexture = vBundle.assetBundle.LoadAsset("PetIcon_000", typeof(Texture)) as Texture;
                    vObject.Obj = vBgObjTexture;
                    vObject.Name = "PetIcon_000";
                }

                // The missing name is logged in every case, including after a fallback texture was
                // supplied.
                GameInfo.DebugMsg(vTextureName + " not exist!");
            }
            else
            {
                // Unlike LoadMat, the texture is not instantiated; Obj holds the loaded asset
                // itself.
                Texture vTexture = vBundle.assetBundle.LoadAsset(vTextureName, typeof(Texture)) as Texture;
                vObject.Obj = vTexture;
                vObject.Name = vTextureName;
            }
            // Unload(false) keeps the returned texture usable once the bundle data is dropped.
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 讀取所有材質
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadAllTexture(string vPath, string vName, TResObject vObject)
    {
        vObject.Clear();
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Same collect-and-filter pattern as LoadAllMat, keeping only Texture assets.
            Object[] vObjArray = vBundle.assetBundle.LoadAllAssets();
            List<Texture> vContainer = new List<Texture>();
            for (int i = 0; i < vObjArray.Length; i++)
            {
                // The "is Texture" test also accepts subclasses such as Texture2D.
                if (!(vObjArray[i] is Texture))
                    continue;
                Texture vObj = vObjArray[i] as Texture;
                vContainer.Add(vObj);
            }
            // Objs ends up as an empty array when the bundle holds no textures.
            vObject.Objs = vContainer.ToArray();
            vContainer.Clear();
            vContainer = null;
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 讀取指定音效
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vAudioName">音效檔名</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadAudio(string vPath, string vName, string vAudioName, TResObject vObject)
    {
        vObject.Clear();
        // Empty and "none" names are rejected with IsErr before any request, as in the texture
        // loader.
        if (vAudioName == string.Empty)
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }
        if (vAudioName == "none")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // A missing clip is only logged; unlike the texture loader there is no fallback, and
            // Obj stays as Clear left it.
            if (!vBundle.assetBundle.Contains(vAudioName))
            {
                GameInfo.DebugMsg(vAudioName + " not exist!");
            }
            else
            {
                // The clip is the bundle's own asset, not an instantiated copy.
                AudioClip vAudio = vBundle.assetBundle.LoadAsset(vAudioName, typeof(AudioClip)) as AudioClip;
                vObject.Obj = vAudio;
                vObject.Name = vAudioName;
            }
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 讀取所有音效
    /// </summary>
    /// <param name="vPath">路徑</param>
    /// <param name="vName">檔名</param>
    /// <param name="vObject">傳入物件</param>
    /// <returns></returns>
    public IEnumerator LoadAllAudio(string vPath, string vName, TResObject vObject)
    {
        vObject.Clear();
        string zPath = string.Format("{0}{1}.unity3d", vPath, vName);
        System.Uri vUri = new System.Uri(zPath);
        zPath = vUri.AbsoluteUri;
        using (WWW vBundle = new WWW(zPath))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Same collect-and-filter pattern as LoadAllMat, keeping only AudioClip assets.
            Object[] vObjArray = vBundle.assetBundle.LoadAllAssets();
            List<AudioClip> vContainer = new List<AudioClip>();
            for (int i = 0; i < vObjArray.Length; i++)
            {
                if (!(vObjArray[i] is AudioClip))
                    continue;
                AudioClip vObj = vObjArray[i] as AudioClip;
                vContainer.Add(vObj);
            }
            // Objs ends up as an empty array when the bundle holds no clips.
            vObject.Objs = vContainer.ToArray();
            vContainer.Clear();
            vContainer = null;
            vBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// 加入字型
    /// </summary>
    /// <param name="vObject">Object</param>
    private void AddFont(GameObject vObject)
    {
        // Word_Chinese02 takes priority; Word_Chinese01 is used only while Word_Chinese02 is
        // unset, and with neither font set nothing changes. GetComponentsInChildren also searches
        // vObject itself and, by default, finds only components on active objects.
        if (GameInfo.GameMgr.Word_Chinese02 != null)
        {
            // 修改 Label 字型
            UILabel[] vUILabelArray = vObject.GetComponentsInChildren<UILabel>();
            // Labels always receive the bitmap font.
            for (int i = 0; i < vUILabelArray.Length; i++)
            {
                // Assigns the same font object to every label, so the order of the labels does not
                // matter.
                vUILabelArray[i].bitmapFont = GameInfo.GameMgr.Word_Chinese02;
            }

            // 修改 PopupList 字型
            UIPopupList[] vPopupListArray = vObject.GetComponentsInChildren<UIPopupList>();
            for (int i = 0; i < vPopupListArray.Length; i++)
            {
                // A popup list gets the font's dynamicFont as its trueTypeFont when the font has
                // one; otherwise it gets the bitmap font.
                if (GameInfo.GameMgr.Word_Chinese02 != null && GameInfo.GameMgr.Word_Chinese02.dynamicFont != null)
                    vPopupListArray[i].trueTypeFont = GameInfo.GameMgr.Word_Chinese02.dynamicFont;
                else
                    vPopupListArray[i].bitmapFont = GameInfo.GameMgr.Word_Chinese02;
            }
        }
        else if (GameInfo.GameMgr.Word_Chinese01 != null)
        {
            // 修改 Label 字型
            UILabel[] vUILabelArray = vObject.GetComponentsInChildren<UILabel>();
            // Same label handling as above, using Word_Chinese01.
            for (int i = 0; i < vUILabelArray.Length; i++)
            {
                vUILabelArray[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            }

            // 修改 PopupList 字型
            UIPopupList[] vPopupListArray = vObject.GetComponentsInChildren<UIPopupList>();
            for (int i = 0; i < vPopupListArray.Length; i++)
            {
                // Same popup rule as above, using Word_Chinese01's dynamicFont when that font has
                // one.
                if (GameInfo.GameMgr.Word_Chinese01 != null && GameInfo.GameMgr.Word_Chinese01.dynamicFont != null)
                    vPopupListArray[i].trueTypeFont = GameInfo.GameMgr.Word_Chinese01.dynamicFont;
                else
                    vPopupListArray[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            }
        }
    }
}
