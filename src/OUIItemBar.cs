/*
 * Shows a game's item bar and sends item-use requests. Awake finds its children and adds an
 * OUIItemBarList to Panel_Item, giving it the item template and a reference back to this bar.
 * Setting GameKind copies UI, IsActivity, GameRate and the kind into that list, so those values
 * need to be set first; the kind also decides whether the container is placed or hidden.
 * NewItemObj picks which mark array must be non-null: the per-game array for kinds 118, 120 and
 * 123, or otherwise Slot_ObjMark. GameKind, DoUseItem and DoAutoUseItem stop early while that
 * array is null.
 */
using System;

using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;

/****************************************************************
 * 以下是此類別會用到的enum or public class
 ***************************************************************/
#region enum ...
#endregion
#region public class...
#endregion

/****************************************************************
 * MonoBehaviour說明
 ***************************************************************/
/// <summary>
/// OUIItemBar
/// </summary>
public class OUIItemBar : MonoBehaviour {
    /****************************************************************
     * Var ...
     ***************************************************************/
    #region Var ...

    private TUI_Base mUI = null;
    /// <summary>
    /// Setting UI only stores it here; the item list receives it the next time GameKind is set
    /// successfully.
    /// </summary>
    public TUI_Base UI {
        get { return mUI; }
        set { this.SetUI( value ); }
    }
    
    private GameObject mContainer = null;
    private int mGameKind = 0;
    /// <summary>
    /// The setter can be ignored: if the guarding mark array is null, both mGameKind and the list
    /// keep their old state.
    /// </summary>
    public int GameKind {
        get { return mGameKind; }
        set { this.SetGameKind( value ); }
    }

    private int mAchKind = 0;
    public int AchKind {
        get { return mAchKind; }
        set { this.SetAchKind( value ); }
    }

    /// <summary>
    /// mIsOpen starts true, and Start flips it through Button_Switch, so it is false after Start.
    /// </summary>
    private bool mIsOpen = true;

