/*
 * Shows the result of a card draw, then lets the player draw again or go back. BuildUI takes the
 * drawn item list, loads the card panel with its buttons and title hidden, and copies the draw
 * settings from the shop screen. It then starts StartEffect without waiting for it. StartEffect
 * plays a 2.5-second intro effect dressed with package textures, then a layout effect chosen by
 * item count and filled with item names, counts and icons. After a further 1.5 seconds it shows
 * the buttons. Draw-again opens a purchase prompt, and confirming it sends a shop message built
 * from the copied settings.
 */
using LanmeLor.Memory;
using UnityEngine;
using System.Collections;

public class TUI_Card : TUI_Base
{
    /// <summary>
    /// Root of the loaded panel; LoadEffect parents every effect under it. CloseUI clears this and
    /// the other widget references before the base close.
    /// </summary>
    GameObject mPanel_Card = null;
    GameObject mKeepBtn = null;
    GameObject mCancelBtn = null;
    GameObject mTitle = null;
    bool mIsEffect = false;
    UILabel mKeepLabel = null;
    rUI_ItemList mItemListData;
    rMarket mMarketData = null;
    /// <summary>
    /// These four draw settings are copied from the shop screen in SetData and written back into
    /// the confirm message.
    /// </summary>
    byte mDataVer;
    byte mRaffleTime;
    int mRaffleItemID;
    bool mIsRaffle;
    public TUI_Card(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    /// <summary>
    /// Each setter only stores the value through its private Set method, with no other side
    /// effects.
    /// </summary>
    public rUI_ItemList ItemListData { get { return mItemListData; } set { SetListData(value); } }
    public rMarket MarketData { get { return mMarketData; } set { SetMarketData(value); } }
    public byte DataVer { get { return mDataVer; } set { SetDataVer(value); } }
    public byte RaffleTime { get { return mRaffleTime; } set { SetRaffleTime(value); } }
    public int RaffleItemID { get { return mRaffleItemID; } set { SetRaffleItemID(value); } }
    public bool IsRaffle { get { return mIsRaffle; } set { SetRaffle(value); } }
    public override void CloseUI()
    {
        mPanel_Card = null;
        mKeepBtn = null;
        mCancelBtn = null;
        mKeepLabel = null;
        mTitle = null;
        base.CloseUI();
    }
    /// <summary>
    /// The value is unboxed as rUI_ItemList, so a T of another type throws an InvalidCastException.
    /// SetData runs before StartEffect because the effect reads MarketData to decide which buttons
    /// and price to show.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        ItemListData = (rUI_ItemList)zValue;
        mUIMgr.ShowLoading(mShell);
        TResObject vObject = new TResObject();
        yield return mUIMgr.Mono.StartCoroutine(CreateMask());
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Card", vObject));
        mPanel_Card = vObject.Obj as GameObject;
        if(mPanel_Card != null)
        {
            AddToBone(mPanel_Card, string.Empty, eBone.Orginal);
            mKeepBtn = this.FindChild("Panel_Card/Button_Confirm").gameObject;
            // Buttons and title stay hidden until StartEffect has finished both animations.
            mKeepBtn.SetActive(false);
            mCancelBtn = this.FindChild("Panel_Card/Button_Cancel").gameObject;
            mCancelBtn.SetActive(false);
            mKeepLabel = this.FindChild("Panel_Card/Button_Confirm/Label").GetComponent<UILabel>();
            mKeepLabel.text = string.Empty;
            mTitle = this.FindChild("Panel_Card/Title").gameObject;
            mTitle.SetActive(false);
            // The confirm button acts as draw-again and opens the purchase prompt; cancel returns
            // to the shop.
            OnUIClick("Panel_Card/Button_Confirm", Button_Raffle);
            OnUIClick("Panel_Card/Button_Cancel", Button_Back);
        }

        SetData();
        SetEventMask(mPanel_Card);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        // This is started rather than yielded, so loading is hidden and BuildUI ends while the
        // animation is still playing.
        mUIMgr.Mono.StartCoroutine(StartEffect());
        vObject.Dispose();
        vObject = null;
    }

    public override void Update()
    {
        base.Update();
    }

    private void SetListData(rUI_ItemList vItemListData)
    {
        mItemListData = vItemListData;
    }

    private void SetMarketData(rMarket vMarketData)
    {
        mMarketData = vMarketData;
    }

    private void SetDataVer(byte vDataVer)
    {
        mDataVer = vDataVer;
    }

    private void SetRaffleTime(byte vRaffleTime)
    {
        mRaffleTime = vRaffleTime;
    }

    private void SetRaffleItemID(int vRaffleItemID)
    {
        mRaffleItemID = vRaffleItemID;
    }

    private void SetRaffle(bool vIsRaffle)
    {
        mIsRaffle = vIsRaffle;
    }

