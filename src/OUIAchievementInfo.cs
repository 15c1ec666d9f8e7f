/*
 * A row in the user info screen's achievement category list. It shows a white title, swaps its
 * background sprite when selected, and lights a "New" marker while any achievement of its category
 * has been reached but not yet claimed. Awake finds the child objects "New", "Background" and
 * "Value" and routes clicks to the owning OUIAchievementList by assigning this row to its Selected
 * property. That list in turn sets IsSelect, MainKind and Title on the row.
 */
using UnityEngine;

// System
using System;

public class OUIAchievementInfo : OUIBaseInfo
{
    private UISprite     mNew        = null;
    private UISprite     mBackground = null;
    private UILabel      mValue      = null;

    private bool         mIsSelect   = false;
    private byte         mMainKind   = 0;
    private string       mTitle      = String.Empty;

    //----------------------------------------
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        // New
        mNew = transform.Find("New").GetComponent<UISprite>();

        // Background
        mBackground = transform.Find("Background").GetComponent<UISprite>();

        // Value
        mValue = transform.Find("Value").GetComponent<UILabel>();

        // Button
        mUI.OnUIClick(gameObject, OnAchievementButton_Click, null);
    }

    //----------------------------------------
    public TUI_UserInfo UI
    {
        // Casts the UI that Awake looked up for eUI.UserInfo.
        get { return GetUI(); }
    }

	//----------------------------------------
	public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    public byte MainKind
    {
        get { return mMainKind; }
        set { SetMainKind(value); }
    }

    public string Title
    {
        get { return mTitle; }
        set { SetTitle(value); }
    }

    //----------------------------------------
    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);
    }

    //----------------------------------------
    private TUI_UserInfo GetUI()
    {
        return (TUI_UserInfo)mUI;
    }

    //----------------------------------------
    private void SetIsSelect(bool vIsSelect)
    {
        // The label is rebuilt from mTitle here too. OUIAchievementList sets IsSelect before
        // Title, so the label ends up showing the new title.
        mIsSelect = vIsSelect;

        if (!mIsSelect)
            mBackground.spriteName = "event_btn";
        else
            mBackground.spriteName = "event_btn_o";

        mValue.text = "[FFFFFF]" + mTitle;
    }

    //----------------------------------------
    private void SetMainKind(byte vMainKind)
    {
        mMainKind = vMainKind;

        // The marker is hidden first, so every early return and every finished search leaves it
        // off.
        mNew.gameObject.SetActive(false);

        // MainKind is 1-based: kind n reads OtherSaveData[n - 1]. With a Length of 5, kind 5 reads
        // index 4 and kind 6 returns with the marker hidden.
        if (vMainKind > GameInfo.AchievementMgr.OtherSaveData.Length)
        {
            return;
        }

        var dOtherData = GameInfo.AchievementMgr.OtherSaveData[vMainKind - 1];

        //依類型走訪次項
        for (var i = 0; i < dOtherData.SubData.Length; ++i)
        {
            //檢查是否符合
            for (var j = 0; j < 10; ++j)
            {
                // Ten Data entries are read for each sub entry. Each entry's Effort_Mark is
                // checked against the role's reward marks and its effort marks.
                var dSaveData = dOtherData.SubData[i].Data[j];
                //是否領取
                int dIndex = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, dSaveData.Effort_Mark);
                //是否達成
                int dLv = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, dSaveData.Effort_Mark);

                //有未領取的成就
                if ((dIndex == 0)
                    &&
                    (dLv > 0)
                   )
                {
                    // The first reached-but-unclaimed entry ends the search, so one hit is enough
                    // to show the marker.
                    mNew.gameObject.SetActive(true);
                    return;
                }
            }
        }
    }

    //----------------------------------------
    private void SetTitle(string vTitle)
    {
        // "[FFFFFF]" is an NGUI colour tag that draws the title in white.
        mTitle = vTitle;

        if (mValue != null)
            mValue.text = "[FFFFFF]" + mTitle;
    }

    //----------------------------------------
    private void OnAchievementButton_Click(object sender)
    {
        ((OUIAchievementList)List).Selected = this;
    }
}
