/*
 * Drives one row widget of the lucky list. Awake caches the child backgrounds, icon texture and
 * label and registers a click. The setters store the row data and update the visible parts. The
 * owning OUILuckyList copies a record into these properties whenever a row is created or recycled,
 * and a click hands this widget back to that list through Selected. Icons load asynchronously by
 * name and are retried in OnEnable, because no load starts while the object is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUILuckyInfo : OUIBaseInfo
{
    /// <summary>
    /// Background1 is shown when the row is selected and Background2 when it is not, so exactly one
    /// is active after SetIsSelect.
    /// </summary>
    private UISprite mBackground1 = null;
    private UISprite mBackground2 = null;
    private UITexture mIcon = null;
    private UILabel mValue = null;

    /// <summary>
    /// Of the data fields, only mName reaches the screen, through mValue, and mIconName picks the
    /// icon; the others are only held for other code to read.
    /// </summary>
    private string mName = string.Empty;
    private string mText = string.Empty;
    private string mIconName = string.Empty;
    private string mModelName = string.Empty;
    private bool mIsSelect = false;
    private int mNum = 0;
    private ushort mEvolutionItem = (ushort)0;
    private ushort mEvolutionNum = (ushort)0;
    private byte mNowLevel = (byte)0;
    private byte mTopLevel = (byte)0;

    public TUI_UserInfo UI
    {
        get { return GetUI(); }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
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
    public string Text
    {
        get { return mText; }
        set { SetText(value); }
    }
    public string IconName
    {
        get { return mIconName; }
        set { SetIconName(value); }
    }
    public string ModelName
    {
        get { return mModelName; }
        set { SetModelName(value); }
    }

    public ushort EvolutionItem
    {
        get { return mEvolutionItem; }
        set { SetEvolutionItem(value); }
    }

    public ushort EvolutionNum
    {
        get { return mEvolutionNum; }
        set { SetEvolutionNum(value); }
    }

    public byte NowLevel
    {
        get { return mNowLevel; }
        set { SetNowLevel(value); }
    }

    public byte TopLevel
    {
        get { return mTopLevel; }
        set { SetTopLevel(value); }
    }

	protected override void Awake()
    {
        base.Awake();

        // ui is the shared UserInfo screen, and both the click registration below and the UI
        // property need it to be set here.
        ui = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mBackground1 = transform.Find("Background1").GetComponent<UISprite>();
        mBackground2 = transform.Find("Background2").GetComponent<UISprite>();

        mIcon = transform.Find("Icon").GetComponent<UITexture>();
        mValue = transform.Find("Value").GetComponent<UILabel>();

        // Clicks on this row call Button_Select, which makes the owning list select this widget.
        ui.OnUIClick(gameObject, Button_Select, null);
    }

    private void OnEnable()
    {
        // A load that LoadIcon skipped while the object was inactive is retried here when the
        // object is shown again.
        if (mIcon != null)
        {
            LoadIcon(mIconName, SetIcon);
        }
    }

    private TUI_UserInfo GetUI()
    {
        return (TUI_UserInfo)ui;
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

        // The label is rebuilt from mName with an NGUI color tag in front. SetName writes the name
        // with no tag, so the tag only stays if Name is assigned before IsSelect.
        if (vIsSelect)
        {
            if (mValue != null)
            {
                mValue.text = "[FFFF00]" + mName;
            }
        }
        else
        {
            if (mValue != null)
            {
                mValue.text = "[FFFFFF]" + mName;
            }
        }
    }

    private void SetNum(int vNum)
    {
        mNum = vNum;
    }

    private void SetName(string vName)
    {
        mName = vName;

        if (mValue != null)
        {
            mValue.text = vName;
        }
    }

    private void SetText(string vText)
    {
        mText = vText;
    }

    private void SetIconName(string vIconName)
    {
        mIconName = vIconName;

        if (mIcon != null)
        {
            LoadIcon(mIconName, SetIcon);
        }
    }

    private void SetModelName(string vModelName)
    {
        mModelName = vModelName;
    }
    
    private void SetEvolutionItem(ushort vEvolutionItem)
    {
        mEvolutionItem = vEvolutionItem;
    }

    private void SetEvolutionNum(ushort vEvolutionNum)
    {
        mEvolutionNum = vEvolutionNum;
    }

    private void SetNowLevel(byte vNowLevel)
    {
        mNowLevel = vNowLevel;
    }

    private void SetTopLevel(byte vTopLevel)
    {
        mTopLevel = vTopLevel;
    }

    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }
    }

    private void LoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        // The old texture is cleared first, so an empty or null name leaves the icon blank instead
        // of showing the previous row's picture.
        mIcon.mainTexture = null;

        if (vName == null || vName == string.Empty)
        {
            return;
        }

        string resources_path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // While the object is inactive no load starts, and OnEnable calls this again later. The
        // coroutine runs on GameInfo.CoroutineMgr, and SetIcon receives the loaded texture.
        if (base.gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(resources_path, "Mat_Luck", vName, vCallback));
        }
    }
    #region button click
    private void Button_Select(object vObject)
    {
        ((OUILuckyList)List).Selected = this;
    }
    #endregion
}