    private void SetData()
    {
        // Draw settings come from the shop screen; if it is not open they keep their defaults, and
        // MarketData stays null, so the effect skips the price and offers only the return button.
        TUI_Shop zUI = (TUI_Shop)mUIMgr.GetUI(eUI.Shop);
        if (zUI == null)
            return;
        RaffleItemID = zUI.RaffleItemID;
        RaffleTime = zUI.RaffleTime;
        DataVer = zUI.DataVer;
        IsRaffle = zUI.IsRaffle;
        // The market row is looked up by the item ID, narrowed to ushort, together with the draw
        // count.
        MarketData = GameInfo.DataMgr.Data_Markrt.GetDataByData((ushort)RaffleItemID, RaffleTime);
    }

    /// <summary>
    /// LoadEffect calls this on the intro effect before reparenting it. A single-item draw hides
    /// child "2", and any other count hides child "3". When MarketData is present, the Bags texture
    /// goes on Card_d and the Seals texture on Card_u.
    /// </summary>
    private void SetEffectPic(object vObject)
    {
        GameObject vObj = vObject as GameObject;
        if (ItemListData.ItemData.Length == 1)
            vObj.transform.Find("Card_1/Card_1_P/2").gameObject.SetActive(false);
        else
            vObj.transform.Find("Card_1/Card_1_P/3").gameObject.SetActive(false);
        if (MarketData == null)
            return;
        UITexture vTex = vObj.transform.Find("Card_1/Card_d").GetComponent<UITexture>();
        mUIMgr.Mono.StartCoroutine(LoadBagPackage(vTex,MarketData.Bags,"Mat_Market"));
        vTex = vObj.transform.Find("Card_1/Card_u").GetComponent<UITexture>();
        mUIMgr.Mono.StartCoroutine(LoadBagPackage(vTex, MarketData.Seals, "Mat_Market"));
    }

