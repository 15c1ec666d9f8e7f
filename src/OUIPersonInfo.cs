/*
 * Shows one line of a user info list: a background that alternates with the row index, an optional
 * icon, and title and text labels. ColorCode is stored first and is prefixed to whatever Title or
 * String writes. Assigning Kind copies Text into the String label, so the order of assignments
 * decides what is displayed.
 */
using System;
using UnityEngine;

public class OUIPersonInfo : OUIBaseInfo
{

    private UISprite mBackground;
    private UISprite mIcon;
    private UILabel mTitle;
    private UILabel mString;
    /// <summary>
    /// Extra number; GetLevelString uses it as the key into the level table.
    /// </summary>
    private long mValue;
    private ePerson mKind;

    private string mColorCode = string.Empty;
    private string mText = string.Empty;
    private string mIconName = string.Empty;

    /// <summary>
    /// 變色 字串
    /// </summary>
    public string ColorCode { get { return mColorCode; } set { SetColorCode(value); } }

    /// <summary>
    /// 標題
    /// </summary>
    public string Title { get { return mTitle.text; } set { SetTitle(value); } }
    
    /// <summary>
    /// 顯示字串 (不包含變色)
    /// </summary>
    public string String { get { return mString.text; } set { SetString(value); } }

    /// <summary>
    /// 額外數字
    /// </summary>
    public long Value { get { return mValue; } set { SetValue(value); } }

    /// <summary>
    /// 標題 字串
    /// </summary>
    public string Text { get { return mText; } set { SetText(value); } }

    /// <summary>
    /// 圖示名稱
    /// </summary>
    public string IconName { get { return mIconName; } set { SetIconName(value); } }

    /// <summary>
    /// 種類
    /// </summary>
    public ePerson Kind { get { return mKind; } set { SetKind(value); } }


    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mBackground = transform.Find("Background").GetComponent<UISprite>();
        mIcon = transform.Find("Icon").GetComponent<UISprite>();
        mTitle = transform.Find("Title").GetComponent<UILabel>();
        mString = transform.Find("Text").GetComponent<UILabel>();


        //繁體中文
        if (GameInfo.LangKind == 2)
        {
            mTitle.width = 260;
            mString.transform.localPosition = new Vector3(235f, 0);
        }
    }

    /// <summary>
    /// 設定排列順序
    /// </summary>
    /// <param name="vIndex"></param>
    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);

        // Even rows use the first background and odd rows the second; for example, index 3 gets
        // mainbg02.
        if (vIndex % 2 == 0)
        {
            mBackground.spriteName = "UI_info0518_mainbg01";
        }
        else
        {
            mBackground.spriteName = "UI_info0518_mainbg02";
        }
    }

    /// <summary>
    /// 設定顏色
    /// </summary>
    /// <param name="vColorCode"></param>
    private void SetColorCode(string vColorCode)
    {
        // Only stored here; it takes effect on the next Title or String assignment.
        mColorCode = vColorCode;
    }

    /// <summary>
    /// 設定標題
    /// </summary>
    /// <param name="vTitle"></param>
    private void SetTitle(string vTitle)
    {
        if (mTitle != null)
        {
            // The label gets ColorCode and the title joined together, so reading Title returns the
            // text with that prefix.
            mTitle.text = ColorCode + vTitle;
        }
    }

    /// <summary>
    /// 設定顯示字串
    /// </summary>
    /// <param name="vString"></param>
    private void SetString(string vString)
    {
        if (mString != null)
        {
            mString.text = ColorCode + vString;
        }
    }

    /// <summary>
    /// 設定額外數值
    /// </summary>
    /// <param name="vValue"></param>
    private void SetValue(long vValue)
    {
        mValue = vValue;
    }

    /// <summary>
    /// 設定標題字串
    /// </summary>
    /// <param name="vText"></param>
    private void SetText(string vText)
    {
        mText = vText;
    }

    /// <summary>
    /// 設定圖說名稱
    /// </summary>
    /// <param name="vIconName"></param>
    private void SetIconName(string vIconName)
    {
        // An empty name hides the icon object; any other name shows it with that sprite.
        mIconName = vIconName;

        if (mIconName != string.Empty)
        {
            if (mIcon != null)
            {
                mIcon.gameObject.SetActive(true);
                mIcon.spriteName = vIconName;
            }
        }
        else
        {
            if (mIcon != null)
            {
                mIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 設定種類
    /// </summary>
    /// <param name="vKind"></param>
    private void SetKind(ePerson vKind)
    {
        mKind = vKind;

        // The displayed string is rebuilt from Text, so Text has to be set before Kind.
        String = Text;
    }

    private string GetLevelString(string vString)
    {
        // The level table is keyed by Value as text; for example, a Value of 12 looks up "12".
        rLevel vData = GameInfo.DataMgr.Data_Level.GetDataByKey(Value.ToString());

        return vData.Name;
    }
}
