/*
 * Builds the vertical award table on the AskGod screen from numbered data strings and highlights
 * the row that matches the current continue count, or the bonus row. Awake sets up the scrolling
 * base list, Start fills it through LoadAndSetData, and OnUpdateItem refreshes recycled rows as
 * they scroll, working out shine again from the UI's AskGod state. SetShine, SetBonusShine and
 * ClearShine act on the row objects in Container, and SetShine also springs the panel so the
 * highlighted row moves into view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 小遊戲獎勵列表
/// </summary>
public class OUIAskGodAwardList : OUIBaseList
{
    // 問神介面
    private TUI_AskGod mUI;
    // 獎勵容器
    private GameObject mPanel_AwardContainer;

    public GameObject Panel_AwardContainer
    {
        get { return mPanel_AwardContainer; }
    }

    #region Override

    protected override void Awake()
    {
        base.Awake();

        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        // 设置面板裁剪
        this.Panel.clipping = UIDrawCall.Clipping.SoftClip;

        this.Bounds = new Vector4(-20f, 0f, 195f, 310f);
        this.Direction = eDirection.Vertical;

        this.ItemCount = 23;
        // MoveToPos below moves the panel in steps of 30, the same as this row height, so one
        // award ID equals one row.
        this.ItemHeight = 30f;
        this.FixY = 150f;

        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        this.WrapContent.transform.localPosition = new Vector3(0f, -10f, 0f);

        // The header label uses the base string number itself, and LoadAndSetData reads the row
        // strings at offsets from that number.
        mUI.FindChild("Panel_AskGod/PlayContent/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(mUI.AskGodString_Num);

        mPanel_AwardContainer = gameObject.transform.FindChild("Container").gameObject;
    }

    protected void Start()
    {
        LoadAndSetData();
    }
    /// <summary>
    /// 修改Item訊息項目
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // 取得目前項目索引的訊息
        rLittleGameAward lvInfo = GetInfo<rLittleGameAward>(realIndex);

        // 取得Item物件
        OUIAskGodAwardInfo lvItem = go.GetComponent<OUIAskGodAwardInfo>();
        if (lvItem != null)
        {
            lvItem.Index = realIndex;
            lvItem.AwardName = lvInfo.AwardName;
            lvItem.AwardMoney = lvInfo.AwardMoney;

            // Rows are reused while scrolling, so shine is not kept on the row and is worked out
            // again here. A row shines when its ID equals a positive ContinueCount, and the bonus
            // row also shines when the received prize is Bonus.
            if (lvInfo.ID == mUI.AskGod.ContinueCount && mUI.AskGod.ContinueCount > 0)
            {
                lvItem.Shine = true;
            }
            else
            {
                lvItem.Shine = false;
            }

            if (mUI.AskGod.Rcv_Prize == ePrizeKind.Bonus && lvInfo.ID == Const_AskGod.BonusIndex)
            {
                lvItem.Shine = true;
            }

            lvItem.ID = lvInfo.ID;
        }
    }
    #endregion
    /// <summary>
    /// 新增項目至List
    /// </summary>
    /// <param name="vInfo"></param>
    public void Add(rLittleGameAward vInfo, bool vIsSort = true)
    {
        // 訊息為空的情況
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        // 把資訊加入容器中
        mInfo.Add(vInfo);

        // 檢查是否需要新增項目
        if (CheckNeedAddItem() == false)
        {
            // When the pool already has enough row objects, only the data is stored, and a
            // non-repeating wrap content has its index range widened to match. For example, 5
            // entries give indices 0 to 4.
            if (this.mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject lvGo = GameObject.Instantiate(this.Item) as GameObject;
        OUIAskGodAwardInfo lvItem = lvGo.AddComponent<OUIAskGodAwardInfo>();

        lvItem.List = this;
        lvItem.AwardName = vInfo.AwardName;
        lvItem.AwardMoney = vInfo.AwardMoney;
        lvItem.Shine = vInfo.Shine;
        lvItem.ID = vInfo.ID;



        // A new row also shines when its ID equals a positive ContinueCount, even if vInfo.Shine
        // was false.
        if ( lvItem.ID == mUI.AskGod.ContinueCount && mUI.AskGod.ContinueCount > 0 )
        {
            lvItem.Shine = true;
        }

        // 把Item加入List中
        this.Add(lvItem, vIsSort);
    }

    private void LoadAndSetData()
    {
        string lvStr = string.Empty;
        string lvMaxLine = string.Empty;
        int j = 1;

        // Reads PrizeCount + 2 entries. For index i the name is at base + i + 1 and the amount at
        // base + i + 29. If the amount comes back as the no-data marker, the row gets amount "0"
        // (shown blank) and ID 0. Otherwise the row at i == 1 gets BonusIndex, and the other rows
        // are numbered 1, 2, 3 and so on by j.
        for(int i = 0 ; i < Const_AskGod.PrizeCount + 2 ; i++)
        {
            lvStr = Const_Common.GetDataString(mUI.AskGodString_Num + (i+1) );
            lvMaxLine = Const_Common.GetDataString(mUI.AskGodString_Num + (i+29) );

            if(lvMaxLine != "[:String No Data]")
            {
                if(i==1)
                    Add(new rLittleGameAward(lvStr,lvMaxLine,false,Const_AskGod.BonusIndex),false);
                else
                {
                    Add(new rLittleGameAward(lvStr,lvMaxLine,false,j),false);
                    j++;
                }
            }
            
            else 
                Add(new rLittleGameAward(lvStr,"0",false,0),false);
        }

        Reset();

        this.transform.localPosition = new Vector3(-5f,-130f, 0f);
        
        // When the manager status is 2 or 3, the UI's continue state is set, and the row matching
        // GetCount is highlighted and scrolled to.
        if(GameInfo.LittleGameMgr.Status == 2  || GameInfo.LittleGameMgr.Status == 3)
        {
            mUI.AskGod.SetContinueGame();
            SetShine(GameInfo.LittleGameMgr.GetCount);
        }
    }

    public void SetShine(int vContinueCount)
    {
        // Rows whose ID equals vContinueCount shine and every other row is turned off, the bonus
        // row included.
        for (int i = 0; i < Container.Count; i++)
        {
            if (GetContainerInfo(i).ID == vContinueCount)
            {
                GetContainerInfo(i).Shine = true;
            }
            else
            {
                GetContainerInfo(i).Shine = false;
            }
        }

        MoveToPos(vContinueCount);
    }

    /// <summary>
    /// Returns null when there is no container or the index is outside 0 to Count-1. Otherwise it
    /// returns the row component on that pooled object.
    /// </summary>
    private OUIAskGodAwardInfo GetContainerInfo(int vIndex)
    {
        if (Container == null)
        {
            return null;
        }

        if (vIndex < 0)
        {
            return null;
        }

        if (vIndex > Container.Count - 1)
        {
            return null;
        }


        return Container[vIndex].gameObject.GetComponent<OUIAskGodAwardInfo>();
    }

    public void ClearShine()
    {
        for (int i = 0; i < Container.Count; i++)
        {
            GetContainerInfo(i).Shine = false;
        }
    }

    private void MoveToPos(int vContinueCount)
    {
        float lvPos = 0;
        
        // Target y is (4 - count) * -30 - 130, so count 4 gives -130 and count 10 gives 50. A
        // result below -130 (counts under 4) becomes -140, and a result above 394 is capped at
        // 394. Adding 10 then puts the panel between -130 and 404.
        lvPos = (4 - vContinueCount) * -30 - 130 ;
        
        if(lvPos < -130f) lvPos = -140f;
        if(lvPos >  394f)  lvPos =  394f;

        SpringPanel.Begin(gameObject, new Vector3(-5f, lvPos + 10f, 0f), 2f);
    }

    public void ResetPos()
    {
        // Springs back to the same start position that LoadAndSetData places the list at.
        SpringPanel.Begin(gameObject, new Vector3(-5f, -130f, 0f), 2f);
    }

    public void SetBonusShine()
    {
        for (int i = 0; i < Container.Count; i++)
        {
            // Only the first row with BonusIndex is lit, then the panel returns to the top. Other
            // rows keep their current shine.
            if (GetContainerInfo(i).ID == Const_AskGod.BonusIndex)
            {
                GetContainerInfo(i).Shine = true;
                ResetPos();
                break;
            }
        }
    }
}
