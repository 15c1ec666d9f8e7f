/*
 * Drives the VIP tab of the user-info window. Awake wires the widgets and shows the error
 * container, and the first Update switches to the VIP container because CheckIsError always
 * returns false. Each frame pulses the alpha of the VIP frame and refreshes progress toward the
 * next level. Every 10 seconds, Init re-reads the VIP level to set the icons and the frame
 * position, and to choose between a shop link and the stored-value numbers.
 */
using UnityEngine;

public class OUIVip : MonoBehaviour
{
    private TUI_UserInfo mUI;

    private GameObject mContainer_Error;
    private GameObject mContainer_Vip;


    private UnityEngine.GameObject mNowVipLevel;
    private UnityEngine.GameObject mNextVipLevel;

    private UISprite mVipFrame;

    private GameObject mGotoStored;
    private GameObject mStoredData; 

    private UILabel mBetValue;
    private UILabel mMoneyValue;

    /// <summary>
    /// Seconds until Update next calls Init; it starts at 10, so the first automatic refresh comes
    /// 10 seconds after Update begins.
    /// </summary>
    private float mUpdateSec = 10;

    /// <summary>
    /// X positions of the frame for VIP levels 1 to 5, indexed by level minus 1; VIP 3 uses 50.
    /// </summary>
    private float[] mVipFramePosx = { -230.0f, -90.0f, 50.0f, 190.0f, 320.0f };
    /// <summary>
    /// Pulse state: a step every 0.05 seconds changes alpha by 0.1, falling from 1 while Dark and
    /// rising back to 1 while Shine.
    /// </summary>
    private float mVipFrameTimer = 0.05f;
    private float mVipFrameAlpha = 1.0f;
    private eShineKind mVipFrameKind = eShineKind.Dark;

    void Awake()
    {
        mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mContainer_Error = mUI.FindChild("Panel_UserInfo/Panel_Vip/Container_Error");
        mContainer_Error.SetActive(false);

        mContainer_Vip = mUI.FindChild("Panel_UserInfo/Panel_Vip/Container_Vip");
        mContainer_Vip.SetActive(false);

        mNowVipLevel = mContainer_Vip.transform.Find("Level/NowLevel").gameObject;
        mNextVipLevel = mContainer_Vip.transform.Find("Level/NextLevel").gameObject;

        mVipFrame = mContainer_Vip.transform.Find("VipFrame").GetComponent<UISprite>();


        mGotoStored = mContainer_Vip.transform.Find("GotoStored").gameObject;
        mStoredData = mContainer_Vip.transform.Find("StoredData").gameObject;

        mBetValue = mStoredData.transform.Find("Value1").GetComponent<UILabel>();
        mMoneyValue = mStoredData.transform.Find("Value").GetComponent<UILabel>();

		mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/Button_LevelUp", Button_OpenShop);
        mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/Button_Buy", Button_GuideVIP);
        mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/GotoStored/Background", Button_OpenShop);
        Initial();
    }

    /// <summary>
    /// Start-up state: the error container is visible and both stored-value sections stay hidden
    /// until Init chooses one.
    /// </summary>
    void Initial()
    {
        mContainer_Error.SetActive(true);
        mContainer_Vip.SetActive(false);

        mGotoStored.SetActive(false);
        mStoredData.SetActive(false);
    }
	
	void Start()
	{
	}

	/// <summary>
	/// At level 0 the frame keeps its scene position, because the position table has no entry for
	/// it. Below V5 the next-level icon shows VIPLevel + 1. Levels 0 and 1 show the shop link and
	/// higher levels show the stored-value numbers; the activeSelf checks toggle only when the
	/// section to show is inactive.
	/// </summary>
	public void Init()
	{
		mNowVipLevel.GetComponent<UISprite>().spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel];
		if (mVipFrame != null && GameInfo.RoleMgr.VIPLevel >= 1)
			mVipFrame.transform.localPosition = new Vector3(mVipFramePosx[GameInfo.RoleMgr.VIPLevel - 1], 75, 0);

