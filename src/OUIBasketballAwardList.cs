/*
 * Shows the basketball award table. Awake sets the list geometry and looks up the basketball UI.
 * Start fills the table from the string table through LoadAndSetData. OnUpdateItem rebinds
 * recycled rows and lights the row that matches the current continue count, or the bonus row once
 * the bonus prize is received. SetShine, SetBonusShine and ClearShine change only the rows held in
 * Container, and can spring the panel to a new position.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIBasketballAwardList : OUIBaseList {

    TUI_Basketball          mUI;
    GameObject              mPanel_AwardContainer;



    public GameObject Panel_AwardContainer {
        get { return mPanel_AwardContainer; }
    }
    
    protected override void Awake() {
        base.Awake();

        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
        
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(-20, 0, 195, 310);
        Direction = eDirection.Vertical;
        // 23 pooled rows of 30 units each, clipped softly to the bounds above.
        ItemCount = 23;
        ItemHeight = 30f;
        FixY = 150;

        WrapContent.transform.localPosition = new Vector3(0, -10, 0);
        
        mUI.FindChild("Panel_Basketball/PlayContent/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(mUI.BasketballString_Num);
        mPanel_AwardContainer = gameObject.transform.FindChild("Container").gameObject;
    }

    protected void Start() {

        LoadAndSetData();
        
    
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex) {

        base.OnUpdateItem(go, wrapIndex, realIndex);

        rLittleGameAward theInfo = GetInfo<rLittleGameAward>(realIndex);
        OUIBasketballAwardInfo vUI = go.GetComponent<OUIBasketballAwardInfo>();

        if (vUI != null) {

            vUI.Index = realIndex;

            vUI.AwardName = theInfo.AwardName;
            vUI.AwardMoney = theInfo.AwardMoney;
            // The count must be above zero because rows without money text get ID 0 and must stay
            // unlit.
            if(theInfo.ID == mUI.Basketball.ContinueCount && mUI.Basketball.ContinueCount > 0) { 
                vUI.Shine = true; 
            }else {
                vUI.Shine = false;
            }

            // Runs after the count check so the bonus row can be lit whatever the count says.
            if (mUI.Basketball.Rcv_Prize == eBasketballPrizeKind.Bonus && theInfo.ID == Const_Basketball.BonusIndex) {
                vUI.Shine = true;
            }


            vUI.ID = theInfo.ID;
        
        }

    }

    public void Add(rLittleGameAward vInfo, bool vIsSort = true) {

        if (mInfo == null) {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // When the pool already has enough items, only the wrap index range is widened so
        // scrolling reaches the new entry; no row object is created.
        if (!CheckNeedAddItem()) {
            if (!mWrapContent.isRepeat) {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        GameObject rItem = (GameObject)GameObject.Instantiate(Item);
        OUIBasketballAwardInfo vUI = rItem.AddComponent<OUIBasketballAwardInfo>();
        vUI.List = this;
        vUI.AwardName = vInfo.AwardName;
        vUI.AwardMoney = vInfo.AwardMoney;
        vUI.Shine = vInfo.Shine;
        vUI.ID = vInfo.ID;
        
        if(vUI.ID == mUI.Basketball.ContinueCount  && mUI.Basketball.ContinueCount > 0) {
            vUI.Shine = true;
        }

        Add(vUI, vIsSort);

    }


    void LoadAndSetData() {

        string tTitleTxtKey = string.Empty;
        string tTitleTxtMoney = string.Empty;
        int tIndex = 1;
        // Loads PrizeCount + 2 rows. A row's name is string BasketballString_Num + i + 1 and its
        // money is string BasketballString_Num + i + 29, so for i = 0 these are Num+1 and Num+29.
        for (int i = 0; i < Const_Basketball.PrizeCount + 2; i++) {

            tTitleTxtKey = Const_Common.GetDataString(mUI.BasketballString_Num + (i + 1));
            tTitleTxtMoney = Const_Common.GetDataString(mUI.BasketballString_Num + (i + 29));
            rLittleGameAward tInfo;
            // "[:String No Data]" is what the lookup returns when no money text exists; such rows
            // get money "0" and ID 0.
            if (tTitleTxtMoney != "[:String No Data]") {
                // The second row takes BonusIndex. The other rows with money get IDs 1, 2, 3… in
                // order, so i=0 gets 1 and i=2 gets 2.
                if(i == 1) {
                    tInfo = new rLittleGameAward(tTitleTxtKey, tTitleTxtMoney, false, Const_Basketball.BonusIndex);
                }else {
                    tInfo = new rLittleGameAward(tTitleTxtKey, tTitleTxtMoney, false, tIndex);
                    tIndex += 1;
                }
            }else {
                tInfo = new rLittleGameAward(tTitleTxtKey, "0", false, 0);
            }


            Add(tInfo, false);
        }
        Reset();
        transform.localPosition = new Vector3(-5, -130, 0);

        // When the mini-game Status is 2 or 3, the continued game is restored and its saved count
        // is highlighted.
        if(GameInfo.LittleGameMgr.Status == 2 || GameInfo.LittleGameMgr.Status == 3) {
            
            mUI.Basketball.SetContinueGame();
            SetShine(GameInfo.LittleGameMgr.GetCount);
        }
    }

    public void SetShine(int vContinueCount) {

        // Lights only the row whose ID equals the count and unlights the others.
        for (int i = 0; i < Container.Count; i++) {
            if (GetContainerInfo(i).ID == vContinueCount) {
                GetContainerInfo(i).Shine = true;
            }
            else {
                GetContainerInfo(i).Shine = false;
            }
        }

        MoveToPos(vContinueCount);
    }

    /// <summary>
    /// Returns null for an index outside Container; the loops here stay within Container.Count.
    /// </summary>
    OUIBasketballAwardInfo GetContainerInfo(int vIndex) {

        if (Container == null) { return null; }
        if (vIndex < 0) { return null; }
        if (vIndex > Container.Count - 1) { return null; }

        return Container[vIndex].gameObject.GetComponent<OUIBasketballAwardInfo>();

    }

    public void ClearShine() {
        for (int i = 0; i < Container.Count; i++) {
            GetContainerInfo(i).Shine = false;
        }
    }

    void MoveToPos(int vContinueCount) {

        float mValue = 0;
        // Each count above 4 moves the target up by 30. Count 4 gives -130 and count 10 gives 50.
        // Any count below 4 gives less than -130 and is set to -140. Counts of 22 and above reach
        // the 394 cap.
        mValue = ((4 - vContinueCount) * -30) - 130;

        if (mValue < -130) { mValue = -140; }

        if (mValue > 394) { mValue = 394; }

        // The 10 added here makes a clamped low count land at -130, the same spot as ResetPos.
        SpringPanel.Begin(gameObject, new Vector3(-5, mValue + 10, 0), 2f);
    }

    public void ResetPos() {
        SpringPanel.Begin(gameObject, new Vector3(-5, -130, 0), 2f);
    }

    public void SetBonusShine() {

        for (int i = 0; i < Container.Count; i++) {
            // Stops at the first bonus row and springs the panel back to its starting position.
            if (GetContainerInfo(i).ID == Const_Basketball.BonusIndex) {
                GetContainerInfo(i).Shine = true;
                ResetPos();
                break;
            }
        }
    }
}
