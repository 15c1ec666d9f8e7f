/*
 * Drives one card in a purchase list. The list assigns GoodsID, ItemCount, RequireCount,
 * RequireStr and HintStr, and then Kind last, whose setter loads the icon from the market record
 * and writes the title, price and memo labels. RequireCount also picks a first-stored record when
 * the current kind is 5, 6 or 7. Update checks that record every frame against the server time to
 * show or clear a blinking bonus label. Icons load through a coroutine on GameInfo.CoroutineMgr:
 * the loading indicator is switched on before the load and off in the SetIcon callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class OUIMyCardInfo : OUIBaseInfo
{
    private OUILoading mLoading;
    private UITexture mIcon;
    private UISprite mTitleIcon;
    private UISprite mMoneyIcon;
    private UILabel mTitle;
    private UILabel mBValue;
    private UILabel mLabel_Bonus;
    private UILabel mLabel_Memo;

    /// <summary>
    /// Price text for the money label, filled by SetRequireStr and read by SetKind.
    /// </summary>
    private string mRequireStr = string.Empty;
    private string mHintStr = string.Empty;

    private int mKind;
    private int mGoodsID;
    private int mItemID;
    private int mItemCount;
    private int mRequireID;
    private int mRequireCount;
    private byte mStatus;
    private int mEffectNum;
    private int mIAPObj;
    /// <summary>
    /// First-stored record chosen in SetRequireCount; its StartTime, EndTime, MarkID and Detail
    /// drive the bonus label.
    /// </summary>
    private rFirstStored mFirstStoredData;
    /// <summary>
    /// 設定UI
    /// </summary>
    public TUI_MyCard UI { get { return GetUI(); } }
    /// <summary>
    /// 種類
    /// </summary>
    public int Kind { get { return mKind; } set { SetKind(value); } }

    /// <summary>
    /// 商品 ID
    /// </summary>
    public int GoodsID { get { return mGoodsID; } set { SetGoodsID(value); } }

    /// <summary>
    /// 道具(禮物) ID
    /// </summary>
    public int ItemID { get { return mItemID; } set { SetItemID(value); } }


    /// <summary>
    /// 道具(禮物) 數量
    /// </summary>
    public int ItemCount { get { return mItemCount; } set { SetItemCount(value); } }

    /// <summary>
    /// 購買需求 ID
    /// </summary>
    public int RequireID { get { return mRequireID; } set { SetRequireID(value); } }


    /// <summary>
    /// 購買需求量
    /// </summary>
    public int RequireCount { get { return mRequireCount; } set { SetRequireCount(value); } }

    /// <summary>
    /// 購買需求量字串
    /// </summary>
    public string RequireStr { get { return mRequireStr; } set { SetRequireStr(value); } }

    /// <summary>
    /// 購買需求量文字敘述
    /// </summary>
    public string HintStr { get { return mHintStr; }set { mHintStr = value; } }

    /// <summary>
    /// 狀態
    /// </summary>
    public byte Status { get { return mStatus; }set { SetStatus(value); } }

    /// <summary>
    /// 特效顯示數量
    /// </summary>
    public int EffectNum { get { return mEffectNum; } set { SetEffectNum(value); } }

    public int IAPObj { get { return mIAPObj; }set { mIAPObj = value; } }

    public string Label_Bonus_Txt
    {
        get { return mLabel_Bonus.text; }
        // Each new text is followed by MakePixelPerfect, so the label widget is resized to fit the
        // string.
        set {
            mLabel_Bonus.text = value;
            mLabel_Bonus.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // UI_BASE is the shared MyCard window; GetUI casts it to TUI_MyCard, and the click handler
        // below is registered through it.
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.MyCard);

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        // The loading indicator is added at runtime; LoadIcon switches it on and SetIcon switches
        // it off.
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitleIcon = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();
        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();

        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();

        // Tweens alpha toward 0 over 0.75 seconds; with PingPong style the bonus label keeps
        // fading out and back in while it has text.
        TweenAlpha vTween = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0f);
        vTween.style = UITweener.Style.PingPong;
        vTween.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1.5f, 1f);

        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();
        // A click anywhere on the card calls Button_Purchase.
        UI_BASE.OnUIClick(gameObject, new OnUIClickEvent(Button_Purchase), null);
    }

    /// <summary>
    /// Runs every frame, so the bonus label follows the server clock without any other trigger.
    /// </summary>
    public void Update()
    {
        UpdateBonus();
    }

    public void UpdateBonus()
    {
        // ServerTime is converted to an OLE Automation date, a double counting days, so it can be
        // compared with the record's StartTime and EndTime. Before the start or after the end the
        // label is cleared; inside the window CheckBonus decides.
        if (GameInfo.GameMgr.ServerTime.ToOADate() < mFirstStoredData.StartTime)
        {
            Label_Bonus_Txt = string.Empty;
        }
        else if (GameInfo.GameMgr.ServerTime.ToOADate() > mFirstStoredData.EndTime)
        {
            Label_Bonus_Txt = string.Empty;
        }
        else
        {
            CheckBonus(mFirstStoredData.MarkID);
        }
    }

    private bool CheckBonus(int iIndex)
    {
        // The label is cleared first, so it keeps text only when the mark test below passes.
        Label_Bonus_Txt = string.Empty;
        // Without mark data on the role, no bonus is shown and the result is false.
        if (GameInfo.RoleMgr.Base.FirstStoredMark == null) return false;

        // The detail text is shown when the mark read for iIndex is 0, or when iIndex is -1; any
        // other mark value leaves the label empty and returns false.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            Label_Bonus_Txt = Const_Common.GetDataGameString(mFirstStoredData.Detail);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reloads the icon whenever the card becomes active, because LoadIcon starts no coroutine
    /// while the object is inactive.
    /// </summary>
    private void OnEnable()
    {
        rMarket vMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        LoadIcon(vMarket.Icon, vMarket.Mat, SetIcon);
    }

    private TUI_MyCard GetUI()
    {
        return (TUI_MyCard)UI_BASE;
    }

    /// <summary>
    /// This setter reads fields that must already be set: the icon comes from the market record for
    /// mGoodsID, the title shows mItemCount, the money label shows mRequireStr and the memo shows
    /// HintStr.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        rMarket vMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        LoadIcon(vMarket.Icon, vMarket.Mat, SetIcon);
        mTitle.text = string.Format("{0}", mItemCount);
        mBValue.text = string.Format("{0}", mRequireStr);
        mLabel_Memo.text = string.Format("{0}", HintStr);

    }

    private void SetGoodsID(int vGoodsID)
    {
        mGoodsID = vGoodsID;
    }

    private void SetItemID(int vItemID)
    {
        mItemID = vItemID;
    }

    private void SetItemCount(int vItemCount)
    {
        mItemCount = vItemCount;
    }

    private void SetRequireID(int vRequireID)
    {
        mRequireID = vRequireID;
    }

    private void SetRequireCount(int vRequireCount)
    {
        mRequireCount = vRequireCount;

        // The current mKind picks the first-stored group that is passed to GetData with the
        // required amount: kind 5 uses 2, kind 6 uses 3 and kind 7 uses 1. Any other kind leaves
        // mFirstStoredData as it was.
        switch(mKind)
        {
            case 5: mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(2, mRequireCount);break;
            case 6: mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(3, mRequireCount); break;
            case 7: mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(1, mRequireCount); break;
        }
        
    }


    private void SetStatus(byte vStatus)
    {
        mStatus = vStatus;
    }

    private void SetEffectNum(int vEffectNum)
    {
        mEffectNum = vEffectNum;

        if (vEffectNum == 0) 
        {

            return;
        }
    }

    /// <summary>
    /// The price text is built from mRequireCount, so RequireCount has to be assigned before
    /// RequireStr; a count of 150 gives NT$150.
    /// </summary>
    private void SetRequireStr(string vRequireStr)
    {
        mRequireStr = "NT$" + mRequireCount.ToString();
    }

    /// <summary>
    /// Callback for LoadTexture; it clears the loading indicator even when the texture widget is
    /// missing.
    /// </summary>
    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }
        mLoading.IsLoading = false;
    }

    /// <summary>
    /// Blanks the current texture first, so an empty material or icon name leaves the card blank
    /// without turning the indicator on.
    /// </summary>
    private void LoadIcon(string vName, string vMat, EVT_SetTex1 vCallback)
    {
        mIcon.mainTexture = null;

        if (vMat == null || vMat == string.Empty) return;
        if (vName == null || vName == string.Empty) return;

        mLoading.IsLoading = true;

        // Materials are read from persistentDataPath/Resources/, then the language folder, then
        // Lobby/Mats/.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // The coroutine runs on GameInfo.CoroutineMgr rather than on this card, and it only starts
        // while this object is active.
        if(this.gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vPath, vMat, vName, vCallback));
    }

    private void Button_Purchase(object vObject)
    {
    }

    /// <summary>
    /// Closes the Purchase window, not the MyCard window that owns this card.
    /// </summary>
    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }

    /// <summary>
    /// 依參數名稱來載入特效
    /// </summary>
    /// <param name="vName">參數名稱</param>
    /// <param name="vTime">播放時間</param>
    /// <returns></returns>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        // LoadBundle fills this holder with the loaded object; it is disposed at the end whether
        // or not the load produced a GameObject.
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        GameObject vObject = vObj.Obj as GameObject;

        if (vObject != null)
        {
            // The prefab's local transform is saved before reparenting and restored after it, so
            // its offsets stay relative to this card and are not recomputed from world placement.
            Vector3 vLocalP = vObject.transform.localPosition;
            Vector3 vLocalA = vObject.transform.localEulerAngles;
            Vector3 vLocalS = vObject.transform.localScale;

            vObject.transform.parent = transform;
            vObject.transform.localPosition = vLocalP;
            vObject.transform.localEulerAngles = vLocalA;
            vObject.transform.localScale = vLocalS;
            ParticleSystem vPS = vObject.transform.GetComponent<ParticleSystem>();
            if (vPS != null)
            {
                // The emission rate follows EffectNum, which the list sets to three times the row
                // position plus one.
                vPS.emissionRate = mEffectNum;
            }

            // Sets the sorting order to 1 and schedules the effect to destroy itself after vTime
            // seconds.
            vObject.GetComponent<Renderer>().sortingOrder = 1;
            Destroy(vObject, vTime);
        }

        vObj.Dispose();
        vObj = null;
    }
}
