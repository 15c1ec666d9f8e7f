/*
 * Shows the point-store popup from the lobby bundle. BuildUI records the open kind passed in an
 * rUI_OpenWithKind value, caches the time label and wires the purchase and close buttons, leaving
 * only the Google button visible, moved to y -70. Update rewrites the time label every frame with
 * one of two store strings chosen by that open kind. The Google and card purchase paths, and the
 * close button, end in Close, which stores the current server time before closing the UI.
 */
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;

public class TUI_StorePoint : TUI_Base
{
    #region Declaration

    private GameObject mPanel;
    private UILabel mLabel_Time;
    /// <summary>
    /// Kind taken from the open value: 1 selects GetStorePointStr, and any other value selects
    /// GetStorePointStr2.
    /// </summary>
    private byte mOpenKind;

    #endregion

    #region Const Methods

    public TUI_StorePoint(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mLabel_Time = null;
    }

    #endregion

    #region Public Methods

    public override void CloseUI()
    {
        mLabel_Time = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        TResObject vObject = new TResObject();

        object zValue = vValue;
        // The open value must be an rUI_OpenWithKind, or this cast throws.
        var vData = (rUI_OpenWithKind) zValue;

        mOpenKind = vData.Kind;

        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell);
        vPath = Const_Common.GetLobbyBundle();

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_StorePoint", vObject, true));
        mPanel = vObject.Obj as GameObject;
        if (mPanel != null)
        {
            //1.放到UI相對應的骨架之下
            AddToBone(mPanel, string.Empty, eBone.Orginal);
            mLabel_Time = FindChild("Panel_StorePoint/Label").GetComponent<UILabel>();
            OnUIClick("Panel_StorePoint/Button_Apple", Button_Apple);
            OnUIClick("Panel_StorePoint/Button_Google", Button_Google);
            OnUIClick("Panel_StorePoint/Button_MyCard", Button_MyCard);
            OnUIClick("Panel_StorePoint/Button_Close", Button_Close);

            FindChild("Panel_StorePoint/Button_MyCard").SetActive(false);
            FindChild("Panel_StorePoint/Button_Google").transform.localPosition = new Vector3(0, -70, 0);
            FindChild("Panel_StorePoint/Button_Apple").SetActive(false);
        }
        SetDepth(mShell);
        //關閉Loading畫面
        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
    }

    public override void Update()
    {
        // mLabel_Time is null before the panel loads and after CloseUI, so Update writes nothing
        // at those times.
        if (mLabel_Time != null)
        {
            if (mOpenKind == 1)
                mLabel_Time.text = GameInfo.GameMgr.GetStorePointStr();
            else
                mLabel_Time.text = GameInfo.GameMgr.GetStorePointStr2();
        }
    }

    #endregion

    #region Private Methods

    void Button_Apple(object vObject)
    {
    }

    /// <summary>
    /// Starts a Google Play purchase of the third entry in GameInfo.IABMgr.mProducts and closes the
    /// popup right away without waiting for the result.
    /// </summary>
    void Button_Google(object vObject)
    {
        // Google 購買
        Prime31.GoogleIAB.purchaseProduct(GameInfo.IABMgr.mProducts[2]);
        Close();
    }

    void Button_MyCard(object vObject)
    {
        // With the client switch on, builds a pipe-joined string of a game code, the account and
        // the player id, and requests a purchase session with it and the account. It then opens
        // the returned URL with the auth code, ids and hash as query parameters. With the switch
        // off, it starts the SDK purchase coroutine with 500 instead.
        if (GameInfo.ClientSW.MyCardSW)
        {
            // MyCard
            string vFaceXtra = "GAME_CODE" + "|" + (string) GameInfo.RoleMgr.Base.Account
                               + "|" + GameInfo.RoleMgr.Base.PlayerID;

            WWW w =
                new WWW(
                    string.Format(
                        "https://payment.example/inappbilling/InGamePurchaseItem?product=CHG&facextra={0}&userid={1}",
                        vFaceXtra, GameInfo.RoleMgr.Base.Account));
            using (w)
            {
                while (!w.isDone)
                {
                }
                if (w.error != null)
                {
                    // On a request error it shows a string-table message and returns before Close,
                    // so the popup stays open.
                    GameInfo.BubbleMsgMgr.AddMsg((string) Const_Common.GetDataString(60277), "[FFFF00]", 1);
                    return;
                }
                else
                {
                    rMyCardWeb tempData = JsonConvert.DeserializeObject<rMyCardWeb>(w.text);

                    Tools.openWeb(tempData.url + "?authCode=" + tempData.authCode
                                  + "&facId=" + tempData.facId
                                  + "&facMemId=" + tempData.facMemId
                                  + "&hash=" + tempData.hash);
                }
            }
        }
        else
        {
            GameInfo.UIMgr.Mono.StartCoroutine(GameInfo.GameMgr.MyCardSDK.BuyMyCard(500));
        }
        Close();
    }

    void Button_Close(object vObject)
    {
        Close();
    }

    private void Close()
    {
        // ServerTime is saved as an OLE Automation date double before the UI closes.
        GameInfo.GameMgr.StorePointTime = GameInfo.GameMgr.ServerTime.ToOADate();
        mUIMgr.CloseUI(eUI.StorePoint);
    }

    #endregion
}
