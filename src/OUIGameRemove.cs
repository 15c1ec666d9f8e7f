/*
 * Sets up the game-removal list on the Setting UI. Awake attaches an OUIGameRemoveList to the list
 * panel and gives it the Item_Game child as its item template. GameRemoveList exposes that list
 * component.
 */
using UnityEngine;

public class OUIGameRemove : MonoBehaviour {
    private TUI_Setting mUI;

    private int mKindNum;

    private OUIGameRemoveList mGameRemoveList;

//-----------------------------------------------------------------------------
    public OUIGameRemoveList GameRemoveList {
        get { return mGameRemoveList; }
    }
//-----------------------------------------------------------------------------
    void Awake() {
        mUI = GameInfo.UIMgr.GetUI(eUI.Setting) as TUI_Setting;
        // The list component is created here rather than found, so GameRemoveList is null until
        // this Awake has run.
        mGameRemoveList = mUI.FindChild("Panel_Setting/Panel_GameRemove/Container/Panel_List").AddComponent<OUIGameRemoveList>();
        mGameRemoveList.Item = mUI.FindChild("Panel_Setting/Item_Game");
    }
//-----------------------------------------------------------------------------
    void Start() {
    }

//-----------------------------------------------------------------------------
    void Update() {
    }
//-----------------------------------------------------------------------------

}
