using UnityEngine;

/// <summary>
/// One downloaded game in OUIGameRemoveList: its name, and a button that opens the Remove box
/// for it (GameMgr.EVT_Remove_Game removes it on confirm).
/// </summary>
public class OUIGameRemoveInfo : OUIBaseInfo
{
    private rGameSet mGame;
    private UILabel mName;

    public rGameSet Game { get { return mGame; } set { SetGame(value); } }

    protected override void Awake()
    {
        base.Awake();
        mUI_Base = GameInfo.UIMgr.GetUI(eUI.Setting);
        mName = transform.Find("Name").GetComponent<UILabel>();
        mUI_Base.OnUIClick(transform.Find("Button_Remove").gameObject, Button_Remove);
    }

    private void SetGame(rGameSet vGame)
    {
        mGame = vGame;
        mName.text = Const_Common.GetSlotName(vGame.GameType);
    }

    private void Button_Remove(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_Remove>(eUI.Remove, new rUI_Remove(string.Empty, Const_Common.GetRemoveGameString(mGame.GameType),
            mGame.ResKind, GameInfo.GameMgr.EVT_Remove_Game, GameInfo.GameMgr.EVT_Remove_Cancel));
    }
}
