/*
 * Runs the language picker. BuildUI loads the panel from the streaming-assets UI bundle and wires
 * one handler to the flag buttons, each with its own byte language code. A language code of 0 in
 * GameInfo.LangKind means no language has been chosen yet. On that first run, choosing a language
 * saves it and closes the screen, and Back will not close it. Once a language is set, choosing a
 * different one saves it and logs the player out.
 */
using UnityEngine;
using System.Collections;

public class TUI_Language : TUI_Base
{
    private GameObject mPanel_Language;

    public TUI_Language(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Language = null;
    }

    public override void CloseUI()
    {
        mPanel_Language = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Language", vObject));
        mPanel_Language = vObject.Obj as GameObject;
        if (mPanel_Language != null)
        {
            AddToBone(mPanel_Language, string.Empty, eBone.Orginal);
            // Flag buttons pass language codes 1 to 3 as the click argument. Flag3 is hidden right
            // after, so only codes 1 and 2 can be clicked.
            OnUIClick("Panel_Language/Flag/Flag1", Button_Language, (byte)1);
            OnUIClick("Panel_Language/Flag/Flag2", Button_Language, (byte)2);
            OnUIClick("Panel_Language/Flag/Flag3", Button_Language, (byte)3);
            OnUIClick("Panel_Language/Button_Back/", Button_Back, null);
            FindChild("Panel_Language/Flag/Flag3").SetActive(false);
        }

        SetEventMask(mPanel_Language);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// The screen cannot be left until a language is chosen, which is while LangKind is still 0.
    /// </summary>
    private void Button_Back(object vObject)
    {
        if (GameInfo.LangKind == (byte)0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("Plz Choose Language!!", "[FFFF00]", 1.0f);
        }
        else
        {
            GameInfo.UIMgr.CloseUI(eUI.Language);
        }
    }

    private void Button_Language(object vObject)
    {
        byte zSet = (byte)vObject;

        // This is the change-language path. Picking the current language only shows a message and
        // changes nothing.
        if (GameInfo.LangKind != (byte)0)
        {
            if (zSet == GameInfo.LangKind)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(40001), "[FFFF00]", 1.0f);
                return;
            }
            GameInfo.LangKind = zSet;
            GameInfo.GameMgr.Save_Language(zSet);

            GameInfo.GameMgr.Logout();
            // LanguageString is looked up by the new LangKind after the logout call. Other screens
            // append it to sprite names.
            GameInfo.RoleMgr.LanguageString = Const_Common.Langeage_Texture[GameInfo.LangKind];
        }
        else
        {
            // This is the first-choice path. It saves the language, sets IsSettingLanguage, and
            // closes the screen without logging out.
            GameInfo.LangKind = zSet;
            GameInfo.GameMgr.IsSettingLanguage = true;
            GameInfo.GameMgr.Save_Language(zSet);

            GameInfo.UIMgr.CloseUI(eUI.Language);
        }

       

    }
}
