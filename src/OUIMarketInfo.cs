/*
 * Drives one row widget of the shop's market list. Awake caches two backgrounds and the name
 * label, and registers a click that makes the owning OUIMarketList select this row. The setters
 * store the row data that the list copies in. Selection swaps which background is active. Kind and
 * Num are only stored, and the list reads Num to choose what the shop list shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIMarketInfo : OUIBaseInfo
{
    private UISprite mBackground1 = null;
    private UISprite mBackground2 = null;
    private UILabel mValue = null;

    private string mName = string.Empty;
    private bool mIsSelect = false;
    private int mKind = 0;
    private int mNum = 0;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }
    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }
    public int Num
    {
        get { return mNum; }
        set { SetNum(value); }
    }
    public string Name
    {
        get { return mName; }
        set { SetName(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        ui = GameInfo.UIMgr.GetUI(eUI.Shop);

        mBackground1 = transform.Find("Background1").GetComponent<UISprite>();
        mBackground2 = transform.Find("Background2").GetComponent<UISprite>();
        mValue = transform.Find("Name").GetComponent<UILabel>();

        ui.OnUIClick(gameObject, Button_Select, null);
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)ui;
    }

    public void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;

        if (mBackground1 != null)
        {
            mBackground1.gameObject.SetActive(vIsSelect);
        }

        if (mBackground2 != null)
        {
            mBackground2.gameObject.SetActive(!vIsSelect);
        }
    }

    private void SetKind(int vKind)
    {
        mKind = vKind;
    }
    private void SetNum(int vNum)
    {
        mNum = vNum;
    }
    private void SetName(string vName)
    {
        mName = vName;
        // Before Awake has found the label, the name is only stored.
        if (mValue != null)
        {
            mValue.text = vName;
        }
    }

    #region button click
    private void Button_Select(object vObject)
    {
        ((OUIMarketList)List).Selected = this;
    }
    #endregion
}
