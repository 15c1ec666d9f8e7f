/*
 * Drives a top bar of buttons, money, level, VIP icon and a player head picture. Awake finds the
 * children, scales their x positions by UIMgr.GameMovePos and adds an OUISymbol for the head
 * picture. Setting UI registers the button handlers and loads the picture. Every frame, Update
 * follows RoleMgr's game kind, which snaps the bar open or closed, and swaps the two store
 * variants according to CheckStorePoint. Most buttons open other UIs through GameInfo.UIMgr, and
 * several do so only after Const_Common.CheckPhoneAuth passes.
 */
using UnityEngine;

public class OUITopBar : MonoBehaviour
{
	public TUI_Base UI 				{ get { return mUI; } 			set { SetUI(value); } }
	public int GameKind				{ get { return mGameKind; } 	set { SetGameKind(value); } }
	public ushort GameRate 			{ get { return mGameRate; }		set { mGameRate = value; } }
	public bool IsActivity			{ get { return mIsActivity; }	set { mIsActivity = value; } }
	public OUISymbol Symbol	    	{ get { return mSymbol; } }
	public ushort LV				{ set { SetLV(value); } }
	public int Money				{ get { return GetMoney(); } 	set { SetMoney(value); } }

	private int mWidth = 960;			//寬度
	private int mHeight = 640;			//高度
	/// <summary>
	/// Horizontal scale taken from UIMgr.GameMovePos.x and applied to widths and x positions. For
	/// example, 1.2 moves an x of 165 to 198.
	/// </summary>
	public float mRate = 1;				//比例
	public float mRateY = 1;			//比例
    private TUI_Base mUI;				//介面元件
	private int mGameKind;				//場次
	/// <summary>
	/// Whether the bar is extended. Button_Arrow sets or toggles it.
	/// </summary>
	private bool mIsOpen;				//是否伸展
	private ushort mGameRate;
	private bool mIsActivity;
	
	private GameObject mSymbolOnj;
	private OUISymbol mSymbol;
	private UILabel mUILV;
	private UILabel mUIMoney;
	private GameObject mStoreKindA;
	private GameObject mStoreKindB;
	private GameObject mSettingObj;
	private GameObject mItemObj;
	private GameObject mViewproductObj;
	private GameObject mRankObj;
	private GameObject mActivityObj;
	private GameObject mMoneyObj;
	private GameObject mLvObj;
	private GameObject mVipObj;
	private GameObject mExitObj;
    private UISprite mVipSprite;

	private GameObject mGoldObj;
	private GameObject mSliverObj;

	/// <summary>
	/// Unscaled x positions for Item, Viewproduct, Rank, Activity, Setting and GameExit, with one
	/// row per layout kind. GameExit is hidden for row 0.
	/// </summary>
	private float[][] mLobbyPosition =  new float[][]{new float[]{165,225,285,345,405,5000}, new float[]{135,200,255,315,370,425}};
	
	private void Awake()
	{
		// Anchors the container to the grandparent, so this object needs a parent that itself has
		// a parent.
		transform.Find("Container").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);
		//頭像
		mUILV = transform.Find("Container/Container/LV").GetComponent<UILabel>();
		mUIMoney = transform.Find("Container/Container/Money/Label").GetComponent<UILabel>();
		mSymbolOnj = transform.Find("Container/Container/Symbol").gameObject;
		// The symbol is added at runtime, so it works on the Symbol object's own children.
		mSymbol = mSymbolOnj.AddComponent<OUISymbol>();
		mSettingObj = transform.Find("Container/Container/Setting").gameObject;
		mItemObj = transform.Find("Container/Container/Item").gameObject;
		mViewproductObj = transform.Find("Container/Container/Viewproduct").gameObject;
		mRankObj = transform.Find("Container/Container/Rank").gameObject;
		mActivityObj = transform.Find("Container/Container/Activity").gameObject;
		mMoneyObj = transform.Find("Container/Container/Money").gameObject;
		mLvObj = transform.Find("Container/Container/LV").gameObject;
		mVipObj = transform.Find("Container/Container/VIP").gameObject;
        mVipSprite = transform.Find("Container/Container/VIP").gameObject.GetComponent<UISprite>();
		mExitObj = transform.Find("Container/Container/GameExit").gameObject;
		mStoreKindA = transform.Find("Container/Container/Store/KindA").gameObject;
		// KindA starts shown and KindB hidden until UpdateStorePoint switches them in Update.
		mStoreKindA.SetActive(true);
		mStoreKindB = transform.Find("Container/Container/Store/KindB").gameObject;
		mStoreKindB.SetActive(false);
		
		//幸運星特別處理
		mGoldObj = transform.Find("Container/Container/Money/Gold").gameObject;
		// Both currency icons start hidden until SetMoney picks one while a Game UI exists.
		mGoldObj.SetActive(false);
		mSliverObj = transform.Find("Container/Container/Money/Sliver").gameObject;
		mSliverObj.SetActive(false);
		
