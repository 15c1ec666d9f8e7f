/*
 * Builds the lobby's horizontal game list. Setting GameAry or calling SetShowGameList runs Build,
 * which clears the list and keeps the Const_Common.GAMESET games whose GameType is in GameAry and,
 * unless the kind is 0, whose Page matches. It adds those games two to an entry. Add stores every
 * entry but makes a new item object only while fewer than ItemCount exist, and OnUpdateItem
 * rebinds those reused items to later entries. GetInfoDG and UpdateLottory touch only the active
 * items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's game list. GameAry names the games the server offers; each entry is one column of
/// two games (rGameSet[2]) shown by an OUIGameInfoDG, in the order of Const_Common.GAMESET.
/// SetShowGameList shows the games of one page kind (0: all of them).
/// </summary>
public class OUIGameList : OUIBaseList
{
    private const int GamePerItem = 2;

    private byte[] mGameAry = new byte[0];
    private byte mShowKind;
    private int mSelectIndex;

    /// <summary>
    /// A null array is taken as empty, and every assignment rebuilds the list at once.
    /// </summary>
    public byte[] GameAry { get { return mGameAry; } set { mGameAry = value ?? new byte[0]; Build(); } }

    public int SelectIndex { get { return mSelectIndex; } set { mSelectIndex = value; } }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Game);
        Bounds = new Vector4(0f, 0f, 1100f, 500f);
        Direction = eDirection.Horizontal;
        ItemCount = 4;
        UnitCount = 3;
        ItemHeight = 480f;
        ItemWidth = 300f;
        // With four items 300 apart from -450, the items sit at x = -450, -150, 150 and 450.
        FixX = -450f;
        FixY = 0f;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        OUIGameInfoDG vItem = go.GetComponent<OUIGameInfoDG>();
        if (vItem == null)
            return;

        vItem.Index = realIndex;
        // realIndex is First plus the item's place, so a reused item takes the column it now
        // shows.
        vItem.InfoAry = GetInfo<rGameSet[]>(realIndex);
    }

    public void Add(rGameSet[] vInfo, bool vIsSort = true)
    {
        mInfo.Add(vInfo);
        // Once ItemCount items exist, the entry only widens the wrap range; for example, a fifth
        // column makes maxIndex 4.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject vObj = Instantiate(Item);
        OUIGameInfoDG vItem = vObj.AddComponent<OUIGameInfoDG>();
        vItem.List = this;
        vItem.InfoAry = vInfo;
        Add(vItem, vIsSort);
    }

    public void SetShowGameList(byte vKind)
    {
        mShowKind = vKind;
        Build();
    }

    /// <summary>The item showing the game of that resource kind, null when none shows it.</summary>
    public OUIGameInfoDG GetInfoDG(eResData vKind)
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIGameInfoDG vItem = mContainer[i] as OUIGameInfoDG;
            if (vItem == null || !vItem.gameObject.activeSelf || vItem.InfoAry == null)
                continue;

            for (int j = 0; j < vItem.InfoAry.Length; j++)
            {
                // A slot with GameType 0 does not count as showing the game.
                if (vItem.InfoAry[j].ResKind == vKind && vItem.InfoAry[j].GameType != 0)
                    return vItem;
            }
        }
        return null;
    }

    public void UpdateLottory()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIGameInfoDG vItem = mContainer[i] as OUIGameInfoDG;
            if (vItem != null && vItem.gameObject.activeSelf)
                vItem.UpdateLottory();
        }
    }

    private void Build()
    {
        Clear();
        mSelectIndex = 0;

        List<rGameSet> vList = new List<rGameSet>();
        for (int i = 0; i < Const_Common.GAMESET.Length; i++)
        {
            rGameSet vGame = Const_Common.GAMESET[i];
            // GameType is cast to byte to compare it with GameAry's bytes.
            if (System.Array.IndexOf(mGameAry, (byte)vGame.GameType) < 0)
                continue;
            if (mShowKind != 0 && vGame.Page != mShowKind)
                continue;
            vList.Add(vGame);
        }

        for (int i = 0; i < vList.Count; i += GamePerItem)
        {
            rGameSet[] vColumn = new rGameSet[GamePerItem];
            // With five games, the columns hold games 0-1, 2-3 and 4 alone, and the last column's
            // second slot is left unset.
            for (int j = 0; j < GamePerItem && i + j < vList.Count; j++)
                vColumn[j] = vList[i + j];
            // Items are added without layout; the single Reset below lays them all out and shows
            // the list from entry 0.
            Add(vColumn, false);
        }

        Reset();
    }
}