    /// <summary>
    /// Fills the layout effect picked by GetNextEffectName, using at most the first 10 items. For 5
    /// items with i=2 the path is "Carg_3/C30" and the name label is "L13/Label". For other counts
    /// with i=2 it is "Carg_2/C3" and "L3/Label". A single item uses "Carg_4/C60".
    /// </summary>
    private void SetItemPic(object vObject)
    {
        GameObject vObj = vObject as GameObject;
        UITexture vTex;
        string vPath = string.Empty;
        for (int i = 0; i < mItemListData.ItemData.Length; i++)
        {
            if (i >= 10)
                break;
            // Each entry's ID is cast to int to find its item row, which supplies the name, icon
            // and material.
            rItemData zItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey((int)mItemListData.ItemData[i].ID);
            if(ItemListData.ItemData.Length == 1)
            {
                vPath = "Carg_4/C60";
                vObj.transform.Find(vPath+"/L13/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(zItemData.Name);
            }
            else if(ItemListData.ItemData.Length == 5)
            {
                vPath = "Carg_3/C" + ((i + 1) * 10).ToString();
                vObj.transform.Find(vPath + "/L1" + (i+1).ToString()+"/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(zItemData.Name);
            }
            else
            {
                vPath = "Carg_2/C" + (i + 1).ToString();
                vObj.transform.Find(vPath+"/L"+(i+1).ToString()+"/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(zItemData.Name);
            }
            vTex = vObj.transform.Find(vPath).GetComponent<UITexture>();
            // The count label and the icon texture sit under the same path as the name label.
            vObj.transform.Find(vPath + "/Num").GetComponent<UILabel>().text = ItemListData.ItemData[i].Num.ToString();
            mUIMgr.Mono.StartCoroutine(LoadIcon(vTex, zItemData.Icon,zItemData.Mat));
        }
    }

    /// <summary>
    /// The count rule here must match the path branches in SetItemPic, or the labels will not be
    /// found in the prefab.
    /// </summary>
    private string GetNextEffectName()
    {
        string vValue = string.Empty;

        if (ItemListData.ItemData.Length == 1)
            vValue = "Effect_Card4";
        else if (ItemListData.ItemData.Length == 5)
            vValue = "Effect_Card3";
        else
            vValue = "Effect_Card2";
        return vValue;
    }

    private IEnumerator StartEffect()
    {
        // A time of 2.5 makes LoadEffect destroy the intro after 2.5 seconds and wait that long
        // before the layout effect loads.
        yield return mUIMgr.Mono.StartCoroutine(LoadEffect(2.5f,"Effect_Card1",SetEffectPic));
        string vEffectName = GetNextEffectName();
        // A time of 0 keeps the layout effect on screen, so the drawn items stay visible behind
        // the buttons.
        yield return mUIMgr.Mono.StartCoroutine(LoadEffect(0f,vEffectName,SetItemPic));
        yield return new WaitForSeconds(1.5f);
        // Without market data only the return button and title appear, so Button_Raffle is never
        // reachable with a null MarketData.
        if(MarketData == null)
        {
            mCancelBtn.SetActive(true);
            mTitle.SetActive(true);
            yield break;
        }
        if(MarketData.RequireObj == 41006)
            mKeepLabel.text = string.Format("再抽{0}個({1}鑽石)",RaffleTime,MarketData.RequireNum*RaffleTime);
        else
            mKeepLabel.text = string.Format("再抽{0}個({1}金幣)",RaffleTime,MarketData.RequireNum*RaffleTime);
        mKeepBtn.SetActive(true);
        mCancelBtn.SetActive(true);
        mTitle.SetActive(true);
    }

    /// <summary>
    /// Loads an effect prefab from the language-specific effects folder and runs the callback
    /// before reparenting it. It then moves the prefab under the panel and sets every renderer's
    /// sortingOrder to 1. If the load yields no GameObject, nothing is parented and there is no
    /// wait.
    /// </summary>
    private IEnumerator LoadEffect(float vTime, string EffectName,OnUIClickEvent vCallback = null)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, EffectName, vObj));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            if(vCallback != null)
            {
                vCallback(vObject);
            }
            // Setting transform.parent keeps the world position, so the prefab's local values are
            // saved here and restored after reparenting.
            Vector3 vPos = vObject.transform.localPosition;
            Vector3 vRot = vObject.transform.localEulerAngles;
            Vector3 vSca = vObject.transform.localScale;
            vObject.transform.parent = this.mPanel_Card.transform;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vRot;
            vObject.transform.localScale = vSca;

            UnityEngine.Transform[] allChildren = vObject.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.GetComponent<Renderer>() != null)
                {
                    child.GetComponent<Renderer>().sortingOrder = 1;
                }
            }
            if (vTime != 0)
                GameObject.Destroy(vObject, vTime);
            yield return new WaitForSeconds(vTime);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// A missing or "None" icon name falls back to "slot_00000", and a missing material falls back
    /// to "Mat_Object", so an icon load is always attempted.
    /// </summary>
    private IEnumerator LoadIcon(UITexture vTexture, string vName,string vMat)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if(vName == null||vName == string.Empty || vName == "None")
        {
            vName = "slot_00000";
        }
        if(vMat == null||vMat == string.Empty || vMat == "None")
        {
            vMat = "Mat_Object";
        }
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath,vMat,vName,vObject));
        if(vObject.Obj != null)
        {
            vTexture.mainTexture = vObject.Obj as Texture;
        }
        vObject.Dispose();
        vObject = null;
        yield break;
    }

    /// <summary>
    /// Unlike LoadIcon, this has no fallbacks: a missing or "None" name or material leaves the
    /// texture as it is.
    /// </summary>
    private IEnumerator LoadBagPackage(UITexture vTexture,string vName,string vMat)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if (vName == null || vName == string.Empty || vName == "None")
        {
            yield break;
        }
        if (vMat == null || vMat == string.Empty || vMat == "None")
        {
            yield break;
        }
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMat, vName, vObject));
        if (vObject.Obj != null)
        {
            vTexture.mainTexture = vObject.Obj as Texture;
        }
        vObject.Dispose();
        vObject = null;
        yield break;
    }

    /// <summary>
    /// Opens a purchase prompt showing the same total, RequireNum times RaffleTime. Confirming goes
    /// to Button_Confirm, and cancelling to Button_Cancel.
    /// </summary>
    private void Button_Raffle(object vObject)
    {
        if(MarketData.RequireObj == 41006)
        {
            GameInfo.UIMgr.OpenUI<rUI_Purchase>(eUI.Purchase, new rUI_Purchase(string.Empty,string.Format("是否確定抽獎?每次收費{0}鑽石",(MarketData.RequireNum*RaffleTime)), Button_Confirm, Button_Cancel));
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Purchase>(eUI.Purchase, new rUI_Purchase(string.Empty, string.Format("是否確定抽獎?每次收費{0}金幣", (MarketData.RequireNum * RaffleTime)), Button_Confirm, Button_Cancel));
        }
    }

    /// <summary>
    /// Closes the prompt, then writes the data version, item ID and draw count in that order into
    /// the shop-type message with subtype 1. It closes this screen right after sending.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
        ByteArrayBuffer vBuf = new ByteArrayBuffer();
        vBuf.WriteUShort(mDataVer);
        vBuf.WriteInt(RaffleItemID);
        vBuf.WriteByte(RaffleTime);
        GameInfo.NetMgr.SendMessage((byte)NetMessageProto.Shop_MessType, 1, vBuf);
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// Only when the shop screen is open does this clear its IsRaffle flag and run the shop-raffle
    /// achievement check. This screen closes either way.
    /// </summary>
    private void Button_Back(object vObject)
    {
        TUI_Shop vUI = (TUI_Shop)mUIMgr.GetUI(eUI.Shop);
        if (vUI != null)
        {
            vUI.IsRaffle = false;
            GameInfo.AchievementMgr.CheckReachAchievement((byte)eAchievementKind.ShopRaffle);
        }
            mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// Closes only the purchase prompt, so the card screen and its buttons remain usable.
    /// </summary>
    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }
}
