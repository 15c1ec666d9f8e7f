/*
 * Shows a download-progress panel while the client fetches its startup data over HTTP, then opens
 * the login screen. BuildUI runs as one coroutine. It loads the panel bundle and waits until
 * GameMgr reports the bundles are ready. It then loads language data and requests the lobby data,
 * the general data and one data set per game enabled in GameMgr.Game, stopping early when HTTPMgr
 * reports an error. Afterwards it loads local data, a default head picture and pooled coins. While
 * downloads run, Update polls HTTPMgr's counters every frame to drive the slider and the
 * percentage and kilobyte label.
 */
using System.Collections;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Startup download screen. BuildUI fills the slider and label references, and Update reads them;
/// both stay null until the panel bundle has loaded.
/// </summary>
public class TUI_HTTP : TUI_Base
{
    GameObject mPanel_Download;
    UISlider mSlider;
    UILabel mProgress;
    UITexture mBackground;

    TAudio mAudClip_Logo;

    public TUI_HTTP(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, 
        int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, 
                                      vDepth, vRank)
    {
        mPanel_Download = null;
        mSlider = null;
        mProgress = null;
        mBackground = null;

        mAudClip_Logo = null;
    }

    /// <summary>
    /// Drops the panel references before the base cleanup; once mProgress is null, Update stops
    /// writing progress.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Download = null;
        mSlider = null;
        mProgress = null;
        mBackground = null;

        mAudClip_Logo = null;

