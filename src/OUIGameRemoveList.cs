using UnityEngine;

/// <summary>
/// The Setting screen's list of the downloaded games (Const_Common.GAMESET entries that GameMgr
/// marks as downloaded, the lobby left out); each entry is a rGameSet shown by an
/// OUIGameRemoveInfo whose button asks, through the Remove box, to remove that game. Reset builds
/// the list again from what is downloaded now.
/// </summary>
public class OUIGameRemoveList : OUIBaseList
{
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Setting);
        Bounds = new Vector4(0f, 0f, 600f, 400f);
        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 80f;
        ItemWidth = 600f;
        FixX = 0f;
        FixY = 160f;
    }

    protected override void Start()
    {
        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        OUIGameRemoveInfo vItem = go.GetComponent<OUIGameRemoveInfo>();
        if (vItem == null)
            return;

        vItem.Index = realIndex;
        vItem.Game = GetInfo<rGameSet>(realIndex);
    }

    public override void Reset()
    {
        Clear();
        for (int i = 0; i < Const_Common.GAMESET.Length; i++)
        {
            rGameSet vGame = Const_Common.GAMESET[i];
            if (vGame.ResKind == eResData.LOBBY || !GameInfo.GameMgr.CheckGame(vGame.ResKind))
                continue;

            mInfo.Add(vGame);
            if (!CheckNeedAddItem() || Item == null)
                continue;

            OUIGameRemoveInfo vItem = Instantiate(Item).AddComponent<OUIGameRemoveInfo>();
            vItem.List = this;
            Add(vItem, false);
        }
        base.Reset();
    }
}
