/*
 * Drives the scratch-card game screen. BuildUI loads the panel bundle, finds its child objects,
 * loads the card artwork and any per-card-type icons, attaches an OUIScrath to the paint area and
 * wires the buttons. Lottery reveals the current card's result from the amount pushed in through
 * Money. NextLuckyCard checks the balance and requests another card. Both gate on OUIScratch.End,
 * which marks the current card as finished. AutoMode and StopAutoMode switch auto play through
 * flags, stages and timers on the same OUIScrath, and icon coroutines report completion through
 * bLoadTexEnd, which BuildUI polls before initializing the scratch component.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using LanmeLor.Memory;

public class TUI_Scratch : TUI_Base
{
    #region 物件

    //UGUI
    private GameObject mPanel_Scrath;				//刮刮樂面板
    private GameObject mPanel_Comment;				//留言板面板
    private GameObject mMask;						//遮罩
	private GameObject mPanel_paint;				//塗抹物件
	private GameObject mPanel_Head;					//頭貼
	private GameObject mBtn_Exit;					//離開按鈕
	private GameObject mBtn_Plus;					//增加嗶嗶籌碼
    private GameObject mBtn_Comment;					//留言介面按鈕
    private GameObject mBtn_Record;               //兌獎資訊紀錄
	private GameObject mBtn_Lottery;                //一鍵刮開
    private GameObject mBtn_Next;                 //下一張
    private GameObject mBtn_Auto;                 //自動玩
    private GameObject mBtn_Stop;                 //停止自動玩
    private GameObject mBtn_CancelCommont;            //留言板-返回
	private GameObject mPanel_CardGray;				//刮刮樂未中獎效果
	private GameObject mPanel_CardTrue;				//刮刮樂中獎效果
	private GameObject mPanel_BonusMoney;			//中獎金額面板
	private GameObject mLose;						//未中獎
	private GameObject mBonusTitle;					//中獎字樣

    private UILabel mLbl_Comment;					//留言板
    private UILabel mLbl_Money;						//籌碼數量
    private UILabel mLbl_CardPrice;                   //此卡片售價
	private UILabel mLbl_CardNumber;				//卡片編號
    private UILabel mLbl_Price;                   //留言板- 獎金
    private UILabel mLbl_Count;                   //留言板- 步數
	private OUINum mBonusMoney;						//中獎金額

    //控制項與檢查狀態
    private bool bComment = false;
    /// <summary>
    /// Set to true by NextLuckyCard when it tears down a running effect; exposed through DeEffct so
    /// other code can read and reset it.
    /// </summary>
    private bool bDeEffct = false;

    //效果順序	
    private int mMoney = 0;

    //自定界面屬性、流程
    private UITexture mPaintType;                   //塗抹類型
	private OUIScrath mOUIScratch = null;           //刮刮樂元件

    private OUISymbol headSymbol = null;

    //讀取資料區
    private rScratch mData_Scratch = default;			//基本資料
    private rLuckyCardPrize mData_Prize = null;				//獎項
    private ushort mGameType = 0;                                //取得刮刮樂類型
    private ushort mCardNum = 0;                 //刮刮樂編號
    /// <summary>
    /// Threshold copied from the sale info. In Lottery a prize at or above it plays Audio_BLottery
    /// and one below it plays Audio_SLottery; with 1000, a prize of 1000 gets the big sound and 999
    /// the small one.
    /// </summary>
    private int mBigLottery = 0;                  //標準獎金
    private int mCardPrice = 0;                   //售價

    /// <summary>
    /// Buffer taken from the sale info in BuildUI and handed to OUIScrath.GetScratchInfo; the Msg
    /// property lets other code replace it.
    /// </summary>
    private ByteArrayBuffer mMsg = null;

    #endregion

    /// <summary>
    /// Guards NextLuckyCard. It starts true and is cleared when a next-card request is sent, and in
    /// this class only the Next setter turns it back on, so later presses are ignored until it is
    /// reset.
    /// </summary>
    private bool bNext = true;
    /// <summary>
    /// Set by CheckTempTex for card types without extra icons, or by SetData once every icon has
    /// loaded; BuildUI waits on it before calling mOUIScratch.Init.
    /// </summary>
    private bool bLoadTexEnd;
    /// <summary>
    /// Icon textures in load order for card types 7, 8, 11 and 13; only LoadTempTex creates the
    /// list, so it stays null for other types.
    /// </summary>
    private List<Texture> mTempTexList;

	public TUI_Scratch(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
	: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Scrath = null;
		mPanel_BonusMoney = null;
		mPanel_Head = null;
		mBtn_Exit = null;
		mBtn_Plus = null;
        mBtn_Next = null;
        mBtn_Lottery = null;
        mBtn_Record = null;
        mBtn_Comment = null;
        mBtn_Auto = null;
        mBtn_Stop = null;
        mPanel_Comment = null;
        mBtn_CancelCommont = null;
        mLbl_Comment = null;
        mLbl_CardPrice = null;
		mOUIScratch = null;
		mLbl_CardNumber = null;
		mPanel_paint = null;
		mLose = null;
		mBonusTitle = null;
        mLbl_Price = null;
        mLbl_Count = null;
		mPanel_CardGray = null;
		mPanel_CardTrue = null;
		mPaintType = null;
	}

	public GameObject Lose{
		get { return mLose; }	
	}

    public bool Next
    {
        get { return bNext; }
        set { bNext = value; }
    }

    public OUIScrath OUIScratch
    {
        get { return mOUIScratch; }
    }

	public OUINum BonusMoney{
		get { return mBonusMoney; }	
	}

    public GameObject BonusTitle
    {
        get { return mBonusTitle; }
    }

    public ByteArrayBuffer Msg
    {
        get { return mMsg; }
        set { mMsg = value; }
    }

    public GameObject CardTrue
    {
        get { return mPanel_CardTrue; }
    }

    public GameObject CardGray
    {
        get { return mPanel_CardGray; }
    }

    public GameObject Btn_Next
    {
        get { return mBtn_Next; }
    }

    public GameObject Btn_Lottery
    {
        get { return mBtn_Lottery; }
    }

	/// <summary>
	/// Write-only; the value must be set before Lottery runs, because Lottery decides win or loss
	/// from it.
	/// </summary>
	public int Money
	{
		set { mMoney = value; }
	}
    
	public UITexture PaintType
	{
		get { return mPaintType; }
	}

    public bool DeEffct
    {
        get { return bDeEffct; }
        set { bDeEffct = value; }
    }

	public UILabel Lbl_CardNumber
	{
		get { return mLbl_CardNumber; }
	}

    public ushort GameType
    {
        get { return mGameType; }
    }

    public OUISymbol Symbol
    {
        get { return headSymbol; }
    }

	public List<Texture> TempTexList{
		get { return mTempTexList; }
	}

    /// <summary>
    /// Drops the stored references to the panel's children, then lets the base class close the UI.
    /// </summary>
    public override void CloseUI()
    {
        //UGUI
        mPanel_Scrath = null;
		mPanel_BonusMoney = null;
		mPanel_Head = null;
		mBtn_Exit = null;
		mBtn_Plus = null;
        mBtn_Next = null;
        mBtn_Lottery = null;
        mBtn_Record = null;
        mBtn_Comment = null;
        mBtn_Auto = null;
        mBtn_Stop = null;
        mPanel_Comment = null;
        mBtn_CancelCommont = null;
        mLbl_Comment = null;
        mLbl_CardPrice = null;
        mOUIScratch = null;
        mLbl_CardNumber = null;
        mPanel_paint = null;
        mLose = null;
        mLbl_Price = null;
        mLbl_Count = null;
        mBonusTitle = null;
        mPanel_CardGray = null;
        mPanel_CardTrue = null;
        mPaintType = null;

        base.CloseUI();
    }

    #region 初始化

    /// <summary>
    /// The generic argument must be an rLuckyCardSaleInfoType: the cast through object compiles for
    /// any T but throws at run time for another type. Each asset step is awaited in turn. If the
    /// panel bundle fails to load, no child is looked up and nothing after the mask creation runs.
    /// </summary>
    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vScratch)
    {
        rLuckyCardSaleInfoType vCardInfo = (rLuckyCardSaleInfoType)(object)vScratch;
        mShell = vShell;
        mUIMgr.ShowLoading(mShell);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Scratch", vObject));
        mPanel_Scrath = vObject.Obj as GameObject;

        if (mPanel_Scrath != null)
        {
            AddToBone(mPanel_Scrath);
		
			mMask					= FindChild("Panel_Mask");
			mPanel_Head				= FindChild("Panel_Scratch/InfoContainer/Head").gameObject;
            mPanel_Comment          = FindChild("Panel_Scratch/InfoContainer/Panel_Comment");
            mPanel_paint			= FindChild("Panel_Scratch/InfoContainer/GameUnit/Paint");

			mLose					= FindChild("Panel_Scratch/InfoContainer/BonusMoney/Title2");
			mBonusTitle				= FindChild("Panel_Scratch/InfoContainer/BonusMoney/Title");
			mPanel_CardGray			= FindChild("Panel_Scratch/InfoContainer/ScratchCardGray");
			mPanel_CardTrue			= FindChild("Panel_Scratch/InfoContainer/ScratchCardTrue");
			mPanel_BonusMoney		= FindChild("Panel_Scratch/InfoContainer/BonusMoney");

			// CheckTempTex returns at once after starting LoadTempTex, so the icon loads run
			// alongside the card image loads below; their completion is seen only through
			// bLoadTexEnd further down.
			yield return GameInfo.CoroutineMgr.StartCoroutine(CheckTempTex(vCardInfo.CardType));
			//刮刮樂底圖
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Scratch", FindChild("Panel_Scratch/InfoContainer/ScratchCardGray").GetComponent<UITexture>(), vCardInfo.CardType, true));
			//刮刮樂顯示圖
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Scratch", FindChild("Panel_Scratch/InfoContainer/ScratchCardTrue").GetComponent<UITexture>(), vCardInfo.CardType, true));

			mBtn_Exit				= FindChild("Panel_Scratch/ButtonContainer/EixtButton");
			mBtn_Plus				= FindChild("Panel_Scratch/InfoContainer/Money/Plus");

            mBtn_Lottery = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Duijiang");
            mBtn_CancelCommont = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/Cancel");
            mBtn_Comment = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Comment");
            mBtn_Next = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Next");
            mBtn_Record = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Record");
            mBtn_Auto = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Auto");
            mBtn_Stop = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop");

            // SetPic reads mPanel_Comment, so it has to run after that object is found above.
            SetPic();

            mBtn_Stop.SetActive(false);

            mLbl_CardPrice = FindChild("Panel_Scratch/InfoContainer/GameUnit/CardPrice").GetComponent<UILabel>();
            mLbl_Comment = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/Comment").GetComponent<UILabel>();
            mLbl_Money	= FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>();
            mLbl_CardNumber = FindChild("Panel_Scratch/InfoContainer/GameUnit/CardNum/Number").GetComponent<UILabel>();
            mLbl_Price = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/LotteryMoney").GetComponent<UILabel>();
            mLbl_Count = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/Count").GetComponent<UILabel>();

            // Called without a card type, so LoadIcon uses the Mat_Game1 material and loads
            // "Panel_Background" under that exact name.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Panel_Background", FindChild("Panel_Scratch/InfoContainer/Panel_Background").GetComponent<UITexture>()));
            
			// For card type 8 this loads "Paint8" plus the language string from Mat_Game8.
			yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Paint", FindChild("Panel_Scratch/InfoContainer/ScratchTexture/Texture1").GetComponent<UITexture>(), vCardInfo.CardType, true));
            mPaintType = FindChild("Panel_Scratch/InfoContainer/ScratchTexture/Texture1").GetComponent<UITexture>();

			mBonusMoney = FindChild ("Panel_Scratch/InfoContainer/BonusMoney/Number").AddComponent<OUINum> ();
			mBonusMoney.Init(string.Empty, eNumKind.HIDE, 2);

            mMsg = vCardInfo.Msg;

			// The selection screen is closed only after this screen's assets and labels are in
			// place.
			GameInfo.UIMgr.CloseUI(eUI.ScratchSelect);

            mGameType = vCardInfo.CardType;
            mCardNum = vCardInfo.CardNumber;

			mPanel_CardGray.SetActive(false);
			mPanel_CardTrue.SetActive(false);

			mLbl_Money.text = GameInfo.RoleMgr.GMoney.ToString();
            mLbl_CardPrice.text = "$" +vCardInfo.Price.ToString();
            mCardPrice = vCardInfo.Price;

			mLose.SetActive(false);
			mBonusTitle.SetActive(false);

            mBonusMoney.gameObject.SetActive(false);
            
            GameInfo.RoleMgr.GameKind = 14;              //避免刮完第一張卡還沒刮完按照巧克力遊戲的編輯後進入遊戲
			// These labels are moved to x = 20000, far outside the panel, rather than deactivated.
			mLbl_Comment.gameObject.transform.localPosition = new Vector3(20000, 0, 0);
			mLbl_Price.gameObject.transform.localPosition = new Vector3(20000, 0, 0);
			mLbl_Count.gameObject.transform.localPosition = new Vector3(20000, 0, 0);

            mBigLottery = vCardInfo.BigLotteryMoney;

            // Prefers Word_Chinese01 and falls back to Word_Chinese02; if both are null, the label
            // keeps its own font.
            if (GameInfo.GameMgr.Word_Chinese01 != null)
            {
                mLbl_Comment.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            }
            else if (GameInfo.GameMgr.Word_Chinese02 != null)
            {
                mLbl_Comment.bitmapFont = GameInfo.GameMgr.Word_Chinese02;
            }

			// The component gets the card type and message first, then a target size of 599 by
			// 400. Init and LoadPrizeRecord wait until the icon textures exist.
			mOUIScratch = mPanel_paint.AddComponent<OUIScrath>();
			mOUIScratch.CardType = vCardInfo.CardType;
            mOUIScratch.GetScratchInfo(mMsg);
			mOUIScratch.TargetHeight = 400;
			mOUIScratch.TargetWidth = 599;

			// Polls once per frame until the icon coroutines finish; for types without extra icons
			// the flag is already true.
			while(!bLoadTexEnd)
			{
				yield return new WaitForEndOfFrame();
			}

			mOUIScratch.Init();
			mOUIScratch.LoadPrizeRecord();

			#region 按鈕區
				//離開按鈕
				OnUIClick(mBtn_Exit, this.ExitLuckyCard);
				//增加嗶嗶籌碼
				OnUIClick(mBtn_Plus, PlusMoney);
                //獎勵結算
                OnUIClick(mBtn_Lottery, Lottery);
				//留言板返回
				OnUIClick(mBtn_CancelCommont, ControlComment);
				//留言介面開關按鈕
				OnUIClick(mBtn_Comment, ControlComment);
				//下一張刮刮樂
				OnUIClick(mBtn_Next,NextLuckyCard);
				//兌獎資訊紀錄
				OnUIClick(mBtn_Record,ControlRecord);
                //自動遊玩
                OnUIClick(mBtn_Auto, SetAutoMode);
                //停止自動遊玩
                OnUIClick(mBtn_Stop, StopAutoMode);
			#endregion

            #region 開關物件區域

				// The comment panel opens in whatever state bComment holds; a new instance starts
				// hidden.
				mPanel_Comment.SetActive(bComment);

			#endregion

            #region 物件圖片設定區
            SetHeadPic();
            #endregion

            #region 設定EventMask

            SetEventMask(mPanel_Scrath);
            SetEventMask(mPanel_Comment);
            #endregion

            SetDepth(mShell);
			mUIMgr.HideLoading(mShell);

			// The face-up card is shown, and the Next button starts hidden.
			mPanel_CardTrue.SetActive(true);
			mBtn_Next.SetActive(false);

			vObject.Dispose();
			vObject = null;
        }
    }

	//設定語言圖片
	void SetPic()
	{
        ((UILabel)mPanel_Comment.transform.Find("Title").GetComponent<UILabel>()).text = Const_Common.GetDataString(50861);
	}

	#endregion

	#region 領獎條件與獎項顯示

	/// <summary>
	/// Opens the shop with the same call as OpenShop.
	/// </summary>
	void PlusMoney(object vObject)
	{
        //改成直接打開商展介面,規則和/商展面板 按鈕一模一樣
		GameInfo.GameMgr.OpenShop(null);
	}
    //設定頭像
    void SetHeadPic()
    {
        // Adds the head symbol at runtime, loads the current player's picture into it, and makes a
        // click open the user info screen.
        headSymbol = mPanel_Head.AddComponent<OUISymbol>();
        headSymbol.UI = this;
            headSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID, false);
        headSymbol.OnUIClick(OpenUserInfo);
    }

	#endregion

	#region "關閉面板"

	/// <summary>
	/// While the current card is not finished, asks for confirmation, with Button_Confirm and
	/// Button_Cancel as the handlers; otherwise it goes straight to the Lobby.
	/// </summary>
	public void ExitLuckyCard(object vObject)
	{

        if( mOUIScratch.End == false )
        {

            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(string.Empty,Const_Common.GetDataString(50860), 0, Button_Confirm, Button_Cancel , Const_Common.GetDataString(50856), Const_Common.GetDataString(50859)));

        }else{
            GameInfo.UIMgr.OpenUI(eUI.Lobby);
            GameInfo.UIMgr.CloseUI(eUI.Scratch); 
        }
	}

	// 按下確認的事件
	public static void Button_Confirm(object vObject)
	{
        GameInfo.UIMgr.CloseUI(eUI.Scratch);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }

	// 按下取消的事件
	public static void Button_Cancel(object vObject)
	{
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}

    #endregion

    #region 一鍵刮開事件

    public void Lottery(object vObject)
        {
        // Once the card is finished, further presses do nothing.
        if (mOUIScratch.End) return;

        mPanel_BonusMoney.SetActive(true);			

        // A zero prize shows the lose title and the grey card; any other value shows the coin
        // effect and the true card, and records the amount.
        if (mMoney == 0)
        {
            Lose.SetActive(true);
            mOUIScratch.Audio_Lose.Play();

            mPanel_CardGray.SetActive(true);
            mPanel_CardTrue.SetActive(false);
            mOUIScratch.ChangeButtonTimer = 0.3f;
        }
        else
        {
            mOUIScratch.DoEffect("Effect_Coin", 3, mMoney);

            if(mMoney >= mBigLottery)
                mOUIScratch.Audio_BLottery.Play();
            else
                mOUIScratch.Audio_SLottery.Play();

            mPanel_CardGray.SetActive(false);
            mPanel_CardTrue.SetActive(true);
            mOUIScratch.ChangeButtonTimer = 0.3f;
            mOUIScratch.DoRecord(null, mMoney.ToString());
        }

        // Order matters: the card is cleared, marked finished, then ScratchCalNum runs, so every
        // later check of End sees the finished state.
        mOUIScratch.AllClear();

        mOUIScratch.End = true;

        mOUIScratch.ScratchCalNum();

        // In auto mode the next step waits 3.5 s after a win and 2 s after a loss.
        if (OUIScratch.AutoMode)
        {
            if (mMoney > 0)
                OUIScratch.AutoNextTimer = 3.5f;
            else
                OUIScratch.AutoNextTimer = 2;

            OUIScratch.NextAutoStage = AutoModeStage.Lottery;
        }

        // Sends message 25/3 with an empty payload.
        ByteArrayBuffer vMemory = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)25, (byte)3, vMemory);

        // Refreshes the balance label from RoleMgr.GMoney after the result.
        mLbl_Money.text = GameInfo.RoleMgr.GMoney.ToString();
        }

    #endregion 一鍵刮開事件

    //================================================================

    #region 留言板

    void ControlComment(object vObject)
    {
        // One handler serves both the comment button and its cancel button, so each press flips
        // visibility.
        bComment = !bComment;
        mPanel_Comment.SetActive(bComment);
    }

    #endregion

    #region 換下一張卡

    /// <summary>
    /// Does nothing while bNext is false or the current card is unfinished.
    /// </summary>
    public void NextLuckyCard(object vObject)
    {
        if (bNext == false) return;

        if (mOUIScratch.End == false) return;

        //扣款
        if (GameInfo.RoleMgr.GMoney < mCardPrice)
        {
            // Auto play is stopped before the shop prompt, so an unaffordable card ends the auto
            // run.
            StopAutoMode(null);

            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(string.Empty,
                Const_Common.GetDataString(50857),
                0,
                OpenShop,
                Button_Cancel,
                Const_Common.GetDataString(50858),
                Const_Common.GetDataString(50859)));

            return;
        }

        mPanel_BonusMoney.SetActive(false);

        // A running prize effect is stopped: the number jumper halts, the effect is destroyed, and
        // bDeEffct records that it happened.
        if (mOUIScratch.Effect != null)
        {
            bDeEffct = true;
            mBonusMoney.StopNumJumper();
            mOUIScratch.DestroyEffect();
        }

        // Blocks further requests until the Next setter turns it back on.
        bNext = false;

        if (OUIScratch.AutoMode)
        {
            OUIScratch.AutoLotteryTimer = 3.5f;
            OUIScratch.NextAutoStage = AutoModeStage.NextCard;
        }

        // Payload is the card type and then the card number, each as a ushort.
        ByteArrayBuffer vMemory = new ByteArrayBuffer();
        vMemory.WriteUShort(mGameType);
        vMemory.WriteUShort(mCardNum);

        GameInfo.NetMgr.SendMessage((byte)25, (byte)2, vMemory);

        // In auto mode AutoMove is started again after each request.
        if (OUIScratch.AutoMode)
        {
            GameInfo.CoroutineMgr.StartCoroutine(OUIScratch.AutoMove());
        }
    }

    #endregion 換下一張卡

    #region 兌獎資訊紀錄

    void ControlRecord(object vObject)
    {
        // The record view cannot open while the comment panel is open.
        if (bComment == true)
            return;
        else
        {
            string vCardType = mGameType.ToString();
            // Card type 1 is sent as an empty string and other types as their number; type 7
            // becomes "7".
            if (vCardType == "1") vCardType = string.Empty;

            GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(14, CloseDataInfo, vCardType));
        }
    }

    void CloseDataInfo(object vObject)
    {
        // Close handler passed to the record view.
        GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
    }

    #endregion 兌獎資訊紀錄

    #region 開啟嗶嗶商店獎項按鈕事件

    void OpenShop(object vObject)
    {
		GameInfo.GameMgr.OpenShop(null);
    }

    #endregion 開啟嗶嗶商店獎項按鈕事件

	/// <summary>
	/// Loads a texture into vTex from the Scratch materials under the language path. The load runs
	/// before any texture is assigned.
	/// </summary>
	private IEnumerator LoadIcon(string vIconName, UITexture vTex, ushort vGameType = 0, bool vLoadTex = false, List<Texture> vList = null)
	{
		TResObject vObject = new TResObject();
		
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Mats/";

		// The material is Mat_Game1 unless vLoadTex is set, in which case it is Mat_Game plus the
		// type; type 7 gives Mat_Game7.
		string vMatName = "Mat_Game1";
		if(vLoadTex)
		{
			vMatName = "Mat_Game" + vGameType;
		}
		// "Paint" and "Scratch" get the type and language string appended to the name; other names
		// such as "gem2" are used as given.
		if (vIconName != "Paint" && vIconName != "Scratch")
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vIconName, vObject));
        }
        else
        {
        		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vIconName + vGameType + GameInfo.RoleMgr.LanguageString, vObject));
        }
        Texture zTex = vObject.Obj as Texture;

        // If the load returns no texture, vTex keeps its previous texture.
        if (zTex != null)
        {
        		vTex.mainTexture = zTex;
        }

		vObject.Dispose();
		vObject = null;
	}
	//查看個人資訊
	private void OpenUserInfo(object vObject)
	{
		GameInfo.UIMgr.OpenUI(eUI.UserInfo);		
	}

	public void AutoMode(object vObject)
	{
		// The same balance check and shop prompt as NextLuckyCard guard the start of auto play.
		if(GameInfo.RoleMgr.GMoney <  mCardPrice)
		{
			GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(string.Empty,
				Const_Common.GetDataString(50857),
				0,
				OpenShop,
				Button_Cancel,
				Const_Common.GetDataString(50858),
				Const_Common.GetDataString(50859)));
			
			return;
		}

        // When the Next button is hidden, AutoMove starts immediately.
        if (!mBtn_Next.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(OUIScratch.AutoMove());
        }

        // Manual Next and Lottery buttons are disabled while auto play runs; StopAutoMode enables
        // them again.
        mBtn_Next.GetComponent<UIButton>().isEnabled = false;
        mBtn_Lottery.GetComponent<UIButton>().isEnabled = false;

        // The next auto stage is Lottery when the Next button is visible, and NextCard otherwise.
        if (mBtn_Next.activeSelf)
        {
            OUIScratch.NextAutoStage = AutoModeStage.Lottery;
        }
        else
        {
            OUIScratch.NextAutoStage = AutoModeStage.NextCard;
        }

        // Shows the remaining auto count from the scratch component on the stop button.
        FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop/AutoCount/Value").GetComponent<UILabel>().text = mOUIScratch.AutoModeCount.ToString();

		mBtn_Stop.SetActive(true);
        mBtn_Auto.SetActive(false);
        mOUIScratch.AutoMode = true;
	}

	void SetAutoMode(object vObject)
	{
        // Only opens the auto settings dialog with 14; it does not start auto play itself.
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(14));
	}
	
	public void StopAutoMode(object vObject)
	{
		// Reverses AutoMode: hides the icon, clears AutoCoinEnd, swaps the stop and auto buttons
		// back, enables manual buttons and sets the next auto timer to 1 s.
		OUIScratch.AutoModeIcon.SetActive(false);

		OUIScratch.AutoCoinEnd = false;

		mBtn_Stop.SetActive(false);
		mBtn_Auto.SetActive(true);

		mBtn_Next.GetComponent<UIButton>().isEnabled = true;
		mBtn_Lottery.GetComponent<UIButton>().isEnabled = true;
		
		mOUIScratch.AutoMode = false;

		OUIScratch.AutoNextTimer = 1.0f;
	}
	
	IEnumerator CheckTempTex(ushort vGameType)
	{
		// Picks the icon set per card type: 7 loads three "gem" icons, 8 loads six "item" icons,
		// 11 and 13 load five "item" icons. Any other type marks loading done at once.
		switch(vGameType)
		{
			case 7:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(3, "gem", vGameType, 1));
				break;
			case 8:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(6, "item", vGameType, 1));
				break;
			case 11:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(5, "item", vGameType, 1));
				break;
			case 13:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(5, "item", vGameType, 1));
				break;
			default:
				bLoadTexEnd = true;
				break;
		}
		yield break;
	}
	
	/// <summary>
	/// Starts a fresh texture list, creates one holder per icon and loads the icons one after
	/// another.
	/// </summary>
	IEnumerator LoadTempTex(int vCount, string vIconName, ushort vGameType, int vIconGap = 0)
	{
		mTempTexList = new List<Texture>();
		UITexture[] vTexAry = new UITexture[vCount];
		
		for(int idx = 0; idx < vCount; idx++)
		{
			GameObject vObj = new GameObject();
			vObj.transform.parent = mPanel_paint.transform;
			vObj.transform.localScale = Vector3.one;
			// Each holder is a child of the paint object parked at x = 10000 so it stays
			// off-screen.
			vObj.transform.localPosition = new Vector3(10000,0,0);
			UITexture vTex = vObj.AddComponent<UITexture>();
			// The name index is offset by vIconGap; with count 3 and gap 1, the names are gem1,
			// gem2 and gem3.
			GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(vIconName + (idx + vIconGap),vTex,vGameType, true));
			vTexAry[idx] = vTex;

			// Waits until this icon has a texture before starting the next, so the list order
			// matches the index order.
			while(vTexAry[idx].mainTexture == null)
			{
				yield return new WaitForEndOfFrame();
			}
		}
		
		SetData(vTexAry);
	}
	
	void SetData(UITexture[] vTex)
	{
		for(int idx = 0; idx < vTex.Length; idx++)
		{
			// Copies the textures in array order, then raises bLoadTexEnd, which lets BuildUI
			// continue.
			mTempTexList.Add(vTex[idx].mainTexture);
		}
	
		bLoadTexEnd = true;
	}
}