    private bool mIsActivity = false;
    /// <summary>
    /// This value is read into the item list only when GameKind is set.
    /// </summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { mIsActivity = value; }
    }

    private OUIItemBarList mItemBarList = null;

    private GameObject mName = null;
    private UISprite mBackground = null;
    private UILabel mValue = null;

    private GameObject mLeftArrow = null;
    private GameObject mRightArrow = null;

    /// <summary>
    /// Like IsActivity, this reaches the item list only when GameKind is set.
    /// </summary>
    private UInt16 mGameRate = 0;
    public UInt16 GameRate
    {
        get { return mGameRate; }
        set { mGameRate = value; }
    }

    /// <summary>
    /// Decides which mark array the null guards check, so it should be set before GameKind.
    /// </summary>
    private bool mNewItemObj = false;
    public bool NewItemObj
    {
        get { return mNewItemObj; }
        set { mNewItemObj = value; }
    }

    #endregion

    /****************************************************************
     * Mono ...
     ***************************************************************/
    #region Mono ...

    /****************************************************************
     * Awake
     ***************************************************************/
    void Awake()
    {
    	this.mContainer = this.transform.Find("Container").gameObject;
        this.mName = this.transform.Find("Container/Name").gameObject;
        this.mName.SetActive(false);

        this.mBackground = this.transform.Find("Container/Name/Background").GetComponent<UISprite>();
        this.mValue = this.transform.Find("Container/Name/Value").GetComponent<UILabel>();

        this.mLeftArrow = this.transform.Find("Container/LeftArrow").gameObject;
        this.mRightArrow = this.transform.Find("Container/RightArrow").gameObject;

        // The list component is created at runtime, so it exists only after this Awake has run.
        this.mItemBarList = this.transform.Find("Container/Panel_Item").gameObject.AddComponent<OUIItemBarList>();
        this.mItemBarList.Item = this.transform.Find("Container/Item").gameObject;
        this.mItemBarList.ItemBar = this;
    }

    /****************************************************************
     * Start
     ***************************************************************/
    void Start()
    {
    	this.Button_Switch(null);
    }

    /****************************************************************
     * Update
     ***************************************************************/
    void Update()
    {
    	
    }
    
    /// <summary>
    /// 檢查是否能使用
    /// </summary>
    /// <param name="vItem">道具數據</param>
    /// <returns></returns>
    private bool CheckCanUseItem(rItemData vItem)
    {
        //時間自動移除判斷
        if(vItem.Allot == 999)
        {
            // Allot 999 items are usable only while Slot_ObjTimeMode is 0, and Allot 998 items
            // only while Slot_ObjTimeExp is 0; otherwise they fall through to false without trying
            // the later branches.
            if(GameInfo.RoleMgr.Base.Slot_ObjTimeMode == 0)
            {
                return true;
            }
        }
        else if(vItem.Allot == 998)
        {
            if(GameInfo.RoleMgr.Base.Slot_ObjTimeExp == 0)
            {
                return true;
            }
        }else if(vItem.Allot == mGameKind)
        {
            #region CheckMarkowHistory

            // 判斷是否無指定或指定遊戲房間
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark,vItem.Value_1) == 0)
            {
                // An item allotted to the current game kind is usable when its Value_1 mark in
                // Slot_ObjMark is 0; a nonzero mark returns false.
                return true;
            }
            #endregion
        }else if(this.CheckNewItemObj(vItem))
        {
            // Items matching none of the Allot cases above are usable only if the current game's
            // own mark array has 0 at Value_1.
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Returns true only for kinds 118, 120 and 123 whose mark array is non-null and holds 0 at the
    /// item's Value_1; other kinds or a null array give false. For example, kind 120 with a
    /// JokerSlot_ObjMark mark of 0 gives true.
    /// </summary>
    public bool CheckNewItemObj(rItemData vItem)
    {
        bool vReString = false;
        switch(this.mGameKind)
        {
        case 118:
            if(GameInfo.RoleMgr.Base.Nangoku_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Nangoku_ObjMark,vItem.Value_1) == 0)
            {
                vReString = true;
            }
            break;
        case 120:
            if(GameInfo.RoleMgr.Base.JokerSlot_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.JokerSlot_ObjMark,vItem.Value_1) == 0)
            {
                vReString = true;
            }
            break;
        case 123:   //牛牛
            if(GameInfo.RoleMgr.Base.CowKing_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.CowKing_ObjMark,vItem.Value_1) == 0)
            {
                vReString = true;
            }
            break;
        default:
            break;
        }
        return vReString;
    }
    /// <summary>
    /// Same lookup as CheckNewItemObj, but true when the mark is above zero. Both return false for
    /// a null array or another kind, so one is not simply the negation of the other.
    /// </summary>
    public bool CheckReloadNewItemObj(rItemData vItem)
    {
        bool vReString = false;
        switch(this.mGameKind)
        {
        case 118:
            if(GameInfo.RoleMgr.Base.Nangoku_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Nangoku_ObjMark,vItem.Value_1) > 0)
            {
                vReString = true;
            }
            break;
        case 120:
            if(GameInfo.RoleMgr.Base.JokerSlot_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.JokerSlot_ObjMark,vItem.Value_1) > 0)
            {
                vReString = true;
            }
            break;
        case 123:   //牛牛
            if(GameInfo.RoleMgr.Base.CowKing_ObjMark == null)
            {
                break;
            }
            if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.CowKing_ObjMark,vItem.Value_1) > 0)
            {
                vReString = true;
            }
            break;
        default:
            break;
        }
        return vReString;
    }

    /// <summary>
    /// Returns true only when the kind is 118, 120 or 123 and that kind's array is null; every
    /// other kind gives false, so guards built on it always pass for those kinds.
    /// </summary>
    private bool CheckObjNull()
    {
        switch(this.mGameKind)
        {
        case 118:
            if(GameInfo.RoleMgr.Base.Nangoku_ObjMark == null)
            {
                return true;
            }
            break;
        case 120:
            if(GameInfo.RoleMgr.Base.JokerSlot_ObjMark == null)
            {
                return true;
            }
            break;
        case 123:   //牛牛
            if(GameInfo.RoleMgr.Base.CowKing_ObjMark == null)
            {
                return true;
            }
            break;
        default:
            return false;
        }
        return false;
    }
    #endregion

    /****************************************************************
     * Function ...
     ***************************************************************/
    #region Function ...

    private void SetUI(TUI_Base vUI)
    {
        this.mUI = vUI;
    }

    private void SetGameKind(int vValue)
    {
        // The guard reads mGameKind before the assignment below, so with NewItemObj it tests the
        // array of the previously set kind, not of vValue.
        if(this.mNewItemObj)
        {
            if(CheckObjNull())
            {
                return;
            }
        }
        else
        {
            if(GameInfo.RoleMgr.Base.Slot_ObjMark == null)
            {
                return;
            }
        }

        this.mGameKind = vValue;
        this.mItemBarList.UI = this.mUI;
        this.mItemBarList.IsActivity = this.IsActivity;
        this.mItemBarList.GameRate = this.GameRate;
        this.mItemBarList.GameType = this.GameKind;

        // Only the listed kinds get the container placed at its fixed position; any other kind
        // hides the container, and nothing in this class shows it again.
        switch (this.mGameKind)
        {
        case 110:
        case 111:
        case 112:
        case 115:
        case 118:
        case 120:
        case 122:
        case 123:
            this.mContainer.transform.localPosition = new Vector3(-388f,-265f,0f);
            break;
        default:
            this.mContainer.SetActive(false);
            break;
        }
    }

    private void SetAchKind(int vValue)
    {
        this.mAchKind = vValue;
    }

    /// 使用道具
    public void DoUseItem(bool vIsRcv = false)
    {
		//使用過一次之後marklist的值將會改變，需判斷是否為null
        if(this.mNewItemObj)
        {
            if(CheckObjNull())
            {
                return;
            }
        }
        else
        {
            if(GameInfo.RoleMgr.Base.Slot_ObjMark == null)
            {
                return;
            }
        }

        // With vIsRcv the list only receives GameKind again, and nothing is removed.
        if(vIsRcv)
        {
            this.mItemBarList.GameType = this.GameKind;
            return;
        }
        this.mItemBarList.DoRemove();
    }
    
    // 使用所有道具
    public void DoAutoUseItem()
    {
        if(this.mNewItemObj)
        {
            if(CheckObjNull())
            {
                return;
            }
        }
        else
        {
            if(GameInfo.RoleMgr.Base.Slot_ObjMark == null)
            {
                return;
            }
        }

        // Each owned item is looked up by ID and filtered with CheckCanUseItem; each item that
        // passes sends its own use request, in inventory order.
        for(int i=0;i<GameInfo.RoleMgr.Base.Item.Length;i++)
        {
            rItemData vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(GameInfo.RoleMgr.Base.Item[i].ID);
            if( !this.CheckCanUseItem(vItemData) )
            {
                continue;
            }
            this.SendUseItem(vItemData.ID);
        }
    }
    
    /// 顯示/隱藏
    private void Button_Switch(object vObject)
    {
        this.mIsOpen = !this.mIsOpen;
    }
    
    /// 顯示道具名稱
    public void Button_Show(int vItemID)
    {
        this.mName.SetActive(true);
        rItemData vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID);
        this.mValue.text = Const_Common.GetDataGameString(vItemData.Name);
        // The background is 10 units larger than the label in each direction; for example, a
        // 120×30 label gives a 130×40 background.
        this.mBackground.width = this.mValue.width + 10;
        this.mBackground.height = this.mValue.height + 10;
    }
    
    /// 隱藏道具名稱
    public void Button_Hide(int vItemID)
    {
        this.mName.SetActive(false);
    }

    /// 發送移除
    /// <param name="vItemID">道具ID</param>
    private void SendUseItem(int vItemID)
    {
        // Kind 9 items go through SendProRoule with the ID narrowed to UInt16; all other items
        // send message 8,1 with the ID written as an int.
        if(GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID).Kind == 9)
        {
            GameInfo.NetMgr.SendProRoule((UInt16)vItemID);
            return;
        }
        ByteArrayBuffer vBufData = new ByteArrayBuffer();
        vBufData.WriteInt(vItemID);

        GameInfo.NetMgr.SendMessage(8,1,vBufData);
    }

    /// 顯示/隱藏 左右方向圖
    /// <param name="vBool">顯示/隱藏 開關</param>
    public void SetArrow(bool vBool)
    {
        this.mLeftArrow.SetActive(vBool);
        this.mRightArrow.SetActive(vBool);
    }

    #endregion
}
