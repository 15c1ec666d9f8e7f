/*
 * Drives the achievement page of the user-info UI, a grid of nine blocks showing one sub-page of a
 * main category. Awake binds the widgets and click and slide handlers. Start opens the first
 * sub-page that has an achieved but unclaimed entry. Paging runs the Switch coroutine, which loads
 * the page texture, slides the grid out and back in, and refills it through SetAchievementPic. A
 * block click either opens a progress popup or sends a claim. GetAchievementPrize plays the claim
 * effect and opens the prize popup. mIsSwitching and mIsGetAchievement block input while either is
 * in progress.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanmeLor.Memory;

/// <summary>
/// Save data is read as OtherSaveData[main-1].SubData[sub-1].Data[0..9]: entries 0..8 are the nine
/// blocks and entry 9 is the sub-page's completion reward. A set RewardMarK bit means the reward
/// was taken; a set EffortMarK bit means the achievement was reached.
/// </summary>
public class OUIAchievement : MonoBehaviour
{
    private TUI_UserInfo mUI = null;

    private GameObject mContainer = null;
    //=====================================
    private UITexture[] mIconAry = null;
    //=====================================
    private UISprite[] mNewAry = null;
    //=====================================
    private UISprite[] mBGAry = null;
    //=====================================
    private UILabel mUITitle = null;
    private UILabel mUINum = null;
    //=====================================
    private OUIAchievementList mAchievementList = null;

    /// <summary>
    /// Backing fields for the properties below; each setter also pushes the value to its label or
    /// triggers a page switch.
    /// </summary>
    private String mAchTitle = String.Empty;
    private Int32 mAchMainNum = 1;
    private Int32 mAchSubNum = 1;
    //=====================================
    private bool mIsSwitching = false;
    /// <summary>
    /// Set when a claim is sent and cleared at the end of GetAchievementPrize; while set, paging
    /// and block clicks are ignored.
    /// </summary>
    private bool mIsGetAchievement = false;
    /// <summary>
    /// Ends the fill-drain loop in GetAchievementPrize once the two-second drain reaches zero.
    /// </summary>
    private bool mIsEffectOff = false;
    //=======================================
    public OUIAchievementList AchievementList { get { return mAchievementList; } }
    public String AchTitle { get { return this.mAchTitle; } set { this.SetAchTitle(value); } }
    public Int32 AchMainNum { get { return this.mAchMainNum; } set { this.SetAchMainNum(value); } }
    public Int32 AchSubNum { get { return this.mAchSubNum; } set { this.SetAchSubNum(value); } }
    //=======================================
    private void Awake()
    {
        this.mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        this.mContainer = this.mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container");
        this.mUITitle = this.mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Title/Value").GetComponent<UILabel>();
        this.mUINum = this.mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Num/Value").GetComponent<UILabel>();

        this.mAchievementList = this.mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_List/Panel_List").AddComponent<OUIAchievementList>();
        this.mAchievementList.Item = this.mUI.FindChild("Panel_UserInfo/Item_Achievement");
        //=================================
        this.mIconAry = new UITexture[9];
        this.mNewAry = new UISprite[9];
        this.mBGAry = new UISprite[9];
        // Child names are built as "Block0" plus the 1-based index, which gives Block01 through
        // Block09.
        for (Int32 i = 0; i < 9; i++)
        {
            this.mIconAry[i] = this.mContainer.transform.Find("Block0" + (i + 1) + "/Icon").GetComponent<UITexture>();
            this.mNewAry[i] = this.mContainer.transform.Find("Block0" + (i + 1) + "/New").GetComponent<UISprite>();
            this.mBGAry[i] = this.mContainer.transform.Find("Block0" + (i + 1) + "/Background").GetComponent<UISprite>();
        }
        //=========================
        this.mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Button_L", new OnUIClickEvent(this.Button_L), null);
        this.mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Button_R", new OnUIClickEvent(this.Button_R), null);
        this.mUI.OnUISlide("Panel_UserInfo/Panel_Achievement/Container_Block", new OnUISlideEvent(this.EVT_Move), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(250.0f, 200.0f, 0.0f));
        //=========================
        for (Int32 i = 0; i < 9; i++)
        {
            // Each block passes its 1-based index as a Byte; Button_GetAchievement casts it back
            // and subtracts one to index Data.
            this.mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container/Block0" + (i + 1), new OnUIClickEvent(this.Button_GetAchievement), (Byte)(i + 1));
            this.mUI.OnUISlide("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container/Block0" + (i + 1), new OnUISlideEvent(this.EVT_Move), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(60.0f, 60.0f, 0.0f));

        }
    }

    private void Start()
    {
        // If the fixed sub-page equals the current one, the setter returns without switching, so
        // the explicit Switch below still draws the first page.
        this.AchMainNum = 1;
        this.AchSubNum = this.FixSubNum(this.AchMainNum, 1);
        GameInfo.CoroutineMgr.StartCoroutine(this.Switch(this.mContainer, this.AchMainNum, this.AchSubNum, false), null);
    }

    private void Update()
    {
        
    }

    private void SetAchTitle(String vAchTitle)
    {
        this.mAchTitle = vAchTitle;
        if (this.mUITitle != null)
        {
            this.mUITitle.text = vAchTitle;
        }
    }

    private void SetAchMainNum(Int32 vAchMainNum)
    {
        // Picks the first sub-page of the new category that holds a claimable entry, or page 1 if
        // none does.
        Int32 zAchSubNum = this.FixSubNum(vAchMainNum, 1);
        if (this.mAchMainNum == vAchMainNum && this.AchSubNum == zAchSubNum)
            return;
        this.mAchMainNum = vAchMainNum;
        // Goes through the property so the page-number label is refreshed too.
        this.AchSubNum = zAchSubNum;
        GameInfo.CoroutineMgr.StartCoroutine(this.Switch(this.mContainer, this.mAchMainNum, this.AchSubNum, false), null);
    }

    private void SetAchSubNum(Int32 vAchSubNum)
    {
        this.mAchSubNum = vAchSubNum;
        if (this.mUINum != null)
        {
            // D3 pads to three digits, so sub-page 7 shows as "007".
            this.mUINum.text = vAchSubNum.ToString("D3");
        }
    }

    private void SetAchievementPic(Texture vTex, Int32 vMain, Int32 vSub)
    {
        // Only the first lookup is kept; the loop reassigns zData for every block.
        rAchievementData_Save zData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[0];
        rAchievementData_Load tData = GameInfo.DataMgr.Data_Achievement.GetDataByKey((Int32)zData.ID);

        for (Int32 i = 0; i < 9; i++)
        {
            zData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[i];
            // Every block gets the same page texture; the reward mark decides whether the icon
            // shows over the background.
            this.mIconAry[i].mainTexture = vTex;

            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, zData.Effort_Mark) == 0)
            {
                this.mIconAry[i].gameObject.SetActive(false);
                // Unclaimed blocks get a full background cover, undoing any fade or drain left
                // over from an earlier claim animation.
                TweenAlpha.Begin(this.mBGAry[i].gameObject, 0.0f, 255.0f);
                this.mBGAry[i].fillAmount = 1.0f;
                // New is shown only on a block that is achieved but not yet rewarded.
                if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, zData.Effort_Mark) > 0)
                {
                    this.mNewAry[i].gameObject.SetActive(true);
                }
                else
                {
                    this.mNewAry[i].gameObject.SetActive(false);
                }
            }
            else
            {
                this.mIconAry[i].gameObject.SetActive(true);
                this.mNewAry[i].gameObject.SetActive(false);
            }
        }
        this.CheckAchievementFinish(vMain, vSub);
    }

    /// <summary>
    /// Returns the 1-based index of the first sub-page with an entry whose reward is not taken but
    /// whose achievement is reached, scanning only the nine block entries. For example, if pages 1
    /// and 2 have none and page 3 block 5 qualifies, it returns 3. If nothing qualifies, it returns
    /// vSub unchanged.
    /// </summary>
    private Int32 FixSubNum(Int32 vMain, Int32 vSub)
    {
        rAchievement_OtherSave tAchievementOtherSave = GameInfo.AchievementMgr.OtherSaveData[vMain - 1];

        for (Int32 i = 0; i < tAchievementOtherSave.SubData.Length; i++)
        {
            for(Int32 k = 0; k < 9; k++)
            {
                rAchievementData_Save zData = tAchievementOtherSave.SubData[i].Data[k];
                Int32 tRewardMark = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, zData.Effort_Mark);
                Int32 tEffortMark = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, zData.Effort_Mark);
                if (tRewardMark == 0 && tEffortMark > 0)
                    return i + 1;
            }           
        }
        return vSub;
    }

    private void Button_L(object vObject)
    {
        if (this.mIsSwitching)
            return;

        if (this.mIsGetAchievement)
            return;

        // Paging left wraps from page 1 to the last sub-page of the current category.
        if (this.AchSubNum > 1)
        {
            this.AchSubNum--;
        }
        else
        {
            this.AchSubNum = GameInfo.AchievementMgr.OtherSaveData[this.AchMainNum - 1].SubData.Length;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.Switch(this.mContainer, this.AchMainNum, this.AchSubNum, false), null);
    }

    private void Button_R(object vObject)
    {
        if (this.mIsSwitching)
            return;

        if (this.mIsGetAchievement)
            return;

        // Paging right wraps from the last sub-page back to page 1.
        if (this.AchSubNum < GameInfo.AchievementMgr.OtherSaveData[this.AchMainNum - 1].SubData.Length)
        {
            this.AchSubNum++;
        }
        else
        {
            this.AchSubNum = 1;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.Switch(this.mContainer, this.AchMainNum, this.AchSubNum, true), null);
    }

    private void Button_GetAchievement(object vObject)
    {
        // The click payload is a boxed Byte from Awake, so it is unboxed to byte directly.
        byte idx = (byte)vObject;
        String zPrefab = String.Empty;
        rAchievementData_Save zData = GameInfo.AchievementMgr.OtherSaveData[this.mAchMainNum - 1].SubData[this.mAchSubNum - 1].Data[idx - 1];

        Int32 zRewardMark = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, zData.Effort_Mark);
        Int32 zEffortMark = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, zData.Effort_Mark);

        if (this.mIsGetAchievement)
            return;

        // When all nine rewards are taken and the completion reward is not, a click on any block
        // claims the completion entry, Data[9], instead of the clicked block.
        if (this.CheckAchievementFinish(this.mAchMainNum, this.mAchSubNum))
        {
            zData = GameInfo.AchievementMgr.OtherSaveData[this.mAchMainNum - 1].SubData[this.mAchSubNum - 1].Data[9];
            this.SendAchievement(zData);
            return;
        }

        // A block that is already rewarded, or not yet reached, only opens the progress popup with
        // the current condition value against the required one.
        if (zRewardMark > 0 || zEffortMark == 0)
        {
            UInt32 zNowConditionValue = GameInfo.AchievementMgr.GetNowConditionValue(zData.ConditionKind);
            GameInfo.UIMgr.OpenUI<rUI_GetAchPrize>(eUI.GetAchPrize, new rUI_GetAchPrize(zData.ID, zNowConditionValue, zData.ConditionValue, zData.Prize, false));
        }
        else
        {
            // Only a reached but unrewarded block gets here; SendAchievement checks the effort
            // mark again before sending.
            SendAchievement(zData);
        }
    }

    private void EVT_Move(Boolean vIsLeft)
    {
        if (vIsLeft)
        {
            // A left slide calls Button_L, which slides the grid with vIsLeft false; Button_R
            // passes true.
            this.Button_L(null);
        }
        else
        {
            this.Button_R(null);
        }
    }

    /// <summary>
    /// Runs the claim animation and popup for the entry with mark vMark. It ends by clearing
    /// mIsGetAchievement, which is what unblocks input after SendAchievement.
    /// </summary>
    public IEnumerator GetAchievementPrize(UInt16 vMark)
    {
        var vData = GameInfo.DataMgr.Data_Achievement.GetDatabyMark(vMark);
        // The three item and count columns of the data row become the prize list passed to the
        // popups.
        rAchievement_Prize[] vPrize = new rAchievement_Prize[3];
        vPrize[0].ItemID = vData.ItemID1;
        vPrize[0].ItemNum = vData.ItemNum1;
        vPrize[1].ItemID = vData.ItemID2;
        vPrize[1].ItemNum = vData.ItemNum2;
        vPrize[2].ItemID = vData.ItemID3;
        vPrize[2].ItemNum = vData.ItemNum3;

        // Sequences 1 to 9 are grid blocks and get the on-block effect; sequence 10 is the
        // completion reward and goes straight to the popup.
        if (vData.Effort_Sequence != 10)
        {
            Single vEffectTime = 5.0f;
            Single vFillTime = 2.0f;
            // Sequence is 1-based; subtracting one gives the block index for the arrays.
            byte vIdx = (byte)(vData.Effort_Sequence - 1);
            this.mIsEffectOff = false;
            GameInfo.CoroutineMgr.StartCoroutine(this.Load_Effect("Effect_GetEffort", vEffectTime, vIdx), null);
            TweenAlpha.Begin(this.mBGAry[vIdx].gameObject, 2.0f, 0.0f);

            Single vTime = vFillTime;
            Single zTime = vFillTime;
            this.mBGAry[vIdx].fillAmount = 1.0f;

            if (this.CheckAchievementReceive(vData))
            {
                this.mNewAry[vData.Effort_Sequence - 1].gameObject.SetActive(false);
            }

            // The background drains linearly over vFillTime. For example, 0.5 s into a 2 s drain,
            // zTime is 1.5 and fillAmount is 0.75. The loop stops after the frame in which zTime
            // reaches zero, with the fill clamped to 0.
            while (mIsEffectOff == false)
            {
                zTime -= Time.deltaTime;
                Single vPercent = zTime / vTime;
                this.mBGAry[vIdx].fillAmount = vPercent;
                if (zTime <= 0.0f)
                {
                    this.mIsEffectOff = true;
                    this.mBGAry[vIdx].fillAmount = 0.0f;
                }
                yield return new WaitForEndOfFrame();
            }
        }

        UInt32 vNowConditionValue = GameInfo.AchievementMgr.GetNowConditionValue(vData.ConditionKind);
        rItemData zData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID);
        
        // An item of Kind 4 as the first prize opens the lucky UI; any other kind opens the prize
        // popup in received mode.
        if (zData.Kind != 4)
        {
            GameInfo.UIMgr.OpenUI<rUI_GetAchPrize>(eUI.GetAchPrize, new rUI_GetAchPrize(vData.ID, vNowConditionValue, vData.ConditionValue, vPrize, true));
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_GetLucky>(eUI.GetLuck, new rUI_GetLucky(vPrize));
        }

        // The icon is revealed only if the claimed entry is on the page now shown and its reward
        // mark is set.
        if (this.CheckAchievementReceive(vData))
        {
            this.mIconAry[vData.Effort_Sequence - 1].gameObject.SetActive(true);
        }
        this.mIsGetAchievement = false;

        this.CheckAchievementFinish(this.mAchMainNum, this.mAchSubNum);
        // Refreshes the list entry for the claimed achievement's main category.
        this.mAchievementList.UpdateItem(vData.MainKind);
    }

    private IEnumerator Switch(GameObject vContainer, Int32 vMain, Int32 vSub, Boolean vIsLeft)
    {
        this.mIsSwitching = true;

        // The page texture and title come from the Effort_Kind of the sub-page's first entry.
        rAchievementData_Save zData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[0];
        rEffortPic zPicData = GameInfo.DataMgr.Data_EffortPic.GetDataByKey((Int32)zData.Effort_Kind);

        this.AchTitle = zPicData.Pic_Name;
        TResObject tObject = new TResObject();
        String tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // Waits until the texture load finishes before animating, so the refill below has the
        // loaded texture.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(tPath, "Mat_Achievement", zPicData.Effort_Pic, tObject), null);

        if (vIsLeft)
        {
            // The grid slides off one side for 0.1 s, jumps to the opposite side, is refilled
            // while off screen, then slides back to centre.
            TweenPosition.Begin(vContainer, 0.1f, new Vector3(-640.0f, 0.0f, 0.0f));
            yield return new WaitForSeconds(0.1f);
            vContainer.transform.localPosition = new Vector3(640.0f, 0.0f, 0.0f);
            this.SetAchievementPic(tObject.Obj as Texture, vMain, vSub);
            TweenPosition.Begin(vContainer, 0.1f, new Vector3(0.0f, 0.0f, 0.0f));
        }
        else
        {
            TweenPosition.Begin(vContainer, 0.1f, new Vector3(640.0f, 0.0f, 0.0f));
            yield return new WaitForSeconds(0.1f);
            vContainer.transform.localPosition = new Vector3(-640.0f, 0.0f, 0.0f);
            this.SetAchievementPic(tObject.Obj as Texture, vMain, vSub);
            TweenPosition.Begin(vContainer, 0.1f, new Vector3(0.0f, 0.0f, 0.0f));
        }

        // The loaded texture is used only inside SetAchievementPic, so the holder is disposed once
        // the refill is done.
        tObject.Dispose();
        tObject = null;
        this.mIsSwitching = false;
    }

    private void SendAchievement(rAchievementData_Save vData)
    {
        // The claim is sent only if the achievement bit is set. mIsGetAchievement is raised first
        // so that input stays blocked until GetAchievementPrize clears it.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark) > 0)
        {
            this.mIsGetAchievement = true;
            ByteArrayBuffer zBuff = new ByteArrayBuffer();
            zBuff.WriteUShort(vData.ID);                        
            // The payload is the achievement ID as an unsigned short.
            GameInfo.NetMgr.SendMessage(248, 2, zBuff);

        }
    }

    /// <summary>
    /// Loads an effect bundle, attaches it to the background of block vIdx and destroys it after
    /// vTime seconds.
    /// </summary>
    private IEnumerator Load_Effect(String vName, Single vTime, byte vIdx = 0)
    {
        TResObject zObj = new TResObject();
        String zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, vName, zObj, true), null);
        GameObject zObject = zObj.Obj as GameObject;

        if (zObject != null)
        {
            // Rotation and scale are captured before reparenting and restored after it, because
            // setting parent keeps world values and changes the local ones.
            Vector3 vV = zObject.transform.localPosition;
            Vector3 vR = zObject.transform.localEulerAngles;
            Vector3 vS = zObject.transform.localScale;

            zObject.transform.parent = this.mBGAry[(int)vIdx].transform;
            // The effect starts 40 units above the block centre and moves to 40 below it over 2 s.
            zObject.transform.localPosition = new Vector3(0.0f, 40.0f, 0.0f);
            zObject.transform.localEulerAngles = vR;
            zObject.transform.localScale = vS;

            TweenPosition.Begin(zObject, 2.0f, new Vector3(0.0f, -40.0f, 0.0f));
            // Sorting order 1 draws the effect above the block widgets.
            zObject.GetComponent<Renderer>().sortingOrder = 1;
            Destroy(zObject, vTime);
        }
        zObj.Dispose();
        zObj = null;
    }

    /// <summary>
    /// Returns true only when all nine block rewards are taken and the completion reward is not. In
    /// that case it also calls CheckAchievementAllClearByID. If any block is unrewarded, it returns
    /// false and leaves the markers alone. Otherwise the first block's New sprite shows the result.
    /// </summary>
    private Boolean CheckAchievementFinish(Int32 vMain, Int32 vSub)
    {
        rAchievementData_Save zData;
        Boolean zIsFinish = true;
        for (Int32 i = 0; i < 9; i++)
        {
            zData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[i];
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, zData.Effort_Mark) == 0)
            {
                zIsFinish = false;
                break;
            }  
        }

        if(zIsFinish)
        {
            zData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[9];
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, zData.Effort_Mark) == 0)
            {
                GameInfo.AchievementMgr.CheckAchievementAllClearByID(zData.ID);
                zIsFinish = true;
            }  
            else
            {
                zIsFinish = false;
            }
            this.mNewAry[0].gameObject.SetActive(zIsFinish);
        }
        return zIsFinish;
    }

    /// <summary>
    /// True only for an entry on the sub-page now shown, with its reward mark set, that is a block
    /// (sequence 1 to 9) and not the completion entry.
    /// </summary>
    private Boolean CheckAchievementReceive(rAchievementData_Load vData)
    {
        if (vData.MainKind == this.AchMainNum && vData.SubKind == this.AchSubNum)
        {
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark) > 0)
            {
                if (vData.Effort_Sequence != 10)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