		if (GameInfo.RoleMgr.VIPLevel != (int)eVIPLevel.V5)
		{
			mNextVipLevel.gameObject.SetActive(true);
			mNextVipLevel.GetComponent<UISprite>().spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel + 1];
		}
		else mNextVipLevel.gameObject.SetActive(false);
        
		if (GameInfo.RoleMgr.VIPLevel <= 1)
		{
			if (!mGotoStored.activeSelf)
			{

				mGotoStored.SetActive(true);
				mStoredData.SetActive(false);
			}
		}
		else 
		{
			if (!mStoredData.activeSelf)
			{
				mGotoStored.SetActive(false);
				mStoredData.SetActive(true);
			}
		}
	}
	
	void Update()
    {
        if (mUpdateSec>0)
        {
            mUpdateSec -= Time.deltaTime;
        }
        else
        {
            mUpdateSec = 10.0f;
            Init();
        }

        VipFrameShine();

        if (CheckIsError()) return;

        // Progress needs the stored-value record; until it arrives, the labels keep their current
        // text.
        if (GameInfo.RoleMgr.OD.VIPStoredValue == null) return;

        SetUpVipData();

        int bCheepestBetLevel = 0, bCheepestMoneyLevel = 2, bCheepestPointLevel2 = 2;
        int aMyStored = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int aMyPoints = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];
        for (int i = 0; i < GameInfo.DataMgr.Data_ShowMeMoney.GetCount(); i++)
        {
            rShowMeMoney TargetItem = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(i);
            if (aMyStored >= TargetItem.StoredPoint)
            {
                if (TargetItem.ID > bCheepestBetLevel)
                    bCheepestBetLevel = TargetItem.ID;
                if (TargetItem.ID > bCheepestMoneyLevel)
                    bCheepestMoneyLevel = TargetItem.ID;
            }
            if (aMyPoints >= TargetItem.GamePoints)
            {
                if (TargetItem.ID > bCheepestBetLevel)
                    bCheepestBetLevel = TargetItem.ID;
                if (TargetItem.ID > bCheepestPointLevel2)
                    bCheepestPointLevel2 = TargetItem.ID;
            }
        }

        int vipLevel = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;

        if (bCheepestMoneyLevel == vipLevel)
            bCheepestMoneyLevel--;

        if (bCheepestPointLevel2 == vipLevel)
            bCheepestPointLevel2--;

    }

    /// <summary>
    /// Shows the VIP container and hides the error one on every call, and never reports an error.
    /// </summary>
    bool CheckIsError()
    {
        mContainer_Error.SetActive(false);
        mContainer_Vip.SetActive(true);
        return false;
    }

	/// <summary>
	/// Shared by the level-up button and the background of the stored-value link.
	/// </summary>
	void Button_OpenShop(object vObject)
	{
		GameInfo.GameMgr.OpenShop(null);
	}
	/// <summary>
	/// Shows a message window whose body joins the strings with IDs 45051, 45052 and 45053.
	/// </summary>
	void Button_Detial(object vObject)
	{
		string tContent = string.Empty;
		tContent = Const_Common.GetDataString(45051) + Const_Common.GetDataString(45052) + Const_Common.GetDataString(45053);

		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, tContent));
	}
    void Button_GuideVIP(object vObject)
    {
		GameInfo.UIMgr.OpenUI(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }

    /// <summary>
    /// Alpha steps are spaced by the 0.05-second timer, so a full fade out and back takes about 20
    /// steps, roughly one second; the frame's RGB values are left as they are.
    /// </summary>
    void VipFrameShine()
    {
        if (mVipFrame == null) return;

        if (mVipFrameTimer > 0)
        {
            mVipFrameTimer -= Time.deltaTime;
        }
        else
        {
            switch (mVipFrameKind)
            {
                case eShineKind.Dark:
                    mVipFrameAlpha -= 0.1f;
                    if (mVipFrameAlpha <= 0.0f)
                    {
                        mVipFrameAlpha = 0.0f;
                        mVipFrameKind = eShineKind.Shine;
                    }
                    break;
                case eShineKind.Shine:
                    mVipFrameAlpha += 0.1f;
                    if (mVipFrameAlpha >= 1.0f)
                    {
                        mVipFrameAlpha = 1;
                        mVipFrameKind = eShineKind.Dark;
                    }
                    break;
            }
            mVipFrame.color = new Color(mVipFrame.color.r, mVipFrame.color.g, mVipFrame.color.b, mVipFrameAlpha);
            mVipFrameTimer = 0.05f;
        }

    }

    /// <summary>
    /// Shows progress toward the next level as "have / need" for game points and stored value. Each
    /// total sums the two array entries and is capped at the target, so 1500 points against 1000
    /// needed reads "1000 / 1000". The next level's row is read by index VIPLevel + 1, and at V5 or
    /// above the method returns early, leaving the labels unchanged.
    /// </summary>
    void SetUpVipData()
    {
        if (mBetValue == null) return;
        if (mMoneyValue == null) return;
        if (GameInfo.RoleMgr.VIPLevel >= (int)eVIPLevel.V5) return;
        rShowMeMoney tNextLevel = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.RoleMgr.VIPLevel + 1);
        int eldaRaPoints = tNextLevel.GamePoints;
        int tStorePoints = tNextLevel.StoredPoint;


        int aMyStored = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int aMyPoints = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];

        if (aMyPoints > eldaRaPoints)
            aMyPoints = eldaRaPoints;

        if (aMyStored > tStorePoints)
            aMyStored = tStorePoints;

        mBetValue.text = string.Format("{0} / {1}", aMyPoints, eldaRaPoints);
        mMoneyValue.text = string.Format("{0} / {1}", aMyStored, tStorePoints);
    }

}
