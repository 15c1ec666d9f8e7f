/*
 * Drives the settings page's toggle switches and action buttons. Awake fills the account label and
 * binds each button path on the Setting UI to a handler. It then calls Init, which paints each of
 * the four switches open or closed from GameInfo.GameMgr.Setting. Each toggle handler flips the
 * matching flag on GameInfo.GameMgr and swaps the switch sprite in the same step, so sprite and
 * flag change together. The other buttons hand off to the log-out, shop, web page and serial page
 * helpers.
 */
using UnityEngine;

public class OUIGameSetting : MonoBehaviour {
    private TUI_Setting mUI;
//-----------------------------------------------------------------------------
    void Awake() {
        mUI = GameInfo.UIMgr.GetUI(eUI.Setting) as TUI_Setting;
        // Shows the current role's account. It is read once here, so a later account change is not
        // shown by this component.
        UILabel zLabel = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Account/Value").GetComponent<UILabel>();
        zLabel.text = GameInfo.RoleMgr.Base.Account;
        // OnUIClick takes the button's path under the Setting UI. The handlers receive an object
        // argument that none of them reads.
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music", Button_Music);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound", Button_Sound);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money", Button_Money);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity", Button_Activity);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Button_Facebook", Button_Facebook);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Button_Stored", Button_Stored);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Button_Logout", Button_Logout);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Button_Serial", Button_Serial);

        // Runs last in Awake, so the switch sprites are set from the stored flags once all buttons
        // are bound.
        Init();
    }

//-----------------------------------------------------------------------------
    void Init() {
        UISprite zMusic = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music/Background").GetComponent<UISprite>();
        UISprite zSound = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound/Background").GetComponent<UISprite>();
        UISprite zMoney = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money/Background").GetComponent<UISprite>();
        UISprite zActivelty = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity/Background").GetComponent<UISprite>();

        // Init reads the flags through GameMgr.Setting, while the toggle handlers read and write
        // GameMgr.IsMusic and the matching flags directly.
        if (GameInfo.GameMgr.Setting.IsMusic) {
            zMusic.spriteName = "switch_open";
        }
        else {
            zMusic.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsSound) {
            zSound.spriteName = "switch_open";
        }
        else {
            zSound.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsMoney) {
            zMoney.spriteName = "switch_open";
        }
        else {
            zMoney.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsActivity) {
            zActivelty.spriteName = "switch_open";
        }
        else {
            zActivelty.spriteName = "switch_close";
        }
    }
//-----------------------------------------------------------------------------
    void Start() {

    }
//-----------------------------------------------------------------------------
    void Update() {

    }
//-----------------------------------------------------------------------------
    void Button_Logout(object vObject) {
        // Hands the whole log-out to GameMgr; this component keeps no state of its own to reset.
        GameInfo.GameMgr.Logout();
    }
//-----------------------------------------------------------------------------
    void Button_Music(object vObject) {
        // The sprite is looked up again on every click rather than kept from Init.
        UISprite zBtn = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music/Background").GetComponent<UISprite>();
        // Flag and sprite flip together: when music is on, the switch turns to switch_close and
        // the flag to false, and the reverse happens when it is off. The sound, money and activity
        // handlers below follow the same pattern.
        if (GameInfo.GameMgr.IsMusic) {
            zBtn.spriteName = "switch_close";
            GameInfo.GameMgr.IsMusic = false;
        }
        else {
            zBtn.spriteName = "switch_open";
            GameInfo.GameMgr.IsMusic = true;
        }
    }
//-----------------------------------------------------------------------------
    void Button_Sound(object vObject) {
        UISprite zBtn = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound/Background").GetComponent<UISprite>();
        if (GameInfo.GameMgr.IsSound) {
            zBtn.spriteName = "switch_close";
            GameInfo.GameMgr.IsSound = false;
        }
        else {
            zBtn.spriteName = "switch_open";
            GameInfo.GameMgr.IsSound = true;
        }
    }
//-----------------------------------------------------------------------------
    void Button_Money(object vObject) {
        UISprite zBtn = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money/Background").GetComponent<UISprite>();
        if (GameInfo.GameMgr.IsMoney) {
            zBtn.spriteName = "switch_close";
            GameInfo.GameMgr.IsMoney = false;
        }
        else {
            zBtn.spriteName = "switch_open";
            GameInfo.GameMgr.IsMoney = true;
        }
    }
//-----------------------------------------------------------------------------
    void Button_Activity(object vObject) {
        UISprite zBtn = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity/Background").GetComponent<UISprite>();
        if (GameInfo.GameMgr.IsActivity) {
            zBtn.spriteName = "switch_close";
            GameInfo.GameMgr.IsActivity = false;
        }
        else {
            zBtn.spriteName = "switch_open";
            GameInfo.GameMgr.IsActivity = true;
        }
    }
//-----------------------------------------------------------------------------
    void Button_Facebook(object vObject) {
        // Opens a fixed external page through Tools.openWeb.
        Tools.openWeb("https://fanpage.example/lobby");
    }
//-----------------------------------------------------------------------------
    void Button_Stored(object vObject) {
        // Opens the shop, passing null as the argument.
        GameInfo.GameMgr.OpenShop(null);
    }

//-----------------------------------------------------------------------------

    // serial web
    void Button_Serial(object vObject) {
        Const_Common.OpenSerialWeb();
    }

//-----------------------------------------------------------------------------
}
