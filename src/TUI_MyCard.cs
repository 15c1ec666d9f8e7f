/*
 * Runs the top-up panel for a card payment. BuildUI loads the panel from the lobby bundle and
 * titles it from the kind carried in an rUI_MyCardList value. It then shows the account and
 * password form in Container1 and hides Container2 and Container3. The confirm button reads both
 * inputs, requires each to be at least 16 characters, and sends them to the lobby. The open button
 * instead starts the card SDK purchase coroutine under a loading overlay, which SetLoadingOff
 * hides. The button handlers depend on the objects BuildUI finds, so BuildUI must complete first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_MyCard : TUI_Base
{
    private GameObject mPanel_MyCard = null;
    private GameObject mItem_Account = null;
    private GameObject mItem_Password = null;
    private GameObject mButton_Comfirm = null;
    private GameObject mContainer1 = null;
    private GameObject mContainer2 = null;
    private GameObject mContainer3 = null;
    private GameObject mPanel_Item = null;
    private OUIMyCardList mMyCardList = null;

    /// <summary>
    /// The Series and Password properties go through these two inputs, while Button_Comfirm reads
    /// its input fields directly from the form instead.
    /// </summary>
    private UIInput mSeries = null;
    private UIInput mPassword = null;

    /// <summary>
    /// Payment kind compared against eTURNOVER_TYPE values to pick the title; set from the open
    /// data in BuildUI and readable or writable through OpenKind.
    /// </summary>
    private byte mOpenKind = 0;
    private UILabel mTitle = null;

    public TUI_MyCard(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_MyCard = null;
        mItem_Account = null;
        mItem_Password = null;
        mButton_Comfirm = null;
        mContainer1 = null;
        mContainer2 = null;
        mContainer3 = null;
        mSeries = null;
        mPassword = null;
        mPanel_Item = null;
    }

    public string Series
    {
        get { return GetSeries(); }
        set { SetSeries(value); }
    }

    public string Password
    {
        get { return GetPassword(); }
        set { SetPassword(value); }
    }

    public OUIMyCardList MyCardList
    {
        get { return mMyCardList; }
    }

    public byte OpenKind
    {
        get { return mOpenKind; }
        set { this.mOpenKind = value; }
    }

    //======================================================================
    public override void CloseUI()
    {
        // Drops the cached panel references before the base class tears the UI down, so a later
        // BuildUI looks them up afresh.
        mPanel_MyCard = null;
        mItem_Account = null;
        mItem_Password = null;
        mButton_Comfirm = null;
        mContainer1 = null;
        mContainer2 = null;
        mContainer3 = null;
        mSeries = null;
        mPassword = null;
        mPanel_Item = null;

        base.CloseUI();
    }

    //======================================================================
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        // Going through object lets the generic T be cast to rUI_MyCardList; open data of any
        // other type throws InvalidCastException here.
        object zValue = vValue;
        rUI_MyCardList vData = (rUI_MyCardList)zValue;
        mOpenKind = vData.Kind;

        TResObject vObject = new TResObject();
        //====================================================================
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vPath = Const_Common.GetLobbyBundle();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_MyCard", vObject));

        // A load result that is not a GameObject becomes null, which skips all panel setup but
        // still lets the coroutine reach the depth, loading and position steps below.
        mPanel_MyCard = vObject.Obj as GameObject;
        if (mPanel_MyCard != null)
        {
            AddToBone(mPanel_MyCard, string.Empty, eBone.Orginal);

            mContainer1 = mPanel_MyCard.transform.Find("Container1").gameObject;
            mContainer2 = mPanel_MyCard.transform.Find("Container2").gameObject;
            mContainer3 = mPanel_MyCard.transform.Find("Container3").gameObject;
            // Container3 is only ever hidden here; the form in Container1 and the list in
            // Container2 are the two states this class toggles.
            mContainer3.SetActive(false);

            // FindChild takes a path from the shell root, unlike the Find calls above, which are
            // relative to the panel or a container.
            mPanel_Item = FindChild("Panel_MyCard/Container2/Panel_Item");

            mItem_Account = mContainer1.transform.Find("Item_Account").gameObject;
            mItem_Password = mContainer1.transform.Find("Item_Password").gameObject;
            
            OnUIClick("Panel_MyCard/Button_Back", Button_Back);
            OnUIClick("Panel_MyCard/Container1/Button_Comfirm", Button_Comfirm);
            OnUIClick("Panel_MyCard/Container2/Button_OpenMyCard", Button_OpenMyCard);

            mTitle = mPanel_MyCard.transform.Find("Title/Value").GetComponent<UILabel>();
            // Only five kinds get a title; any other kind leaves the label text as it came from
            // the prefab.
            if (mOpenKind == (byte)eTURNOVER_TYPE.MyCard)
            {
                mTitle.text = "MyCard";
            }
            else if (mOpenKind == (byte)eTURNOVER_TYPE.CodaPay)
            {
                mTitle.text = "CodaPay";
            }
            else if (mOpenKind == (byte)eTURNOVER_TYPE.Telkomsel)
            {
                mTitle.text = "Telkomsel";
            }
            else if (mOpenKind == (byte)eTURNOVER_TYPE.Indosat)
            {
                mTitle.text = "Indosat";
            }
            else if (mOpenKind == (byte)eTURNOVER_TYPE.XL)
            {
                mTitle.text = "XL";
            }

            // The account and password form is shown first, with Container2 hidden.
            mContainer1.SetActive(true);
            mContainer2.SetActive(false);
        }

        // Runs whether or not the panel loaded, as do the depth and loading steps that follow.
        SetEventMask(mPanel_MyCard);

        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        mShell.Transform.localPosition = new Vector3(0, 0, -250);

        // 釋放記憶體
        vObject.Dispose();
        vObject = null;
    }

    //======================================================================
    private string GetSeries()
    {
        // With no input bound, reading Series gives an empty string rather than null.
        if (mSeries != null)
        {
            return mSeries.value;
        }

        return string.Empty;
    }

    //======================================================================
    private string GetPassword()
    {
        if (mPassword != null)
        {
            return mPassword.value;
        }

        return string.Empty;
    }

    //======================================================================
    private void SetSeries(string vSeries)
    {
        // Writing Series is dropped silently when no input is bound.
        if (mSeries != null)
        {
            mSeries.text = vSeries;
        }
    }

    //======================================================================
    private void SetPassword(string vPassword)
    {
        if (mPassword != null)
        {
            mPassword.text = vPassword;
        }
    }


    //======================================================================
    private void Button_Back(object vObject)
    {

        this.mUIMgr.CloseUI(this.mUI);
        
    }

    private void Button_Comfirm(object vObject)
    {
        // Both inputs are looked up under their item objects on every click, so these reads always
        // reflect the text currently in the form.
        UIInput zAccount = mItem_Account.transform.Find("Input").GetComponent<UIInput>();
        UIInput zPassword = mItem_Password.transform.Find("Input").GetComponent<UIInput>();

        string acc = zAccount.value;
        string pws = zPassword.value;

        // On a failed check a message box opens and nothing is sent.
        if (CheckInPutData(acc, pws) == false)
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, "請確認輸入資料", null));
            return;
        }

        // The account is written before the password; a receiver that reads the buffer must read
        // them in this same order.
        ByteArrayBuffer zMsg = new ByteArrayBuffer();
        zMsg.WriteStringByByte(acc);
        zMsg.WriteStringByByte(pws);
        GameInfo.NetMgr.SendMessage((byte)eMessageGoTo.Lobby, (byte)eCmd_Lobby.WinMyCardRespond, zMsg);
    }

    public void Button_OpenMyCard(object vObject)
    {
        this.mUIMgr.ShowLoading(mShell, true);

        // vObject must be a boxed int, because unboxing any other type throws
        // InvalidCastException.
        int zMoney = (int)vObject;

        // The purchase runs as a coroutine on the UI manager's MonoBehaviour, and the loading
        // overlay shown above stays up until SetLoadingOff is called.
        GameInfo.UIMgr.Mono.StartCoroutine(GameInfo.GameMgr.MyCardSDK.BuyMyCard(zMoney));
    }

    private int GetSetCount(int vCount, byte vKind)
    {
        // Maps a count to a value for kind 1 or kind 2 through fixed tables. A count or kind not
        // listed returns 0. For example, kind 1 with 206 gives 150, and kind 2 with 1375 gives
        // 550000. Kind 1 has no 1375 case, so that same count gives 0 for kind 1.
        int zValue = 0;

        if (vKind == 1)
        {
            switch (vCount)
            {
                case 69:
                    zValue = 50;
                    break;
                case 206:
                    zValue = 150;
                    break;
                case 330:
                    zValue = 300;
                    break;
                case 385:
                    zValue = 350;
                    break;
                case 440:
                    zValue = 400;
                    break;
                case 495:
                    zValue = 450;
                    break;
                case 550:
                    zValue = 500;
                    break;
                case 1100:
                    zValue = 1000;
                    break;
                case 1150:
                    zValue = 1150;
                    break;
                case 2200:
                    zValue = 2000;
                    break;
                case 3300:
                    zValue = 3000;
                    break;
                case 5500:
                    zValue = 5000;
                    break;
                case 10000:
                    zValue = 10000;
                    break;
            }
        }
        else if (vKind == 2)
        {
            switch (vCount)
            {
                case 69:
                    zValue = 27500;
                    break;
                case 206:
                    zValue = 82500;
                    break;
                case 330:
                    zValue = 132000;
                    break;
                case 385:
                    zValue = 154000;
                    break;
                case 440:
                    zValue = 176000;
                    break;
                case 495:
                    zValue = 198000;
                    break;
                case 550:
                    zValue = 220000;
                    break;
                case 1100:
                    zValue = 440000;
                    break;
                case 1150:
                    zValue = 550000;
                    break;
                case 1375:
                    zValue = 550000;
                    break;
                case 2200:
                    zValue = 880000;
                    break;
                case 3300:
                    zValue = 1320000;
                    break;
                case 5500:
                    zValue = 2200000;
                    break;
                case 10000:
                    zValue = 4000000;
                    break;
            }
        }

        return zValue;
    }

    private bool CheckInPutData(string vSeries, string vPassword)
    {
        // Both strings must be non-empty and at least 16 characters long, with no upper limit. For
        // example, a 15-character series fails, while 16 characters for both passes.
        if (vSeries == string.Empty)
        {
            return false;
        }

        if (vSeries.Length < 16)
        {
            return false;
        }

        if (vPassword == string.Empty)
        {
            return false;
        }

        if (vPassword.Length < 16)
        {
            return false;
        }

        return true;
    }

    //======================================================================
    public void SetLoadingOff()
    {
        // Public so code outside this class can end the loading overlay that Button_OpenMyCard
        // raises.
        mUIMgr.HideLoading(mShell);
    }
}