		mRate = GameInfo.UIMgr.GameMovePos.x;
		mRateY = GameInfo.UIMgr.GameMovePos.y;
		// Stretches the background by mRate and truncates to int. For example, a width of 800 at
		// rate 1.25 becomes 1000.
		transform.Find("Container/Container/Background").GetComponent<UIWidget>().width = (int)(transform.Find("Container/Container/Background").GetComponent<UIWidget>().width * mRate);
		mSymbolOnj.transform.localPosition = new Vector3(mSymbolOnj.transform.localPosition.x * mRate, 31);
		mMoneyObj.transform.localPosition = new Vector3(mMoneyObj.transform.localPosition.x * mRate, 54);
		// LV sits 130 scaled units right of the Symbol's already scaled x, so this line must
		// follow the Symbol line.
		mLvObj.transform.localPosition = new Vector3(mSymbolOnj.transform.localPosition.x + 130 * mRate, 25);
		mVipObj.transform.localPosition = new Vector3(mVipObj.transform.localPosition.x * mRate, 0);
		
		//設定Icon位置
		SetTopBarIconPosition(0);
	}
	
	//設定Icon位置
	public void SetTopBarIconPosition(int iKind)
	{
		// iKind selects a row of mLobbyPosition, so only 0 and 1 index it. Each x is scaled by
		// mRate and each icon keeps a fixed y. For example, kind 1 at rate 1 puts Item at x 135
		// and shows GameExit at 425.
		mItemObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][0] * mRate, 41);
		mViewproductObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][1] * mRate, 39.3f);
		mRankObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][2] * mRate, 39.7f);
		mActivityObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][3] * mRate, 38.5f);
		mSettingObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][4] * mRate, 36.7f);
		mExitObj.transform.localPosition = new Vector3(mLobbyPosition[iKind][5] * mRate, 40);
		if (iKind == 1)
			mExitObj.SetActive(true);
		else mExitObj.SetActive(false);
	}

    /// <summary>
    /// 玩家頭像 Button 事件
    /// </summary>
    /// <param name="vObject"></param>
    public void Button_PlayerIcon(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.UserInfo);
    }
	
	private void Update()
	{
		// Re-applies the game kind whenever RoleMgr's value differs, which also resets the
		// activity flag. The store check runs every frame.
		if (GameKind != GameInfo.RoleMgr.GameKind)
            SetGameKind(GameInfo.RoleMgr.GameKind);
		
		UpdateStorePoint();
	}
	
    /// <summary>
    /// 設定介面元件
    /// </summary>
    /// <param name="vUI"></param>
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
		// Reset runs while the symbol still holds the previous UI, so the null handlers go to that
		// UI. It also clears the busy flag, so the LoadHeadPic call that follows is not skipped.
		mSymbol.Reset();
		mSymbol.UI = mUI;
		mSymbol.LoadHeadPic( GameInfo.RoleMgr.PlayerID);		//讀取大頭貼
		// Button_PlayerIcon is registered with the player ID as the value, but that handler does
		// not use it.
		mSymbol.OnUIClick(Button_PlayerIcon, GameInfo.RoleMgr.PlayerID);
        if (mUI != null)
        {
            mUI.OnUIClick("Panel_TopBar/Container/Container/Arrow", Button_Arrow);							//伸縮
            mUI.OnUIClick("Panel_TopBar/Container/Container/Item", Button_Iten);							//個人道具
            mUI.OnUIClick("Panel_TopBar/Container/Container/Viewproduct", Button_ViewProduct);				//產品一覽
            mUI.OnUIClick("Panel_TopBar/Container/Container/Rank", Button_Rank);							//育成
            mUI.OnUIClick("Panel_TopBar/Container/Container/Activity", Button_Activity);					//活動
            mUI.OnUIClick("Panel_TopBar/Container/Container/Setting", Button_Setting);
            mUI.OnUIClick("Panel_TopBar/Container/Container/Store/KindA/Background", Button_Store);		//商城
            mUI.OnUIClick("Panel_TopBar/Container/Container/Store/KindB/Background1", Button_Store);		//商城
            mUI.OnUIClick("Panel_TopBar/Container/Container/Store/KindB/Background2", Button_StorePoint);		//紅利商城

			if (mVipSprite != null)
				mVipSprite.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel];
        }
    }
	
    /// <summary>
    /// 設定場次
    /// </summary>
    /// <param name="vValue"></param>
    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
		mIsActivity = false;
		// Kind 1 forces the bar open and every other kind closes it, rather than toggling.
		if ( mGameKind == 1 )
			Button_Arrow(true);
		else
			Button_Arrow(false);
    }
	
    /// <summary>
    /// 伸縮 Button 事件
    /// </summary>
    /// <param name="vObject"></param>
	private void Button_Arrow(object vObject)
    {
        // A bool sets the state directly, as SetGameKind passes, and null toggles it.
        if (vObject != null)
            mIsOpen = (bool)vObject;
        else
            mIsOpen = !mIsOpen;

        if (mIsOpen)
        {
            // Open moves the container to y 300×mRateY and closed to 370×mRateY, so at mRateY 1.5
            // that is 450 versus 555. Symbol and VIP also move, and every move takes 0.1 seconds.
            TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(40, 300*mRateY, 0));
			TweenPosition.Begin(mSymbolOnj, 0.1f, new Vector3(-460 * mRate, 30, 0));
			TweenPosition.Begin(mVipObj, 0.1f, new Vector3(-440 * mRate, 0, 0));
        }
        else
        {
            TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(40, 370*mRateY, 0));
			TweenPosition.Begin(mSymbolOnj, 0.1f, new Vector3(-460 * mRate, 60, 0));
			TweenPosition.Begin(mVipObj, 0.1f, new Vector3(-440 * mRate, 100, 0));
        }
    }
	
	/// <summary>
    /// 通知 道具頁面
    /// </summary>
    private void Button_Iten(object vObject)
    {
        // Passes the current game kind, activity flag and game rate to the item page.
        GameInfo.UIMgr.OpenUI<rUI_Item>(eUI.Item, new rUI_Item(GameKind, mIsActivity, mGameRate));
    }
	
	/// <summary>
    /// 活動 Button 事件
    /// </summary>
    /// <param name="vObject"></param>
	private void Button_Activity(object vObject)
    {
		// Returns silently when the phone check fails.
		if (!Const_Common.CheckPhoneAuth())
            return;
		
        GameInfo.UIMgr.OpenUI(eUI.Activity);
    }
	
	/// <summary>
    /// 通知 查看產品
    /// </summary>
    private void Button_ViewProduct(object vObject)
    {
		if (!Const_Common.CheckPhoneAuth())
            return;
		
		GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop(2, 0));					//粉紅色為商城
    }
	
	/// <summary>
    /// 通知 Rank
    /// </summary>
    private void Button_Rank(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Rank);
    }
	
    /// <summary>
    /// 設定 Button
    /// </summary>
    private void Button_Setting(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_GameSetting>(eUI.Setting, new rUI_GameSetting(0, 0));
    }
	
	/// <summary>
    /// 商城 Button 事件，開啟商城
    /// </summary>
    /// <param name="vObject"></param>
	private void Button_Store(object vObject)
    {
		if (!Const_Common.CheckPhoneAuth())
            return;
		
		GameInfo.GameMgr.OpenShop(null);
    }
	
	/// <summary>
    /// 商城 Button 事件，開啟紅利商城
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_StorePoint(object vObject)
    {
        GameInfo.GameMgr.OpenStorePoint(1);
    }
	
    /// <summary>
    /// 取得金額
    /// </summary>
    /// <returns></returns>
    private int GetMoney()
    {
        // Parses the displayed label back with ToInt, so Money returns what was last shown, or 0
        // when the label is missing.
        if (mUIMoney != null)
            return mUIMoney.text.ToInt();

        return 0;
    }
	
	/// <summary>
    /// 設定LV
    /// </summary>
    /// <param name="vLv"></param>
    private void SetLV(ushort vLv)
    {
        if (mUILV != null)
            mUILV.text = vLv.ToString();
    }

	/// <summary>
    /// 設定金額
    /// </summary>
    /// <param name="vMoney"></param>
    private void SetMoney(int vMoney)
    {
		//只有果樹啊老虎機
		TUI_Game vTUI_Game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
		// The currency icons switch only while a Game UI exists: ShowGameKind 3 shows Sliver and
		// other kinds show Gold. Without a Game UI they keep their previous state.
		if (vTUI_Game != null)
		{
			if (GameInfo.RoleMgr.ShowGameKind == 3)
			{
				//切換幣別
				mGoldObj.SetActive(false);
				mSliverObj.SetActive(true);
			}
			else
			{
				//切換幣別
				mGoldObj.SetActive(true);
				mSliverObj.SetActive(false);
			}
		}
		
        if (mUIMoney != null)
            mUIMoney.text = vMoney.ToString();
    }
	
	/// <summary>
    /// 判斷紅利 Button 狀態
    /// </summary>
    private void UpdateStorePoint()
    {
        // Called every frame from Update, so the visible store variant follows CheckStorePoint
        // without any other trigger.
        if (GameInfo.GameMgr.CheckStorePoint())
        {
            mStoreKindB.SetActive(true);
			mStoreKindA.SetActive(false);
        }
        else
        {
			mStoreKindA.SetActive(true);
			mStoreKindB.SetActive(false);
		}
    }

    /// <summary>
    /// 退出遊戲
    /// </summary>
    /// <param name="iClickEvent"></param>
    public void QuitGame(OnUIClickEvent iClickEvent)
	{
        // Registers the handler on GameExit and therefore needs UI to be set. A null handler only
        // logs a message.
        if (iClickEvent != null)
            mUI.OnUIClick("Panel_TopBar/Container/Container/GameExit", iClickEvent);
        else GameInfo.DebugMsg("Exit Setting Error");
	}
}
