/*
 * Runs the transfer tab of the user-info window. Awake wires the widgets, the click handlers and
 * the saved list of recent recipients. Update then re-checks eligibility every frame: when a rule
 * fails it switches to the error container, and otherwise it refreshes the limit, frozen-gold and
 * fee labels. A transfer goes through Button_GetTransferAuth, which starts a 30-second cooldown
 * and opens the verification window; that window's confirm callback, Button_Transfer, sends the
 * network message and records the recipient. Recent recipients are kept in mTransRecordData and a
 * per-player file, and they feed the popup list whose selection fills the name field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUITransfer : MonoBehaviour
{
    /// <summary>
    /// Owning user-info window; every child lookup and click binding in Awake goes through it.
    /// </summary>
    private TUI_UserInfo mUI;

    private GameObject mContainer_Error;
    private GameObject mContainer_Transfer;

    private GameObject mButton_GoPhoneAuth;
    private GameObject mButton_GetAuth;
    private UILabel mLabel_TransferLimit;
    private UILabel mLabel_HintLimit;
    private UIInput mInput_Name;
    private UILabel mLabel_Name;
    private UIInput mInput_Money;
    private UILabel mLabel_Money;
    private UILabel mLabel_Fee;
    private UILabel mLabel_FeeNum;
    private UILabel mLabel_Error;

    /// <summary>
    /// Set when a verification request starts; while it is true, Update counts mCountDownTime down
    /// and keeps the request button disabled until the time reaches zero.
    /// </summary>
    private bool mCountDownTransAuth = false;
    private float mCountDownTime = 0;
    private UILabel mLabel_CountDown;

    private UILabel mPopTitle;
    private UIPopupList mPopupList;
    /// <summary>
    /// Last value picked in the popup list, which Sort copies into the name field.
    /// </summary>
    private string mPreSort = string.Empty;

    /// <summary>
    /// Recent recipients in save order, oldest first. SaveTransData keeps at most 15 with no
    /// duplicate names and writes the whole list back to disk for each new name.
    /// </summary>
    public List<rTransRecord> mTransRecordData = new List<rTransRecord>();

    public UIPopupList PopupList
    {
        get { return mPopupList; }
    }
    /// <summary>
    /// Reads the name label; writes go through SetName, which also fills the input and ignores the
    /// call before Awake has found the label.
    /// </summary>
    public string Label_Name
    {
        get { return mLabel_Name.text; }
        set { SetName(value); }
    }

    /// <summary>
    /// Looks up every widget under the transfer panel, hides both containers and clears the fields.
    /// The remaining-quota and coin labels are filled once here, from the VIP table and the current
    /// gold; Update does not refresh them.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mContainer_Error = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Error");
        mContainer_Error.SetActive(false);

        mContainer_Transfer = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer");
        mContainer_Transfer.SetActive(false);

        mButton_GoPhoneAuth = mContainer_Error.transform.FindChild("Button").gameObject;
        mButton_GoPhoneAuth.SetActive(false);

        mButton_GetAuth = mContainer_Transfer.transform.FindChild("Button_GetAuth").gameObject;
        mLabel_CountDown = mButton_GetAuth.transform.FindChild("Label").GetComponent<UILabel>();
        mLabel_TransferLimit = mContainer_Transfer.transform.FindChild("Label_TransferLimit/TransferLimit/Label").GetComponent<UILabel>();
        mLabel_TransferLimit.text = string.Empty;
        mLabel_HintLimit = mContainer_Transfer.transform.FindChild("Label_GoldFreeze/GoldFreeze/Label").GetComponent<UILabel>();
        mLabel_HintLimit.text = string.Empty;
        mInput_Name = mContainer_Transfer.transform.FindChild("Name/Input").GetComponent<UIInput>();
        mInput_Name.value = string.Empty;
        mLabel_Name = mContainer_Transfer.transform.FindChild("Name/Input/Label").GetComponent<UILabel>();
        mLabel_Name.text = string.Empty;
        mInput_Money = mContainer_Transfer.transform.FindChild("Money/Input").GetComponent<UIInput>();
        mInput_Money.value = string.Empty;
        EventDelegate.Add(mInput_Money.onChange, Event_MoneyChange);
        mLabel_Money = mContainer_Transfer.transform.FindChild("Money/Input/Label").GetComponent<UILabel>();
        mLabel_Money.text = string.Empty;

        mLabel_Fee = mContainer_Transfer.transform.FindChild("Money/Label_Fee").GetComponent<UILabel>();
        mLabel_FeeNum = mContainer_Transfer.transform.FindChild("Money/Label_FeeNum").GetComponent<UILabel>();

        mLabel_Error = mContainer_Error.transform.FindChild("Label").GetComponent<UILabel>();

        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_GetAuth", Button_GetTransferAuth);
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_Record", Button_Center);
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_Info", Button_Hint);
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_CommonList", Button_CommonList);
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Error/Button", Button_GoPhoneAuth);

        mPopTitle = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Panel_Popup/Popup List/Label").GetComponent<UILabel>();
        mPopupList = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Panel_Popup/Popup List").GetComponent<UIPopupList>();

        rShowMeMoney tData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(GameInfo.RoleMgr.VIPLevel);
        mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Label_LastNum/LastNum/Label").GetComponent<UILabel>().text = tData.TransferMoney.ToString();
        mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Label_CoinNum/CoinNum/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.GMoney.ToString();

        // The list is loaded before Sort is attached to onChange, and the value is cleared
        // afterwards, so restoring saved names neither fires Sort nor pre-fills the recipient.
        mPopupList.Clear();
        LoadTransData();
        mPopupList.value = string.Empty;
        EventDelegate.Add(mPopupList.onChange, Sort);
    }
    /// <summary>
    /// Copies the chosen popup entry into both the name label and the input, so picking a recent
    /// recipient works the same as typing it.
    /// </summary>
    void Sort()
    {
        string sSortValue = mPopupList.value;
        mPreSort = sSortValue;

        mLabel_Name.text = mPreSort;
        mInput_Name.value = mPreSort;
    }
    /// <summary>
    /// Reads the per-player record file, a UTF-8 serialized rTransRecord array, and adds each name
    /// to the popup and to mTransRecordData in file order. When Tools.Load returns null or
    /// deserialization yields null, both are left untouched.
    /// </summary>
    private void LoadTransData()
    {
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string tFileName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";
        byte[] tBytes = Tools.Load(tPath, tFileName, 0);
        if (tBytes == null)
            return;

        string tSaveStr = System.Text.Encoding.UTF8.GetString(tBytes);
        rTransRecord[] tTransData = Tools.DeserializeObject<rTransRecord[]>(tSaveStr);
        if (tTransData != null)
        {
            for (int i = 0; i < tTransData.Length; i++)
            {
                mPopupList.AddItem(tTransData[i].PlayerName);
                mTransRecordData.Add(tTransData[i]);
            }


            // Selects the last name in the file, which is the most recently saved one.
            mPopupList.value = tTransData[tTransData.Length - 1].PlayerName;
        }

    }

    /// <summary>
    /// Adds a recipient after a transfer is sent. A name already in the list returns at once, so
    /// repeat transfers neither reorder the list nor rewrite the file.
    /// </summary>
    void SaveTransData(string vTransPlayerName)
    {
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string tFileName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";


        rTransRecord tData = new rTransRecord(vTransPlayerName);

        for (int i = 0; i < mTransRecordData.Count; i++)
        {
            if (mTransRecordData[i].PlayerName == vTransPlayerName)
                return;
        }

        mTransRecordData.Add(tData);

        // Keeps the newest 15: with 15 names saved, adding a 16th drops index 0, the oldest.
        if (mTransRecordData.Count > 15)
            mTransRecordData.RemoveAt(0);

        // The whole list is re-serialized and overwrites the file at the same path that
        // LoadTransData reads.
        string tSaveStr = Tools.SerializeObject(mTransRecordData.ToArray());
        byte[] tSaveBytes = System.Text.Encoding.UTF8.GetBytes(tSaveStr);

        Tools.Save(tPath, tFileName, tSaveBytes, 0);
    }

    /// <summary>
    /// Empties the record list and drops it; SaveTransData and LoadTransData both use this list, so
    /// they need it to be non-null.
    /// </summary>
    public void Free()
    {
        mTransRecordData.Clear();
        mTransRecordData.TrimExcess();

        mTransRecordData = null;
    }

    void SetWords()
    { 
    }

    void Start()
    {
    }

    /// <summary>
    /// Per-frame driver: advances the verification cooldown, then checks eligibility, and refreshes
    /// the limit, frozen-gold and fee labels only when no error is found.
    /// </summary>
    void Update()
    {
        if (mCountDownTransAuth)
        {
            if (mCountDownTime > 0)
            {
                mCountDownTime -= Time.deltaTime;
                // The cast truncates, so 29.98 seconds left shows as 29.
                mLabel_CountDown.text = string.Format("請等待{0}秒後",(int)mCountDownTime);
            }
            else
            {
                // Cooldown over: restore the button text and enable the button again.
                mCountDownTime = 0;
                mLabel_CountDown.text = "取得驗證碼";
                mCountDownTransAuth = false;
                mButton_GetAuth.transform.GetComponent<UIButton>().isEnabled = true;
            }
        }
        //檢查各種錯誤
        if (CheckIsTransferError())
        {
            // Any failed rule hides the transfer form and shows the error text built by
            // CheckIsTransferError; the labels below are not refreshed on such a frame.
            mContainer_Transfer.SetActive(false);
            mContainer_Error.SetActive(true);
            return;
        }
        //顯示轉帳上限...

        rShowMeMoney tData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(GameInfo.RoleMgr.VIPLevel);
        //改成轉換成字串	
        mLabel_TransferLimit.text = GetTransferMoney(tData.TransferMoney);
        mLabel_TransferLimit.MakePixelPerfect();


        //顯示金幣凍結數值...
        mLabel_HintLimit.text = GameInfo.RoleMgr.Base.TransferLimitMoney.ToString();
        mLabel_HintLimit.MakePixelPerfect();


        //計算轉帳需支付的手續費
        if (GameInfo.RoleMgr.OD.MasterID > 0)
        {
            // With a master ID set, the recipient is forced to the master's name every frame,
            // overriding anything typed or picked, and the fee is fixed at 2%.
            mInput_Name.value = GameInfo.RoleMgr.GetMasterName();
            mLabel_Fee.text = Const_Common.GetDataString(45069) + "(2%)";
        }
        else if (GameInfo.RoleMgr.CheckIsKeeper(mInput_Name.value))
        {
            // Keepers pay no fee; this is judged by the name currently in the input.
            mLabel_Fee.text = Const_Common.GetDataString(45069) + "(0%)";
        }
        else
        {
            // Everyone else pays the Tax percentage from their VIP level's row.
            mLabel_Fee.text = Const_Common.GetDataString(45069) + "(" + tData.Tax + "%)";
        }
    }

    /// <summary>
    /// Shows the transfer form and hides the phone-binding button; once CheckIsTransferError has
    /// shown that button, it otherwise stays visible.
    /// </summary>
    public void Initial()
    {
        mContainer_Transfer.SetActive(true);
        mButton_GoPhoneAuth.SetActive(false);
    }

    /// <summary>
    /// 檢查是否可以轉帳
    /// </summary>
    /// <returns></returns>
    bool CheckCanTransfer()
    {
        return false;
    }

    /// <summary>
    /// 檢查是否有轉帳錯誤
    /// </summary>
    /// <returns></returns>
    bool CheckIsTransferError()
    {
        // Rebuilds mLabel_Error from scratch on each call and returns true when transfers are
        // blocked. A wrong game kind returns at once with only its own message. Otherwise the
        // level, VIP-quota and phone-binding checks all run and append every failed message
        // together, and the gold check runs only when all of those passed.
        bool tReturn = false;

        mLabel_Error.text = string.Empty;
        if (GameInfo.RoleMgr.GameKind != 1)//已經不是老虎機
        {
            tReturn = true;
            mLabel_Error.text += Const_Common.GetDataString(45070);
            mLabel_Error.MakePixelPerfect();
            return tReturn;
        }
        // Level 19 or below fails, so level 20 is the first level allowed.
        if (GameInfo.RoleMgr.LV <= 19)//等級20以上
        {
            tReturn = true;
            mLabel_Error.text += Const_Common.GetDataString(45071);
        }
        rShowMeMoney tData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(GameInfo.RoleMgr.VIPLevel);
        // These two checks apply only to players without a master: a VIP row with zero
        // TransferMoney, or no bound phone, blocks the transfer.
        if (GameInfo.RoleMgr.OD.MasterID == 0 && tData.TransferMoney == 0) //VIP0不能轉
        {
            tReturn = true;
            mLabel_Error.text += Const_Common.GetDataString(45076);
        }
        if (GameInfo.RoleMgr.OD.MasterID == 0 && !GameInfo.GameMgr.CheckPhoneAuth(false))//未綁定手機號碼
        {
            tReturn = true;
            mLabel_Error.text += Const_Common.GetDataString(45077);
            // Reveals the button that opens phone binding.
            mButton_GoPhoneAuth.SetActive(true);
        }

        if (tReturn) return tReturn;


        if (GameInfo.RoleMgr.OD.MasterID == 0)
        {
            // Gold must exceed 70000 plus the frozen amount: with 10000 frozen, 80000 gold still
            // fails and 80001 passes. Players with a master skip this check.
            if (GameInfo.RoleMgr.GMoney <= 70000 + GameInfo.RoleMgr.Base.TransferLimitMoney)//金額不足
            {
                tReturn = true;
                mLabel_Error.text += Const_Common.GetDataString(45072) + Const_Common.GetDataString(45073) + Const_Common.GetDataString(45074) + (50000 + GameInfo.RoleMgr.Base.TransferLimitMoney) + Const_Common.GetDataString(45023) + "\n";
                
                // The frozen-amount line is added only when some gold is frozen.
                if(GameInfo.RoleMgr.Base.TransferLimitMoney > 0)
                    mLabel_Error.text += Const_Common.GetDataString(45075) + GameInfo.RoleMgr.Base.TransferLimitMoney + Const_Common.GetDataString(45023) + ")\n";
            }
        }
        
        mLabel_Error.MakePixelPerfect();
        return tReturn;

    }


    /// <summary>
    /// 轉換成合適的轉帳金額
    /// </summary>
    /// <param name="iMoney"></param>
    /// <returns></returns>
    string GetTransferMoney(int iMoney)
    {
        // VIP 5 players and players with a master see the string with ID 45078 instead of a
        // number; everyone else sees iMoney.
        if (GameInfo.RoleMgr.VIPLevel == 5)
            return Const_Common.GetDataString(45078);

        if (GameInfo.RoleMgr.OD.MasterID > 0)
            return Const_Common.GetDataString(45078);

        return iMoney.ToString();
    }

    /// <summary>
    /// 回傳手續費
    /// </summary>
    float CalcTax(int iMoney)
    {
        // The fee is rounded up to a whole coin: 1001 at 2% is 20.02, charged as 21. The rate is
        // 2% with a master; otherwise it is the VIP row's Tax percentage.
        if (GameInfo.RoleMgr.OD.MasterID > 0)
            return Mathf.Ceil(iMoney * (2 / 100f));

        rShowMeMoney tData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(GameInfo.RoleMgr.VIPLevel);
        return Mathf.Ceil(iMoney * (tData.Tax / 100f));
    }

    /// <summary>
    /// 設定輸入名稱
    /// </summary>
    /// <param name="iValue"></param>
    public void SetInput_Name(string iValue)
    {
    }
    /// <summary>
    /// Confirm callback of the verification window. The money field must hold a whole number for
    /// int.Parse, and the recipient is recorded only after the send call returns.
    /// </summary>
    void Button_Transfer(object vObject)
    {
        Send_Transfer(mInput_Name.value, int.Parse(mInput_Money.value));
        SaveTransData(mInput_Name.value);
    }
    void Button_GoPhoneAuth(object vObject)
    {
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth,1); //開啟手機綁定頁面
    }
    /// <summary>
    /// Both fields must be non-empty; if either is empty, a bubble message appears and nothing
    /// starts. Otherwise this disables the button for 30 seconds, counted down in Update, and opens
    /// the verification window with the amount, the current fee texts and three callbacks: confirm
    /// sends through Button_Transfer, cancel closes the window, and the countdown callback does
    /// nothing.
    /// </summary>
    void Button_GetTransferAuth(object vObject)
    {
        if (mInput_Name.value == string.Empty || mInput_Money.value == string.Empty)
        {
            GameInfo.BubbleMsgMgr.AddMsg("轉帳金額或收款玩家欄位不可空白", "[FFFF00]", 1);
            return ;
        }
        
        mCountDownTransAuth = true;
        mButton_GetAuth.transform.GetComponent<UIButton>().isEnabled = false;
        mCountDownTime = 30;
        GameInfo.UIMgr.OpenUI<rUI_Verification>(eUI.Verification, 
            new rUI_Verification(mInput_Money.value,new OnUIClickEvent(Button_Transfer), new OnUIClickEvent(Button_Cancel2),new OnUIClickEvent(Button_CountDown),mLabel_Fee.text,mLabel_FeeNum.text));
    }

    void Button_Auth(object vObject)
    {
    }
    void Button_AuthBack(object vObject)
    {
    }
    /// <summary>
    /// Opens the transfer log page in a browser. The Hash parameter is the MD5 of the player ID
    /// followed by a fixed suffix. Language kind 1 picks TransferLog.aspx, and any other kind picks
    /// TransferLogEN.aspx.
    /// </summary>
    void Button_Center(object vObject)
    {

        string tVerifyStr = string.Format("{0}{1}", GameInfo.RoleMgr.Base.PlayerID, "TRANSFER_LOG_SALT_PLACEHOLDER");

        string strReturnPartUrl = string.Empty;
        if (GameInfo.LangKind == 1)
        {
            strReturnPartUrl = string.Format("http://{0}/DC_Slot/TransferLog.aspx?PlayerID={1}&Hash={2}",
                GameInfo.GameMgr.GetWebServerIP(),
                GameInfo.RoleMgr.Base.PlayerID,
                tVerifyStr.ToMD5());
        }
        else
        {
            strReturnPartUrl = string.Format("http://{0}/DC_Slot/TransferLogEN.aspx?PlayerID={1}&Hash={2}",
                GameInfo.GameMgr.GetWebServerIP(),
                GameInfo.RoleMgr.Base.PlayerID,
                tVerifyStr.ToMD5());
        }
        
        Tools.openWeb(strReturnPartUrl);

    }
    void Button_Hint(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.Transfer);
    }
    void Button_CommonList(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.TransferList);
    }
    void Button_Confirm(object vObject)
    {
    }
    void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    /// <summary>
    /// Recomputes the fee number whenever the amount changes. An emptied field returns early and
    /// leaves the last fee shown, and any other text must parse as an int. The fee is cast to int
    /// for display after CalcTax has already rounded it up.
    /// </summary>
    void Event_MoneyChange()
    {
        if (mInput_Money.value.Length == 0) return;

        float tFee = CalcTax(int.Parse(mInput_Money.value));
        mLabel_FeeNum.text = ((int)tFee).ToString();
    }
    /// <summary>
    /// 轉帳
    /// </summary>
    /// <param name="iMoney"></param>
    protected void Send_Transfer(string iName,int iMoney)
    {
        // Sends nothing when the player is not logged in.
        if (!GameInfo.RoleMgr.IsLogin) return;

        // The payload is the recipient name followed by the amount as an int, sent through NetMgr
        // with the codes 239 and 1.
        LanmeLor.Memory.ByteArrayBuffer tBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        tBuffer.WriteStringByByte(iName);
        tBuffer.WriteInt(iMoney);
        GameInfo.NetMgr.SendMessage(239,1, tBuffer);

    }

    /// <summary>
    /// Coroutine that asks the phone-check page to act on vAction. The request carries the player
    /// ID, phone, action and code, plus an MD5 hash of the player ID, phone and action followed by
    /// a fixed suffix. After a successful post, result 0 for "Transfer" opens the Watch window with
    /// the same verification data that Button_GetTransferAuth uses. A nonzero result for either
    /// action shows the message that PHONEAUTHMESSAGE maps it to.
    /// </summary>
    IEnumerator PhoneAuthCode_SQL(string vPhoneNum,string vAction,string vAuthCode)
    {
        TResObject vObject = new TResObject();
        string vAccount = (string)GameInfo.RoleMgr.Base.Account;
        string vHash = string.Format("{0}{1}{2}{3}",
            GameInfo.RoleMgr.Base.PlayerID,
            vPhoneNum,
            vAction,
            "PHONE_CHECK_SALT_PLACEHOLDER");

        string vPath = string.Format("http://{5}/DC_Slot/PhoneCheckNew.aspx?PlayerID={0}&PhoneNum={1}&Action={2}&AuthCode={3}&Hash={4}",
            GameInfo.RoleMgr.Base.PlayerID,
            vPhoneNum,
            vAction,
            vAuthCode,
            vHash.ToMD5(),
            GameInfo.GameMgr.GetWebServerIP()
            );
        
        // Logs the URL cut off before "&Hash=", which the format always contains, so the hash
        // stays out of the log.
        Debug.Log("vPath:" + vPath.Substring(0, vPath.IndexOf("&Hash=")));

        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath , vObject), null);
        if (vObject.IsErr == false)
        {
            rResult vResult = Tools.DeserializeObject<rResult>(vObject.Text);
            Debug.Log(vResult.Result);
            switch (vAction)
            {
                case "Transfer"://要求轉帳驗證
                    if (vResult.Result == 0)//檢查完成，通知ui畫面
                    {
                        GameInfo.UIMgr.OpenUI<rUI_Verification>(eUI.Watch,
                            new rUI_Verification(mInput_Money.value, new OnUIClickEvent(Button_Transfer), new OnUIClickEvent(Button_Cancel2),new OnUIClickEvent(Button_CountDown),mLabel_Fee.text, mLabel_FeeNum.text));
                    }
                    else
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]", 1);
                    }
                    break;
                case "CheckTransfer"://檢查是否能請求寄送轉帳驗證?
                    if (vResult.Result == 0)
                    { }
                    else
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]", 1);
                    }
                    break;
            }
        }

        
        // The response object is disposed whether or not the request failed.
        vObject.Dispose();
        vObject = null;
    }
    void Button_CountDown(object vObject)
    {
    }
    /// <summary>
    /// Cancel callback; closes only the verification window.
    /// </summary>
    void Button_Cancel2(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Verification);
    }
    void SetName(string vName)
    {
        if (mLabel_Name == null) return;
        mLabel_Name.text = vName;
        mInput_Name.value = vName;
    }
}
