/*
 * Shows the player's item bag. BuildUI loads the item panel, creates two list components (regular
 * items and time-limited items) that share one item template, and binds three tab buttons plus the
 * back and use buttons. Each tab shows one list, restyles the tab labels and sprites through
 * SetFontColor, and resets that list with a game type. Setting ItemID fills the info panel from
 * the item table and starts an icon load. The use button checks the item's Allot value against the
 * player's role flags, then sends a roulette request, sends a use message carrying the item ID and
 * the limited-item index, or shows an error message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Item : TUI_Base
{

    /// <summary>
    /// String-table key for the panel title, read in SetWords.
    /// </summary>
    public const int Item_Word = 45501;

    private GameObject mPanel_Item;
    private GameObject mPanel_Info;
    private GameObject mPanel_Main;
    private GameObject mPanel_List;
    private GameObject mPanel_LimiteList;
    private GameObject mButton_Use;
    /// <summary>
    /// Regular item list on Panel_List. Its GameType is also what CheckCanUseItem and Button_Use
    /// test, whichever tab is showing.
    /// </summary>
    private OUIItemList mItemList;
    /// <summary>
    /// Time-limited item list on Panel_List2; it is hidden until the limited tab is picked.
    /// </summary>
    private OUILimiteItemList mLimiteItemList;
    /// <summary>
    /// Its IsLoading flag is the guard that lets only one icon load run at a time.
    /// </summary>
    private OUILoading mLoading;

    /// <summary>
    /// Backgrounds of the three tab buttons; SetFontColor swaps their sprites and depths.
    /// </summary>
    private UISprite mGame;
    private UISprite mOther;
    private UISprite mLimiteItem;
    private UITexture mIcon;
    /// <summary>
    /// Value label of the Button_Game tab.
    /// </summary>
    private UILabel mEldaRa;
    private UILabel mTOther;
    private UILabel mTLimite;
    private UILabel mName;
    private UILabel mRange;
    private UILabel mText;
    /// <summary>
    /// 0 means nothing is selected: SetItemID clears the info panel for it, and Button_Use ignores
    /// clicks.
    /// </summary>
    private int mItemID;
    /// <summary>
    /// Written as a single byte into every non-roulette use message, whatever its value; it changes
    /// only through LimitItemIndex.
    /// </summary>
    private byte mLimitItemIndex;//限時道具index（預設是255）用於查詢限道檔
    #region Constructor
    public TUI_Item(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Item = null;
        mPanel_Info = null;
        mPanel_Main = null;
        mPanel_List = null;
        mPanel_LimiteList = null;
        mButton_Use = null;
        mItemList = null;
        mLoading = null;
        mGame = null;
        mOther = null;
        mIcon = null;
        mEldaRa = null;
        mTLimite = null;
        mTOther = null;
        mName = null;
        mRange = null;
        mText = null;
        mLimiteItemList = null;
        mLimiteItem = null;
    }
    #endregion
    #region Property

    public OUIItemList ItemList
    {
        get { return mItemList; }
    }

    public OUILimiteItemList LimiteItemList
    {
        get { return mLimiteItemList; }
    }

    public UITexture Icon
    {
        get { return mIcon; }
    }
    /// <summary>
    /// Setters go through SetName, SetRange and SetText, which ignore writes while the label is
    /// null.
    /// </summary>
    public string Name
    {
        get { return mName.text; }
        set { SetName(value); }
    }
    public string Range
    {
        get { return mRange.text; }
        set { SetRange(value); }
    }
    public string Text
    {
        get { return mText.text; }
        set { SetText(value); }
    }
    /// <summary>
    /// The setter refreshes the whole info panel, not just the stored ID.
    /// </summary>
    public int ItemID
    {
        get { return mItemID; }
        set { SetItemID(value); }
    }

    public bool IsLoading
    {
        get { return mLoading.IsLoading; }
    }

    /// <summary>
    /// Plain store through SetLimiteItemIndex; nothing in this class reads it except
    /// Button_Confirm.
    /// </summary>
    public byte LimitItemIndex
    {
        get { return mLimitItemIndex; }
        set { SetLimiteItemIndex(value); }
    }
    #endregion
    #region Public Function
    /// <summary>
    /// 摧毀
    /// </summary>
    public override void CloseUI()
    {
        // mItemID and mLimitItemIndex are not cleared here.
        mPanel_Item = null;
        mPanel_Info = null;
        mPanel_Main = null;
        mPanel_List = null;
        mPanel_LimiteList = null;
        mButton_Use = null;
        mItemList = null;
        mLoading = null;
        mGame = null;
        mOther = null;
        mIcon = null;
        mEldaRa = null;
        mTLimite = null;
        mTOther = null;
        mName = null;
        mRange = null;
        mText = null;
        mLimiteItemList = null;
        mLimiteItem = null;
        //最後關閉UI
        base.CloseUI();
    }

    /// <summary>
    /// 建造
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="vShell"></param>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // Any build value other than rUI_Item throws an InvalidCastException at this cast.
        var zValue = (rUI_Item)(object)vValue;
        mUIMgr.ShowLoading(mShell);
        TResObject vObject = new TResObject();
        // The mask is created before the panel loads; SetEventMask later ties it to mPanel_Item.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //--------------------------------------------------------
        //Panel_Item
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Item", vObject));
        mPanel_Item = vObject.Obj as GameObject;
        if (mPanel_Item != null)
        {
            this.AddToBone(mPanel_Item, string.Empty, eBone.Orginal);
            mPanel_Info = this.FindChild("Panel_Item/Panel_Info");
            mPanel_Main = this.FindChild("Panel_Item/Panel_Main");
            mPanel_List = this.FindChild("Panel_Item/Panel_Main/Panel_List");
            mPanel_LimiteList = this.FindChild("Panel_Item/Panel_Main/Panel_List2");

            mLoading = this.FindChild("Panel_Item/Panel_Info/Icon/Loading").AddComponent<OUILoading>();
            mLoading.IsLoading = false;
            mGame = this.FindChild("Panel_Item/Panel_Main/Button_Game/Background").GetComponent<UISprite>();
            mOther = this.FindChild("Panel_Item/Panel_Main/Button_Other/Background").GetComponent<UISprite>();
            mLimiteItem = this.FindChild("Panel_Item/Panel_Main/Button_LimiteItem/Background").GetComponent<UISprite>();
            mIcon = this.FindChild("Panel_Item/Panel_Info/Icon/Texture").GetComponent<UITexture>();
            mEldaRa = this.FindChild("Panel_Item/Panel_Main/Button_Game/Value").GetComponent<UILabel>();
            mTLimite = this.FindChild("Panel_Item/Panel_Main/Button_LimiteItem/Value").GetComponent<UILabel>();
            mTOther = this.FindChild("Panel_Item/Panel_Main/Button_Other/Value").GetComponent<UILabel>();
            mName = this.FindChild("Panel_Item/Panel_Info/Name").GetComponent<UILabel>();
            mRange = this.FindChild("Panel_Item/Panel_Info/Range/Value").GetComponent<UILabel>();
            mText = this.FindChild("Panel_Item/Panel_Info/Text/Value").GetComponent<UILabel>();
            mButton_Use = this.FindChild("Panel_Item/Panel_Info/Button_Use").gameObject;
            // The use button's caption comes from the string table.
            mButton_Use.transform.Find("Word").GetComponent<UILabel>().text = Const_Common.GetDataString(45510);

            mItemList = mPanel_List.AddComponent<OUIItemList>();
            // Both lists are given the same Item child of the panel as their row template.
            mItemList.Item = mPanel_Item.transform.Find("Item").gameObject;
            mItemList.GameType = zValue.GameKind;
            mItemList.IsActivity = zValue.IsActivity;
            mItemList.GameRate = zValue.GameRate;

            mLimiteItemList = mPanel_LimiteList.AddComponent<OUILimiteItemList>();
            mLimiteItemList.Item = mPanel_Item.transform.Find("Item").gameObject;
            mLimiteItemList.GameType = zValue.GameKind;
            mLimiteItemList.IsActivity = zValue.IsActivity;
            mLimiteItemList.GameRate = zValue.GameRate;

            // The limited list starts hidden, so the regular list is what shows first.
            mLimiteItemList.gameObject.SetActive(false);




            OnUIClick("Panel_Item/Panel_Main/Button_Back", Button_Back);
            // The value passed to each tab becomes its list's GameType: the current game kind for
            // the game and limited tabs, and 0 for the other tab.
            OnUIClick("Panel_Item/Panel_Main/Button_Game", Button_Game, zValue.GameKind);
            OnUIClick("Panel_Item/Panel_Main/Button_Other", Button_Other, 0);
            OnUIClick("Panel_Item/Panel_Main/Button_LimiteItem", Button_LimiteItem, zValue.GameKind);

            OnUIClick("Panel_Item/Panel_Info/Button_Use", Button_Use);

            SetWords();
            SetFontColor(eItemButtonKind.Game);
        }
        // Clears the info panel and then opens the game tab, as if the player had clicked it.
        ItemID = 0;
        Button_Game(zValue.GameKind);
        this.SetEventMask(mPanel_Item);
        this.SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
        // The info panel slides to x -325 over 0.3 seconds after the loading screen is hidden.
        TweenPosition.Begin(mPanel_Info, 0.3f, new Vector3(-325, 0, 0));
    }

    /// <summary>
    /// 字設定
    /// </summary>
    private void SetWords()
    {
        UILabel vWord = null;
        // Reads under mPanel_Main and mPanel_Info, so it must run after BuildUI has found them.
        vWord = mPanel_Main.transform.FindChild("Title/Value").GetComponent<UILabel>();
        vWord.text = Const_Common.GetDataString(TUI_Item.Item_Word);

        vWord = mPanel_Info.transform.FindChild("Range/Label").GetComponent<UILabel>();
        vWord.text = Const_Common.GetDataString(45506);
        vWord = mPanel_Info.transform.FindChild("Text/Label").GetComponent<UILabel>();
        vWord.text = Const_Common.GetDataString(45507);
    }

    /// <summary>
    /// 檢查是否可以使用
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    private bool CheckCanUseItem(rItemData vItem)
    {
        //禮券直接送
        if (vItem.Allot == 999)
        {
            if (GameInfo.RoleMgr.Base.Slot_ObjTimeMode == 0)
                return true;
        }
        else if (vItem.Allot == 998)
        {
            if (GameInfo.RoleMgr.Base.Slot_ObjTimeExp == 0)
                return true;
        }
        else if (vItem.Allot == mItemList.GameType && !CheckNewSlotItem(mItemList.GameType))
        {
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) == 0)
                return true;
        }
        else if (CheckNewSlotItem(mItemList.GameType) && CheckCanUseItemNewObj(vItem))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Game types 118, 120 and 123 keep their item marks in their own arrays rather than
    /// Slot_ObjMark.
    /// </summary>
    private bool CheckNewSlotItem(int vGameType)
    {
        switch (vGameType)
        {
            case 118:
            case 120:
            case 123:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Each of the three games reads its own mark array. A null array means the item is unusable,
    /// and a mark of 0 for Value_1 means it is usable; any other game type returns false.
    /// </summary>
    private bool CheckCanUseItemNewObj(rItemData vItem)
    {
        if (mItemList.GameType == 118)
        {
            if (GameInfo.RoleMgr.Base.Nangoku_ObjMark == null)
                return false;
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Nangoku_ObjMark, vItem.Value_1) == 0)
                return true;
        }
        if (mItemList.GameType == 120)
        {
            if (GameInfo.RoleMgr.Base.JokerSlot_ObjMark == null)
                return false;
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.JokerSlot_ObjMark, vItem.Value_1) == 0)
                return true;
        }
        if (mItemList.GameType == 123)
        {
            if (GameInfo.RoleMgr.Base.CowKing_ObjMark == null)
                return false;
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.CowKing_ObjMark, vItem.Value_1) == 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 檢測是否需要顯示關聯按鈕
    /// </summary>
    /// <param name="vGameType"></param>
    /// <param name="vItem"></param>
    /// <returns></returns>
    private bool CheckNeedShowButton(int vGameType, rItemData vItem)
    {
        //禮券直接送
        if (vItem.Allot == 999)
            return true;
        if (vItem.Allot == 998)
            return true;
        //禮券直接送
        if (vItem.Kind == 9)
            return true;
        if (vItem.Allot == vGameType)
            return true;

        return false;
    }



    #endregion
    #region Private Function
    private void SetName(string vName)
    {
        if (mName != null)
        {
            mName.text = vName;
        }
    }
    private void SetRange(string vRange)
    {
        if (mRange != null)
        {
            mRange.text = vRange;
        }
    }
    private void SetText(string vText)
    {
        if (mText != null)
        {
            mText.text = vText;
        }
    }
    /// <summary>
    /// 設定要顯示的物品ID
    /// </summary>
    /// <param name="vItemID"></param>
    private void SetItemID(int vItemID)
    {
        // The ID is stored before the lookup, so ItemID reads back the new value even while the
        // icon is still loading.
        mItemID = vItemID;
        if (mItemID != 0)
        {
            rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
            Name = Const_Common.GetDataGameString(vItem.Name);
            Range = Const_Common.GetDataGameString(vItem.Range);
            Text = Const_Common.GetDataGameString(vItem.Info);
            // The button's visibility only decides whether it can be clicked; whether the item is
            // usable is checked again in Button_Use.
            mButton_Use.SetActive(CheckNeedShowButton(GameInfo.RoleMgr.GameKind, vItem));
            // If an icon load is already running, Load returns without starting another.
            Load(vItem.Icon, vItem.Mat);
        }
        else
        {
            //清空
            Icon.mainTexture = null;
            // Clearing also resets the loading flag, which lets the next selection start an icon
            // load.
            mLoading.IsLoading = false;
            mButton_Use.SetActive(false);
            Name = string.Empty;
            Range = string.Empty;
            Text = string.Empty;
        }
    }
    private void SetLimiteItemIndex(byte vIndex)
    {
        mLimitItemIndex = vIndex;
    }

    #endregion
    #region Button Event
    private void Button_Back(object vObject)
    {
        // Closes this UI through its own key, which reaches CloseUI above.
        mUIMgr.CloseUI(mUI);
    }
    private void Button_Game(object vObject)
    {
        mItemList.gameObject.SetActive(true);
        mLimiteItemList.gameObject.SetActive(false);

        mEldaRa.text = Const_Common.GetDataString(45502);
        mTOther.text = Const_Common.GetDataString(45503);
        mTLimite.text = "限時道具";
        SetFontColor(eItemButtonKind.Game);
        // The tab's bound value arrives boxed and is unboxed as an int.
        mItemList.GameType = (int)vObject;
        mItemList.Reset();

    }
    private void Button_Other(object vObject)
    {
        mItemList.gameObject.SetActive(true);
        mLimiteItemList.gameObject.SetActive(false);
        mEldaRa.text = Const_Common.GetDataString(45502);
        mTOther.text = Const_Common.GetDataString(45503);
        mTLimite.text = "限時道具";
        SetFontColor(eItemButtonKind.Other);
        mItemList.GameType = (int)vObject;
        mItemList.Reset();
    }
    private void Button_LimiteItem(object vObject)
    {
        mItemList.gameObject.SetActive(false);
        mLimiteItemList.gameObject.SetActive(true);
        mEldaRa.text = Const_Common.GetDataString(45502);
        mTOther.text = Const_Common.GetDataString(45503);
        mTLimite.text = "限時道具";
        SetFontColor(eItemButtonKind.Limite);
        // The hidden regular list's GameType is also set, because CheckCanUseItem and Button_Use
        // read it from mItemList.
        mItemList.GameType = (int)vObject;
        mLimiteItemList.GameType = (int)vObject;
        // Only the limited list is reset; the regular list keeps its rows until its tab is picked
        // again.
        mLimiteItemList.Reset();
    }
    private void Button_Use(object vObject)
    {
        if (mItemID == 0) return;
        rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        // While the regular list's game type is 1, only items with Allot 0 go any further.
        if (mItemList.GameType == 1 && vItem.Allot != 0) return;

        if (!CheckCanUseItem(vItem))
        {
            // Unusable items get a one-button message instead of a server request.
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(45504), Const_Common.GetDataString(40001), null));
        }
        else
        {
            Button_Confirm(null);
        }
    }

    private void Button_Confirm(object vObject)
    {
        // A Kind 9 item goes through SendProRoule with the ID cast to ushort, so only its low 16
        // bits are sent.
        if (GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID).Kind == 9)
        {
            GameInfo.NetMgr.SendProRoule((ushort)mItemID);
        }
        else
        {
            LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
            // The body of message 8/1 is the int item ID followed by one byte of limited-item
            // index; the byte is written even when the index is 0.
            vMsg.WriteInt(mItemID);
            //傳遞限時道具Index(如果有)
            if (mLimitItemIndex > 0) Debug.Log("限時道具 Index: " + mLimitItemIndex);
            vMsg.WriteByte(mLimitItemIndex);
            GameInfo.NetMgr.SendMessage(8, 1, vMsg);
        }
        // Closes the eUI.UseItem window in both branches rather than this item UI.
        GameInfo.UIMgr.CloseUI(eUI.UseItem);
    }
    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.UseItem);
    }
    #endregion

    /// <summary>
    /// 載入物品圖示
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vMat"></param>
    private void Load(string vName, string vMat)
    {
        // Starts at most one icon coroutine at a time; LoadIcon clears the flag when it finishes.
        if (mLoading.IsLoading) return;
        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(vName, vMat));
    }

    private IEnumerator LoadIcon(string vName, string vMat)
    {
        mLoading.IsLoading = true;
        TResObject vObject = new TResObject();
        // Icons are read from the language-specific Lobby/Mats folder under the persistent data
        // path.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // Missing or "None" icon and material names fall back to default names, so a load is
        // always attempted.
        if (vName == null || vName == string.Empty || vName == "None")
            vName = "slot_00000";

        if (vMat == null || vMat == string.Empty || vMat == "None")
            vMat = "Mat_Object";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMat, vName, vObject));
        // The texture is replaced only when the load returned one; otherwise the previous icon
        // stays.
        if (vObject.Obj != null)
            mIcon.mainTexture = vObject.Obj as Texture;

        vObject.Dispose();
        vObject = null;

        mLoading.IsLoading = false;
    }

    /// <summary>
    /// The picked tab gets the Click colors, the sprite ending in "a" and the highest depths
    /// (background 5, label 6). The other tabs get the UnClick colors, sprites ending in "b" and
    /// lower depths, so the picked tab draws on top. Example for Game: the game tab is at 5/6,
    /// limited at 3/4 and other at 1/2.
    /// </summary>
    private void SetFontColor(eItemButtonKind vKind)
    {
        switch (vKind)
        {
            case eItemButtonKind.Game:
                {
                    mTLimite.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
                    mEldaRa.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
                    mTOther.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);

                    mTLimite.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                    mEldaRa.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                    mTOther.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);

                    mGame.spriteName = "1a";
                    mOther.spriteName = "3b";
                    mLimiteItem.spriteName = "2b";

                    mGame.depth = 5;
                    mOther.depth = 1;
                    mLimiteItem.depth = 3;
                    mTLimite.depth = 4;
                    mEldaRa.depth = 6;
                    mTOther.depth = 2;
                }
                break;
            // Limited tab on top: limited at 5/6, other at 3/4, game at 1/2.
            case eItemButtonKind.Limite:
                {
                    mTLimite.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
                    mEldaRa.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
                    mTOther.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);

                    mTLimite.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                    mEldaRa.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                    mTOther.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);

                    mGame.spriteName = "1b";
                    mOther.spriteName = "3b";
                    mLimiteItem.spriteName = "2a";

                    mGame.depth = 1;
                    mOther.depth = 3;
                    mLimiteItem.depth = 5;
                    mTLimite.depth = 6;
                    mEldaRa.depth = 2;
                    mTOther.depth = 4;
                }
                break;
            // Other tab on top: other at 5/6, limited at 3/4, game at 1/2.
            case eItemButtonKind.Other:
                {
                    mTLimite.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
                    mEldaRa.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
                    mTOther.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);

                    mTLimite.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                    mEldaRa.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                    mTOther.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);

                    mGame.spriteName = "1b";
                    mOther.spriteName = "3a";
                    mLimiteItem.spriteName = "2b";

                    mGame.depth = 1;
                    mOther.depth = 5;
                    mLimiteItem.depth = 3;
                    mTLimite.depth = 4;
                    mEldaRa.depth = 2;
                    mTOther.depth = 6;
                }
                break;
        }
    }
}
