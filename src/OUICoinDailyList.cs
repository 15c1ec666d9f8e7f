/*
 * Builds the daily token-progress panel once its data is flagged as ready: a coroutine waits until
 * IsGetData is set, fills TokenData_Client from the data manager, then creates one
 * OUICoinDailyInfo row per kind under the shop's table. Each row receives its title, description,
 * stage thresholds, stage count and the player's current score for that kind, all taken from the
 * same index. After building, the flag is cleared so another build can be requested.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUICoinDailyList : OUIBaseList
{
    private UITable mTable;
    private int mCreateID;
    private bool mIsGetData;

    /// <summary>
    /// One entry per kind, indexed from zero, while the data manager is queried with 1-based kind
    /// numbers.
    /// </summary>
    public rTokenPrizeData_Client[] TokenData_Client; //Token階段數值

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    public bool IsGetData
    {
        get { return mIsGetData; }
        set { mIsGetData = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        Bounds = new Vector4(0, 0, 750, 345);
        Direction = eDirection.Vertical;
        ItemCount = 3;
        ItemHeight = 120;
        FixY = 130;
    }

    protected override void Start()
    {
        base.Start();
        GameInfo.CoroutineMgr.StartCoroutine(this.SetData(), null);
    }

    private IEnumerator SetData()
    {
        while (mIsGetData == false)
        {
            // Polls once per frame; nothing is built until another caller sets IsGetData to true.
            yield return new WaitForEndOfFrame();
        }

        byte vTotalKind = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetTotalKind();
        TokenData_Client = new rTokenPrizeData_Client[vTotalKind];
        GetData();
        mCreateID = 0;

        mTable = UI.FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily_Table/Table").GetComponent<UITable>();
        for (byte i = 0; i < vTotalKind; i++)
        {
            GameObject vItem = GameObject.Instantiate(Item) as GameObject;
            vItem.transform.parent = mTable.transform;
            vItem.transform.localPosition = Vector3.zero;
            vItem.transform.localScale = new Vector3(1, 1, 1);
            vItem.name = mCreateID.ToString();
            OUICoinDailyInfo vInfo = vItem.AddComponent<OUICoinDailyInfo>();
            // The title carries an NGUI colour tag so the current accumulated score shows in
            // yellow after the game name.
            vInfo.GameTitle = Const_Common.GetDataGameString(TokenData_Client[i].GameName) + string.Format("[FFFF00] 【目前累積積分:{0}】", GameInfo.RoleMgr.Base.ViewProductTokenSource[i]);
            vInfo.Info = Const_Common.GetDataGameString(TokenData_Client[i].GameInfo);
            // Score is assigned before Stage and NowScore because both of those setters read the
            // threshold array.
            vInfo.Score = TokenData_Client[i].StageScore;
            vInfo.Stage = TokenData_Client[i].StageNum;
            vInfo.NowScore = GameInfo.RoleMgr.Base.ViewProductTokenSource[i];
            mCreateID++;
        }
        mTable.Reposition();
        // Scrolling is enabled only when at least two rows exist.
        if (mCreateID >= 2)
        {
            UI.FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily_Table").GetComponent<UIScrollView>().enabled = true;
        }
        mIsGetData = false;
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }

    private void GetData()
    {
        int vPrizeNum = TokenData_Client.Length;
        byte vStageNum = 0;

        for (int z = 0; z < vPrizeNum; z++)
        {
            // The first pass sets each entry's 1-based index and allocates its threshold array at
            // the stage count for that kind, before the entry is passed to GetPrizeData in the
            // second pass.
            TokenData_Client[z].Index = (byte)(z + 1);
            TokenData_Client[z].StageNum = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetTotalStage((byte)(z + 1));
            TokenData_Client[z].StageScore = new int[TokenData_Client[z].StageNum];
        }

        for (int i = 0; i < vPrizeNum; i++)
        {
            // Each entry is replaced by the value GetPrizeData returns for the prepared entry.
            TokenData_Client[i] = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetPrizeData(TokenData_Client[i], (byte)(i + 1));
        }
    }
}