        base.CloseUI();
    }

    /// <summary>
    /// Each step yields until the coroutine it started finishes, so the requests run one after
    /// another in the order written, never in parallel.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        // The shared loading indicator covers only the panel bundle load; it is hidden again
        // before the downloads begin, so the panel's own slider shows their progress.
        mUIMgr.ShowLoading(mShell, true);

        // One result holder is reused, first for the panel bundle and later for LoadData, and it
        // is disposed at the end.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        // 遊戲UI Prefab
        {
            vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Download", vObject, true));

            // A failed or non-GameObject load leaves the panel null; the screen then goes on
            // without any progress display.
            mPanel_Download = vObject.Obj as GameObject;

            if (mPanel_Download != null)
            {
                AddToBone(mPanel_Download, string.Empty, eBone.Orginal);

                // These child paths must exist in the prefab: Transform.Find returns null for a
                // missing path, and the GetComponent call would then throw.
                mSlider = mPanel_Download.transform.Find("Slider").GetComponent<UISlider>();
                mProgress = mPanel_Download.transform.Find("Slider/Progress").GetComponent<UILabel>();
                // The label keeps the prefab's font unless a Chinese bitmap font has been loaded.
                if (GameInfo.GameMgr.Word_Chinese01 != null)
                {
                    mProgress.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
                }

                mBackground = mPanel_Download.transform.Find("Background").GetComponent<UITexture>();
            }
        }

        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        // Polls once per frame, with no timeout, until GameMgr flags the bundles as ready; nothing
        // below runs before that.
        while (GameInfo.GameMgr.CheckBundleOK == false)
        {
            yield return new WaitForEndOfFrame();
        }

        // 記載多語系
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Load_HTTP());

        // 載入Lobby資料
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.LOBBY));
        // On an error the coroutine simply ends: the download panel stays up and Login is never
        // opened.
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // 載入DRess資料
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.DATA));
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // 獎獎樂獎金獎品
        if (GameInfo.GameMgr.Game.HeroSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.HEROSLOT));
        }
        // This check sits outside the HeroSlot condition, so it runs even when that game is
        // disabled.
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // 聚寶盆
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.GIBOWSLOT));
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // 水果狂歡夜
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.FRUITSLOT));
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // Black Jack 21點
        if (GameInfo.GameMgr.Game.BlackJack == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.BLACKJACK));
        }
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        // 百家樂
        if (GameInfo.GameMgr.Game.Baccarat == true)
        {
            yield return mUIMgr.Mono.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.BACCARAT));
        }

        // Sicbo
        if (GameInfo.GameMgr.Game.Sicbo == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.SICBO));
        }

        //大洋之神
        if (GameInfo.GameMgr.Game.OceanSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.OCEANSLOT));
        }

        // NiuNiu
        if (GameInfo.GameMgr.Game.NiuNiu == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.NIUNIU));
        }

        //茶藝女孩
        if (GameInfo.GameMgr.Game.TsGirlsSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.TSGSSLOT));
        }

        //花花探查隊
        if (GameInfo.GameMgr.Game.FlowerSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.FLOWERSLOT));
        }

        //幸運卡
        if (GameInfo.GameMgr.Game.LuckyCard == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.LUCKYCARD));
        }

        if (GameInfo.GameMgr.Game.TreasureSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.TREASURESLOT));
        }

        if (GameInfo.GameMgr.Game.MythSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.MYTHSLOT));
        }

        if (GameInfo.GameMgr.Game.RedDog == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.REDDOG));
        }

        // Bingo
        if (GameInfo.GameMgr.Game.Bingo == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.BINGO));
        }

        // 推筒子
        if (GameInfo.GameMgr.Game.PushDots == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.PUSHDOTS));
        }

        // 麻將
        if (GameInfo.GameMgr.Game.Mahjong == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.MAHJONG));
        }

        if (GameInfo.GameMgr.Game.SanGoSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.SANGOSLOT));
        }

        if (GameInfo.GameMgr.Game.SouthSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.SOUTHSLOT));
        }

        // 社交類遊戲轉盤
        if (GameInfo.GameMgr.Game.JokerSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.JOKERSLOT));
        }

        if (GameInfo.GameMgr.Game.HulaSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.HULASLOT));
        }

        if (GameInfo.GameMgr.Game.SportGame == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.SPORTGAME));
        }

        if (GameInfo.GameMgr.Game.SkySonSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.SKYSONSLOT));
        }

        if (GameInfo.GameMgr.Game.HorseRace == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.HORSERACE));
        }

        if (GameInfo.GameMgr.Game.AskGod == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.ASKGOD));
        }

        if (GameInfo.GameMgr.Game.LittleGameList == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.LITTLEGAMELIST));
        }
        
        if (GameInfo.GameMgr.Game.Basketball == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.BASKETBALL));
        }

        if (GameInfo.GameMgr.Game.MowCowSlot == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.MOWCOWSLOT));
        }

        // From Baccarat onward no request has its own error check; this single check after the
        // last optional request decides whether loading continues.
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vObject));

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadNoHead());

        // Coins預先開100份
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.GoldCoinMgr.GoldCoins.CreateCoins(100, new Vector3(-400f, 210f, 0f), new Vector3(70f, -200f, 0f)));

        // Hands over to the Login screen once the data, the default head picture and the pooled
        // coins are ready.
        GameInfo.UIMgr.OpenUI(eUI.Login);

        // LangKind is cast to an int index, so every language kind needs an entry in
        // Langeage_Texture, or this throws IndexOutOfRangeException.
        GameInfo.RoleMgr.LanguageString = Const_Common.Langeage_Texture[(int)GameInfo.LangKind]; // 配合Setting的語言支援更新語言圖片

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Runs every frame while the screen is open and reads HTTPMgr's live counters, so it shows
    /// progress from whichever request BuildUI is waiting on.
    /// </summary>
    public override void Update()
    {
        if (mProgress != null)
        {
            // Example: NowCount 3 of TotalCount 12 gives 0.25, shown as 25% and set as the slider
            // value 0.25.
            float vValue = (float)GameInfo.HTTPMgr.NowCount / (float)GameInfo.HTTPMgr.TotalCount;

            // Before any request is counted both are 0, and 0/0 as float is NaN, so the ratio is
            // forced to 0.
            if (GameInfo.HTTPMgr.NowCount == 0 && GameInfo.HTTPMgr.TotalCount == 0)
            {
                vValue = 0;
            }

            mProgress.text = (int)(vValue * 100.0f) + "%";

            // Sizes are divided by 1024 to show kilobytes, e.g. 2048 becomes 2, giving a label
            // such as 25%(2 KB / 8 KB).
            float vTotalSize = GameInfo.HTTPMgr.TotalSize / 1024;
            float vNowSize = GameInfo.HTTPMgr.NowSize / 1024;

            mProgress.text += string.Format("({0} KB / {1} KB)", vNowSize.ToString(), vTotalSize.ToString());

            mSlider.value = vValue;
        }
    }

    /// <summary>
    /// Closes the button message box and stores 1 in GameMgr.mCheckFtp; Button_Two does the same
    /// with 2, so the stored value tells which button was pressed.
    /// </summary>
    private void Button_One(object iObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.GameMgr.mCheckFtp = 1;
    }

    private void Button_Two(object iObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.GameMgr.mCheckFtp = 2;
    }
}
