/*
 * Shows a series of news images one at a time over the lobby. BuildUI builds the panel with all
 * its buttons hidden, then CheckNews fetches the news list and either closes at once or shows the
 * first entry. Each LoadIcon call sets the image, reveals the back button, and sets the enter and
 * tip-top buttons from that entry's button kind. UpdateData moves mNowNews and mNewsNum together,
 * and Button_Back either shows the next entry or closes, saving today's day of year when the
 * tip-top switch is on.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using System.Text;

public class TUI_News : TUI_Base
{
    private GameObject mPanel_News;
    private GameObject mExit_Btn;
    private GameObject mEnter_Btn;
    private GameObject mTipTop_Btn;
    private UISprite mTipTop_Sprite;
    private UITexture mTexture;
    /// <summary>
    /// Entries from DataMgr. mNewsNum counts those still unshown and mNowNews is the index of the
    /// next one.
    /// </summary>
    private rNews[] mNewsData;
    private int mNewsNum;
    private int mNowNews;
    /// <summary>
    /// Button kind, picture and material of the entry shown now, copied by SetData.
    /// </summary>
    private ushort mNowButtonKind;
    private string mNowNewsName;
    private string mNowMatName;
    /// <summary>
    /// Tip-top switch state. ExitAndSetData saves only while it is true, and each BuildUI resets it
    /// to false.
    /// </summary>
    private bool mIsTipTop;

    public TUI_News(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_News = null;
        mExit_Btn = null;
        mTexture = null;
        mNewsData = null;
        mEnter_Btn = null;
        mTipTop_Btn = null;
        mTipTop_Sprite = null;
    }

    public override void CloseUI()
    {
        mPanel_News = null;
        mExit_Btn = null;
        mTexture = null;
        mNewsData = null;
        mEnter_Btn = null;
        mTipTop_Btn = null;
        mTipTop_Sprite = null;
        base.CloseUI();
    } 

    /// <summary>
    /// The event mask is created before the panel loads and is attached to the panel after it, so
    /// input behind the news is blocked.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_News", vObject, true));

        mPanel_News = vObject.Obj as GameObject;

        if (mPanel_News != null)
        {
            AddToBone(mPanel_News, string.Empty, eBone.Orginal);

            mTexture = FindChild("Panel_News/Background").GetComponent<UITexture>();
            mExit_Btn = FindChild("Panel_News/Button_Back").gameObject;
            // The back, enter and tip-top buttons stay hidden until an image has loaded in
            // LoadIcon.
            mExit_Btn.SetActive(false);
            mEnter_Btn = FindChild("Panel_News/Button_Enter").gameObject;
            mEnter_Btn.SetActive(false);
            mTipTop_Btn = FindChild("Panel_News/OpenTipTop").gameObject;
            mTipTop_Btn.SetActive(false);
            mTipTop_Sprite = FindChild("Panel_News/OpenTipTop/Button_TipTop/Background").GetComponent<UISprite>();
            mTipTop_Sprite.spriteName = "switch_close";
            mIsTipTop = false; // 下次預設為不顯示

            OnUIClick("Panel_News/Button_Back", Button_Back);
            OnUIClick("Panel_News/Button_Enter", Button_Enter);
            OnUIClick("Panel_News/OpenTipTop/Button_TipTop", Button_TipTop);
        }

        SetEventMask(mPanel_News);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // Moves the shell to a fixed z of -250 after its depth is set.
        mShell.Transform.localPosition = new Vector3(0f, 0f, -250f);
        vObject.Dispose();
        vObject = null;

        // Runs last, after loading is hidden, so the panel may close as soon as it is built.
        CheckNews();
    }

    /// <summary>
    /// Worked example with 2 entries: CheckNews shows index 0 and leaves index 1 with count 1. The
    /// first press shows index 1 and leaves index 2 with count 0. The second press closes the
    /// panel.
    /// </summary>
    public void Button_Back(object vObject)
    {
        if (mNewsData == null)
        {
            return;
        }

        if (mNewsNum <= 0 || mNowNews > mNewsData.Length)
        {
            ExitAndSetData();
        }
        else
        {
            SetData(mNowNews);
            GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(mNowMatName, mNowNewsName));
            UpdateData();
        }
      
    }

    /// <summary>
    /// Passes the current entry's button kind to OUIInGame, which decides where to go.
    /// </summary>
    private void Button_Enter(object vObject)
    {
        OUIInGame.InGame(mNowButtonKind);
    }

    /// <summary>
    /// Toggles the switch and its sprite. The state only matters when the panel closes.
    /// </summary>
    private void Button_TipTop(object vObject)
    {
        if (mIsTipTop)
        {
            mTipTop_Sprite.spriteName = "switch_close";
            mIsTipTop = false; // 下次預設為不顯示
        }
        else if (!mIsTipTop)
        {
            mTipTop_Sprite.spriteName = "switch_open";
            mIsTipTop = true; // 下次預設為顯示
        }
    }

    /// <summary>
    /// Closes the panel first. Only with the switch on does it write an rGameNews holding the
    /// server's day of year, serialized as UTF-8, to GameNews.txt under the language save folder.
    /// </summary>
    private void ExitAndSetData()
    {
        mUIMgr.CloseUI(mUI);

        if (!mIsTipTop)
        {
            return;
        }

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vFileName = "GameNews.txt";

        int vToDayYearOfDay = GameInfo.GameMgr.ServerTime.DayOfYear;

        rGameNews vGameNews = new rGameNews(vToDayYearOfDay);
        string vData = Tools.SerializeObject(vGameNews);

        Tools.Save(vPath, vFileName, Encoding.UTF8.GetBytes(vData));
    }

    /// <summary>
    /// 判斷有無新聞需要顯示
    /// </summary>
    private void CheckNews()
    {
        // On the iOS check switch the count is forced to 0, so the panel closes without showing
        // anything.
        mNewsData = GameInfo.DataMgr.Data_News.GetNewsData();
        mNewsNum = 0;
        mNewsNum = mNewsData.Length;

        if (GameInfo.ClientSW.IOSCheck)
        {
            mNewsNum = 0;
        }

        if (mNewsNum == 0)
        {
            mUIMgr.CloseUI(mUI);
            return;
        }

        mNowNews = 0;
        SetData(mNowNews);
        // If the first entry's picture is named News_01, the panel closes without showing any
        // news.
        if (mNowNewsName == "News_01")
        {
            mUIMgr.CloseUI(mUI);
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(mNowMatName, mNowNewsName));
        UpdateData();
    }

    /// <summary>
    /// 載入新聞圖片
    /// </summary>
    /// <param name="vMatName"></param>
    /// <param name="vIconName"></param>
    /// <returns></returns>
    private IEnumerator LoadIcon(string vMatName, string vIconName)
    {
        // A null or empty picture name ends the load early, so the buttons for that entry stay as
        // they were.
        if (vIconName == null || vIconName == string.Empty)
        {
            yield break;
        }

        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vIconName, vObject));
        // The texture is set first, then the buttons are revealed for the same entry.
        mTexture.mainTexture = vObject.Obj as Texture2D;

        mExit_Btn.SetActive(true);
        SetButtonKind();
        SetTipTopKind();
        vObject.Dispose();
        vObject = null;
    }



    /// <summary>
    /// 設定Data
    /// </summary>
    /// <param name="vNowNews"></param>
    private void SetData(int vNowNews)
    {
        // Indexes by the mNowNews field. Every caller passes that same value.
        mNowNewsName = mNewsData[mNowNews].PicName;
        mNowMatName = mNewsData[mNowNews].MatName;
        mNowButtonKind = mNewsData[mNowNews].ButtonKind;
    }

    /// <summary>
    /// 設定是否顯示不顯示的啟始狀態
    /// </summary>
    private void SetTipTopKind()
    {
        // The tip-top switch is hidden for two kinds and shown for every other kind.
        if (mNowButtonKind != Const_Common.NewsTipTopKind.Kind003
            && mNowButtonKind != Const_Common.NewsTipTopKind.Kind902)
        {
            mTipTop_Btn.SetActive(true);
        }
        else
        {
            mTipTop_Btn.SetActive(false);
        }
    }

    /// <summary>
    /// 設定是否開啟進去遊戲按鈕
    /// </summary>
    private void SetButtonKind()
    {
        // The enter button appears only for the listed kinds. Any other kind hides it.
        switch (mNowButtonKind)
        {
            case Const_Common.NewsButtonKind.Kind901:
            case Const_Common.NewsButtonKind.Kind902:
            case Const_Common.NewsButtonKind.Kind903:
            case Const_Common.NewsButtonKind.Kind904:
            case Const_Common.NewsButtonKind.Kind905:
            case Const_Common.NewsButtonKind.Kind950:
            case Const_Common.NewsButtonKind.Kind951:

            case Const_Common.NewsButtonKind.Kind952:

            case Const_Common.NewsButtonKind.Kind956:

            case Const_Common.NewsButtonKind.Kind001:
            case Const_Common.NewsButtonKind.Kind002:
            case Const_Common.NewsButtonKind.Kind003:

            case Const_Common.NewsButtonKind.Kind010:
            case Const_Common.NewsButtonKind.Kind011:
            case Const_Common.NewsButtonKind.Kind012:

            case Const_Common.NewsButtonKind.Kind110:
            case Const_Common.NewsButtonKind.Kind111:
            case Const_Common.NewsButtonKind.Kind112:
                mEnter_Btn.SetActive(true);
                break;

            default:
                mEnter_Btn.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 更新閱讀數目
    /// </summary>
    private void UpdateData()
    {
        // Called after each entry is shown, moving to the next index and lowering the remaining
        // count.
        mNewsNum--;
        mNowNews++;
    }
}
