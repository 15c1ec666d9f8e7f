/*
 * Builds the game-selection lobby screen. It loads the lobby panel, fills the game list's texture
 * pool from the localized image set, starts looping background music and, when the login screen
 * exists, resumes its login coroutine. The paging buttons move the list one item at a time through
 * SelectIndex.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 選擇遊戲UI。
/// </summary>
public class TUI_Game : TUI_Base
{
    #region Variable
    private GameObject mPanel_Game    = null; // UI介面
    private OUIGameList mGameList     = null;
    private TAudio mAud_Background    = null;
    private GameObject mAllGameEffect = null;
    /// <summary>
    /// GetGameEffect searches this array by object name.
    /// </summary>
    private GameObject[] mGameEffectList = null;
    #endregion

    #region Constructor
    public TUI_Game(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Game = null;
        mGameList = null;
        mAud_Background = null;
    }
    #endregion

    #region Properity
    public OUIGameList GameList { get { return mGameList; } }
    #endregion

    #region UnityFunction
    #endregion

    #region UIFunction
    /// <summary>
    /// The background music is released through Free before its reference is dropped; the other
    /// references are just cleared.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Game = null;

        mGameList = null;
        if (mAud_Background != null)
        {
            mAud_Background.Free();
            mAud_Background = null;
        }

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        object zValue = vValue;

        //遊戲遮罩暫時有黑屏問題，解兩次遮罩
        TUI_Login vUI = (TUI_Login)mUIMgr.GetUI(eUI.Login);

        if (vUI != null)
        {
            mUIMgr.ShowLoading(mShell, false);
        }
        else
        {
            mUIMgr.ShowLoading(mShell);
        }


        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        //讀取Load主介面UI
        #region Panel_Game
        // 載入Panel_Game
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Game", vObject));

        mPanel_Game = vObject.Obj as GameObject;
        if (mPanel_Game != null)
        {
            // 把Panel_Game掛到正確的節點上
            AddToBone(mPanel_Game);

            TResObject zObject = new TResObject();
            // Localized textures are read from the language folder under persistentDataPath, using
            // a file name that ends with the role's language string.
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

            //讀取語系圖片
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Game" + GameInfo.RoleMgr.LanguageString, zObject));

            // The build argument is boxed into object so that it can be cast to the byte array of
            // games handed to the list.
            byte[] vGameAry = (byte[])zValue;
            mGameList = FindChild("Panel_Game/Panel_List").AddComponent<OUIGameList>();
            mGameList.Item = FindChild("Panel_Game/Item");
            // Two passes add textures to the pool: first every game's plain icon, then every
            // game's "_s" icon. Each pass takes the first texture whose name matches, and a game
            // with no matching texture gets no entry.
            for (int i = 0; i < Const_Common.GAMESET.Length; i++)
            {
                for (int j = 0; j < zObject.Objs.Length; j++)
                {
                    if (zObject.Objs[j].name == Const_Common.GAMESET[i].Icon)
                    {
                        mGameList.TexPool.Add(new rTex(Const_Common.GAMESET[i].Icon, zObject.Objs[j] as Texture));
                        break;
                    }
                }
            }
            for (int i = 0; i < Const_Common.GAMESET.Length; i++)
            {
                for (int j = 0; j < zObject.Objs.Length; j++)
                {
                    if (zObject.Objs[j].name == Const_Common.GAMESET[i].Icon + "_s")
                    {
                        mGameList.TexPool.Add(new rTex(Const_Common.GAMESET[i].Icon + "_s", zObject.Objs[j] as Texture));
                        break;
                    }
                }
            }
            zObject.Dispose();
            zObject = null;
            mGameList.GameAry = vGameAry;
        }

        // 讀取音樂

        string zPath = Const_Common.GetLobbyBundle(eBundleKind.Audio);

        // 載入並設置Background音樂
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudio(zPath, "Aud_Background", "BG_001", vObject));

        if (vObject.Obj != null)
        {
            // The audio source is attached to the panel, so if the panel did not load it is given
            // null.
            mAud_Background = GameInfo.AudioMgr.Add(mPanel_Game, eAudio.Music);
            mAud_Background.clip = vObject.Obj as AudioClip;
            mAud_Background.playOnAwake = false;
            mAud_Background.loop = true;

            mAud_Background.Play(); // 播放Background音樂
        }
        #endregion

        // 設置每位小孩按到的事件碰撞有效
        SetEventMask(mPanel_Game);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
        vObject = null;
        if(vUI != null)
            GameInfo.CoroutineMgr.StartCoroutine(vUI.Login());
        //開啟成就選單訊息
        GameInfo.AchievementMgr.Send_Get_OD_Data();
        // Runs last, after the temporary texture holder has been disposed, so the textures not
        // placed in the pool can be freed.
        Resources.UnloadUnusedAssets(); 
    }

    /// <summary>
    /// Returns the first effect whose name equals vName, or null when there is no match or the list
    /// is unset.
    /// </summary>
    public GameObject GetGameEffect(string vName)
    {
        GameObject vGameEffect = null;

        for (int i = 0; mGameEffectList != null && i < mGameEffectList.Length; i++)
        {
            if (vName == mGameEffectList[i].name)
            {
                vGameEffect = mGameEffectList[i];
                break;
            }
        }

        return vGameEffect;
    }

    public void Button_L(object vObject)
    {
        MovePage(mGameList.SelectIndex - 1);
    }
    public void Button_R(object vObject)
    {
        // Clamps a negative index to 0, then refuses to page once the items left from the current
        // index fit in one view: with 10 items and 4 per view, index 6 leaves 4 and stops.
        if (mGameList.SelectIndex < 0)
            mGameList.SelectIndex = 0;

        if (mGameList.Info.Count - mGameList.SelectIndex <= mGameList.UnitCount)
            return;
            
        MovePage(mGameList.SelectIndex + 1);
    }

    private void MovePage(int vIndex)
    {
        // The list scrolls to the new item at speed 5 before SelectIndex is updated; Button_L has
        // no lower bound, so the list itself must deal with negative indexes.
        mGameList.MoveToItem(vIndex, 5f, true);
        mGameList.SelectIndex = vIndex;
    }
    #endregion
}
