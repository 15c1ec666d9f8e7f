/*
 * Shows the horse-race table selection screen. BuildUI puts up a mask, loads the selection panel,
 * hooks its back button and creates the mInfo list. Rcv_TableInfo then reads table records from a
 * server packet, binds each to a slot of that panel and appends it to mInfo. Rcv_TableInfo
 * therefore needs BuildUI to have loaded the panel first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public class TUI_HorseRaceSelect : TUI_Base
{
    private bool mInitFinish = false;   // 記錄是否初始化完成

    GameObject mPanel_HorseRaceSelect;
    List<OUIHorseRaceSelectInfo> mInfo;

    /// <summary>
    /// 初始化
    /// </summary>
    public TUI_HorseRaceSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_HorseRaceSelect = null;
        mInfo = null;
    }

    /// <summary>
    /// 判斷是否遊戲類別初始化
    /// </summary>
    public bool InitFinish { get { return mInitFinish; } }

    /// <summary>
    /// 取得給予TableListInfo的資訊
    /// </summary>
    public List<OUIHorseRaceSelectInfo> Info
    {
        get { return mInfo; }
    }

    /// <summary>
    /// 清除刪除
    /// </summary>
    public override void CloseUI()
    {
        mPanel_HorseRaceSelect = null;

        // mInfo is created only when the panel loads, so it may be null here.
        if (mInfo != null)
            mInfo.Clear();
        mInfo = null;

        base.CloseUI();
    }

    /// <summary>
    /// 建立
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(
                CreateMask());

        //有分語系和common的Panel
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_HorseRaceSelect", vObject, true));

        mPanel_HorseRaceSelect = vObject.Obj as GameObject;
        if (mPanel_HorseRaceSelect != null)
        {
            AddToBone(mPanel_HorseRaceSelect, string.Empty, eBone.Orginal);
            mInfo = new List<OUIHorseRaceSelectInfo>();
            OnUIClick("Panel_HorseRaceSelect/Panel_Main/Button_Back", Button_Back);
        }

        SetEventMask(mPanel_HorseRaceSelect);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;

        // Set last, so InitFinish turns true only after the build steps are done and the loading
        // indicator is hidden.
        mInitFinish = true;
    }

    /// <summary>
    /// 按下返回，關閉此介面
    /// </summary>
    void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// 收到封包，產生遊戲桌選擇資訊
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        rTableGameInfo zInfo = new rTableGameInfo();
        OUIHorseRaceSelectInfo zList;

        // The game-kind byte has to be consumed so that the count and records after it are read
        // from the right offset.
        byte zGameKind = vMsg.ReadByte();
        // The count is one byte, 0 to 255, and 0 adds nothing; each record is three bytes, one
        // ushort and four ints.
        int zTableMax = vMsg.ReadByte();
        // Record i binds to child Slot0 plus i+1: i 0 gives Slot01, i 8 gives Slot09, and i 9
        // would look for Slot010.
        for (int i = 0; i < zTableMax; i++)
        {
            // 取得數值
            zInfo.TableID = vMsg.ReadByte();
            zInfo.NumPeople = vMsg.ReadByte();
            zInfo.TableKind = vMsg.ReadByte();
            zInfo.LimitLevel = vMsg.ReadUShort();
            zInfo.LimitMinCoin = vMsg.ReadInt();
            zInfo.LimitMaxBet = vMsg.ReadInt();
            zInfo.MinBetCoin = vMsg.ReadInt();
            zInfo.MaxBetCoin = vMsg.ReadInt();

            // 給予面板資料，註冊條件
            zList = FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (i + 1)).AddComponent<OUIHorseRaceSelectInfo>();

            // 給予編號做索引
            zList.Init(i);

            // 設定id/最大最小賭注/條件等級
            zList.TableID = zInfo.TableID;
            // MinBet takes MinBetCoin, while MaxBet and LimitMaxBet both take the record's
            // LimitMaxBet; MaxBetCoin is read but not copied.
            zList.MinBet = zInfo.MinBetCoin;
            zList.MaxBet = zInfo.LimitMaxBet;
            zList.LimitMaxBet = zInfo.LimitMaxBet;
            zList.LV = zInfo.LimitLevel;
            zList.PeopleCount = zInfo.NumPeople;

            // zInfo is a single instance reused for every record, so its values are copied into
            // the slot component before the next record overwrites them.
            mInfo.Add(zList);
        }
    }
}
