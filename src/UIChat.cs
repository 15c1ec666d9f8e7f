/*
 * Shows incoming chat messages as up to three stacked lines that slide upward and fade out, plus a
 * separate line for private messages, and also holds click-forwarding listeners, a brush value
 * type and a touch drawing canvas. OUIChat queues rUIChatItem entries from AddCommon and
 * AddPrivate. On each Update it either hands the head of the queue to a free OBaseChatInfo line
 * or, when the bottom slot is taken, scrolls the visible lines up through Push. Each OBaseChatInfo
 * runs its own cycle: Show with a countdown, then FadeOut, then None. Its position index steps
 * through slots 0, 1 and 2, and reaching slot 2 hides the line so it can be reused. OUIDraw zooms
 * a texture with a two-finger pinch and paints strokes into its Texture2D wherever a ray from the
 * draw camera hits inside Rect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Chat Information
/// </summary>
public class OBaseChatInfo : MonoBehaviour
{
    /// <summary>
    /// display delay time.
    /// -1 : non delay
    /// 1... : delay
    /// </summary>
    private float mDelayTime = -1.0f;

    /// <summary>
    /// chat stage.
    /// </summary>
    private eChatStage mStage;
    /// <summary>
    /// chat stage.
    /// </summary>
    public eChatStage Stage { get { return this.mStage; } set { this.mStage = value; } }

    /// <summary>
    /// postion index.
    /// </summary>
    private int mPosIdx;
    /// <summary>
    /// postion index.
    /// </summary>
    public int PosIdx { get { return this.mPosIdx; } set { this.mPosIdx = value; } }

    /// <summary>
    /// True while a position tween toward the next slot is running. Move ignores calls while it is
    /// set, and CheckMove clears it once the line reaches its target slot.
    /// </summary>
    private bool mIsMove = false;
    /// <summary>
    /// each chat postion.
    /// </summary>
    private Vector3[] mPostion;

    /// <summary>
    /// chat background UITexture.
    /// </summary>
    private UITexture mBackground;
    /// <summary>
    /// chat word UILabel.
    /// </summary>
    private UILabel mWord;
    /// <summary>
    /// Second label laid over the word label. It receives the symbol part of the same formatted
    /// text through Tools.ChangeToSymbol and is always given the same width as the word label.
    /// </summary>
    private UILabel mSymbol;

    /// <summary>
    /// chat BoxCollider.
    /// </summary>
    private BoxCollider mCollider;

    /// <summary>
    /// OUI_Chat.
    /// </summary>
    public OUIChat mUI;

    /// <summary>
    /// Awake.
    /// </summary>
    void Awake()
    {
        mDelayTime = -1.0f;
        mStage = eChatStage.None;

        // Three vertical slots, y = -25 + 45 * index, which gives -25, 20 and 65. A new message
        // starts in slot 0 and moves upward.
        mPostion = new Vector3[3];
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            float fltY = -25 + (intIDX * 45);
            mPostion[intIDX] = new Vector3(0, fltY, 0);
        }

        // Awake expects children named Word, Symbol and Background and a BoxCollider on this
        // object. If one is missing, the chained GetComponent call or a later use of the field
        // fails.
        mWord = transform.FindChild("Word").GetComponent<UILabel>();
        mWord.bitmapFont = GameInfo.GameMgr.Word_Chinese02;
        mWord.applyGradient = false;
        mWord.effectStyle = UILabel.Effect.Outline;
        mSymbol = transform.FindChild("Symbol").GetComponent<UILabel>();
        mSymbol.bitmapFont = GameInfo.GameMgr.Word_Symbol;
        mSymbol.applyGradient = false;
        mSymbol.effectStyle = UILabel.Effect.Outline;
        mBackground = transform.FindChild("Background").GetComponent<UITexture>();
        // With a left pivot, the background grows to the right as Add changes its width, so the
        // left edge stays fixed.
        mBackground.pivot = UIWidget.Pivot.Left;
        mCollider = transform.GetComponent<BoxCollider>();

        //alpha 0
        TweenAlpha.Begin(gameObject, 0.0f, 0);
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        // The order matters. The countdown runs first, so in the frame it reaches -1, FadeOut can
        // start the fade. CheckOverFadeOut then finishes the cycle once the alpha reaches 0, and
        // CheckMove runs last.
        UpdateDelayTime();

        FadeOut();
        CheckOverFadeOut();

        CheckMove();
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    void OnDestroy()
    {
        // Clears the manager's Chat reference, the same field that OUIChat sets to itself in Awake
        // and SetUI.
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat = null;
        }
        this.mWord = null;
        this.mSymbol = null;
    }

    /// <summary>
    /// Add
    /// </summary>
    /// <param name="vItem">item</param>
    public void Add(rUIChatItem vItem)
    {
        // If the chat window UI exists and its OpenChatWindow flag is set, the message is dropped
        // here. UpdateAdd still removes it from its queue afterwards, so it is not shown later.
        TUI_ChatWindows winUI = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        if (winUI != null)
        {
            if (winUI.OpenChatWindow == true)
            {
                return;
            }
        }

        // Shows the message for 300 seconds of Time.deltaTime before UpdateDelayTime turns the
        // value into the -1 sentinel that lets FadeOut start.
        this.mDelayTime = 300.0f;

        this.mStage = eChatStage.Show;

        //set text
        this.mWord.text = Tools.ChangeToWord(ChangeToReceive(vItem));
        this.mSymbol.text = Tools.ChangeToSymbol(ChangeToReceive(vItem));
        // Strips bracketed markup such as color tags before measuring, so only the visible
        // characters count toward the width.
        string strContent = Regex.Replace(this.mWord.text, @"\[[^]]+\]", string.Empty);
        int intWord = Tools.GetStringLength(strContent);
        // Width estimate is (length + 1) * fontSize / 2 in integer math. For example, a length of
        // 9 with fontSize 20 gives 10 * 20 / 2 = 100, which is below 110, so the labels get 110
        // and the background 120.
        int intWidth = ((intWord + 1) * this.mWord.fontSize) / 2;

        // Labels are kept between 110 and the per-game maximum from GetMaxContentWidth. The
        // background is always 10 wider than the labels.
        if (intWidth < 110)
        {
            this.mWord.width = 110;
            this.mSymbol.width = 110;
            this.mBackground.width = 120;
        }
        else if (intWidth > GetMaxContentWidth())
        {
            this.mWord.width = GetMaxContentWidth();
            this.mSymbol.width = GetMaxContentWidth();
            this.mBackground.width = GetMaxContentWidth() + 10;
        }
        else
        {
            this.mWord.width = intWidth;
            this.mSymbol.width = intWidth;
            this.mBackground.width = intWidth + 10;
        }

        // The collider keeps its height. Its width follows the background but is capped at 280, so
        // a 510-wide background still gets a 280-wide hit area.
        float fltY = this.mCollider.size.y;
        float fltWidth = this.mBackground.width;
        if (fltWidth > 280)
        {
            fltWidth = 280;
        }

        // Centers the collider at -124 + width / 2, which keeps its left edge at -124. For
        // example, width 120 gives center -64 and a span from -124 to -4.
        float fltCenter = Mathf.Round(-124 + (fltWidth / 2));
        this.mCollider.size = new Vector3(fltWidth, fltY, 0);
        this.mCollider.center = new Vector3(fltCenter, 0, 0);

        //set postion index,line index
        this.mPosIdx = 0;
        // Every new message restarts in slot 0 with no move pending, even if this line was
        // recycled from a higher slot.
        this.mIsMove = false;

        //not private message
        if (vItem.Kind != 2)
        {
            // Private lines keep the placement OUIChat gave them, (0, 65, 0) under Container, and
            // are not moved to slot 0.
            this.transform.localPosition = this.mPostion[0];
        }

        //alpha 1
        TweenAlpha.Begin(gameObject, 0.1f, 1);
    }

    /// <summary>
    /// GetMaxContentWidth
    /// </summary>
    /// <returns></returns>
    private int GetMaxContentWidth()
    {
        //FootBall
        if (GameInfo.RoleMgr.GameKind == 114)
        {
            // GameKind is read again on every call, and Add calls this up to four times for one
            // message. The result is 300, 250 or a default of 500.
            return 300;
        }

        //Rolling
        if (GameInfo.RoleMgr.GameKind == 15)
        {
            return 300;
        }

        //BY
        if (GameInfo.RoleMgr.GameKind == 17)
        {
            return 300;
        }

        //ZB
        if (GameInfo.RoleMgr.GameKind == 19)
        {
            return 250;
        }

        //Donkey
        if (GameInfo.RoleMgr.GameKind == 202)
        {
            return 250;
        }

        return 500;
    }

    /// <summary>
    /// Move
    /// </summary>
    public void Move()
    {
        // Guard against restarting a tween that is already running. OUIChat.Push can call this on
        // every frame while the bottom slot stays occupied.
        if (this.mIsMove == true)
        {
            return;
        }

        int intIdx = this.GetNextPot();

        // Tweens to the next slot over 0.5 seconds. When the target is the top slot, the line also
        // fades to 0 over the same time, so it vanishes as it arrives.
        TweenPosition.Begin(gameObject, 0.5f, this.mPostion[intIdx]);
        if (intIdx == 2)
        {
            TweenAlpha.Begin(gameObject, 0.5f, 0);
        }

        this.mIsMove = true;
    }

    /// <summary>
    /// CheckMove
    /// </summary>
    private void CheckMove()
    {
        if (this.mIsMove == false)
        {
            return;
        }

        // Compares only y. Because the slots rise with their index, reaching or passing the target
        // height means the move is done.
        int intIdx = this.GetNextPot();

        if (this.transform.localPosition.y >= this.mPostion[intIdx].y)
        {
            this.mIsMove = false;
            this.mPosIdx = intIdx;
            // Reaching slot 2 recycles the line at once through Recover. Its stage becomes None,
            // so GetEmpty can hand it the next message.
            if (this.mPosIdx == 2)
            {
                this.Recover();
            }
        }
    }

    /// <summary>
    /// GetNextPot
    /// </summary>
    /// <returns></returns>
    private int GetNextPot()
    {
        // Wraps the index: 0 goes to 1, 1 goes to 2, and 2 goes back to 0.
        int intIdx = this.mPosIdx + 1;
        if (intIdx >= 3)
        {
            intIdx = 0;
        }

        return intIdx;
    }

    /// <summary>
    /// FadeOut
    /// </summary>
    private void FadeOut()
    {
        //check
        if (this.CheckFadeOut() == false)
        {
            // Fading starts only from Show after the delay has expired. Setting the stage to
            // FadeOut stops the fade from being restarted on every frame.
            return;
        }

        //alpha 0
        TweenAlpha.Begin(gameObject, 1.0f, 0);

        this.mStage = eChatStage.FadeOut;
    }

    /// <summary>
    /// CheckFadeOut.
    /// </summary>
    /// <returns></returns>
    private bool CheckFadeOut()
    {
        if (this.mStage != eChatStage.Show)
        {
            return false;
        }

        // -1 is the expired sentinel set by UpdateDelayTime. Any other value, including a positive
        // countdown, means the message is still showing.
        if (this.mDelayTime != -1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// CheckOverFadeOut.
    /// </summary>
    private void CheckOverFadeOut()
    {
        if (this.Stage != eChatStage.FadeOut)
        {
            return;
        }

        // Reads the alpha tween on this object to see when the fade-out has ended. With no tween
        // component present, the stage stays FadeOut.
        TweenAlpha scAlpha = transform.GetComponent<TweenAlpha>();
        if (scAlpha == null)
        {
            return;
        }

        // Only an alpha of exactly 0 ends the fade. The line then returns to None and becomes free
        // for GetEmpty.
        if (scAlpha.value == 0)
        {
            this.Stage = eChatStage.None;
            this.mIsMove = false;
        }
    }

    /// <summary>
    /// Recover the chat when last chat disapeare.
    /// </summary>
    public void Recover()
    {
        // A duration of 0 snaps the line to invisible at once instead of fading. Clear, Show,
        // HideChat and GetEmpty rely on this to free lines immediately.
        TweenAlpha.Begin(gameObject, 0.0f, 0);

        this.Stage = eChatStage.None;
        this.mIsMove = false;
    }

    /// <summary>
    /// UpdateDelayTime.
    /// </summary>
    private void UpdateDelayTime()
    {
        //On : Not OOff
        if (this.mDelayTime != -1)
        {
            //prevent delay time < 0
            if (this.mDelayTime > 0)
            {
                // Counts down once per frame. When the value reaches or passes 0, the next frame
                // sets it to -1. For example, 300 falls to about 0 after 300 seconds and becomes
                // -1 one frame later.
                this.mDelayTime -= Time.deltaTime;
            }
            else
            {
                this.mDelayTime = -1;
            }
        }
    }

    /// <summary>
    /// Receive 轉換方式
    /// </summary>
    private string ChangeToReceive(rUIChatItem vData)
    {
        // Text that CheckIsSymbol recognizes is replaced by a data string looked up by id. Any
        // other text is shown as sent.
        string strSend = string.Empty;
        if (CheckIsSymbol(vData.Text) == true)
        {
            strSend = Const_Common.GetDataString(45149);
        }
        else
        {
            strSend = vData.Text;
        }

        //private message
        if (vData.Kind == 2)
        {
            // Private messages (Kind 2) are checked first and get their own name color. Messages
            // sent by the local player come next, and Kind 1 (system, set in AddCommon) shows only
            // the text without a name.
            return string.Format("[F900F9]{0}[FFFFFF]:{2}", vData.Name, vData.PlayerID, strSend);
        }
        if (vData.PlayerID == GameInfo.RoleMgr.PlayerID)
        {
            return string.Format("[FFFF00]{0}[FFFFFF]:{2}", vData.Name, vData.PlayerID, strSend);
        }

        string strSyntax = "[FFFF00]{0}[FFFFFF]:{2}";
        if (vData.Kind == 1)
        {
            strSyntax = "[00FF00]{2}";
        }

        return string.Format(strSyntax, vData.Name, vData.PlayerID, strSend);
    }

    /// <summary>
    /// CheckIsSymbol
    /// </summary>
    /// <returns></returns>
    private bool CheckIsSymbol(string vContent)
    {
        // Accepts only 3 or 4 characters, where every character after the first is a digit. The
        // first must be '@' and the second must be 0 or 1. For example, "@12" and "@105" pass,
        // while "@21" and "#12" fail.
        char[] carContent = vContent.ToCharArray();
        if (carContent.Length == 4 || carContent.Length == 3)
        {
            for (int intIDX = 1; intIDX < carContent.Length; intIDX++)
            {
                if (carContent[intIDX] >= '0' && carContent[intIDX] <= '9')
                {
                    continue;
                }

                return false;
            }
            
            if (carContent[0] == '@')
            {
                // These parses cannot fail here, because the loop above has already checked that
                // positions 1 and 2 are digits.
                int intAth = int.Parse(carContent[1].ToString());
                int intIdx = int.Parse(carContent[2].ToString());
                
                if (intAth <= 1 && intAth >= 0)
                {
                    if (intIdx <= 9 && intIdx >= 0)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}

/// <summary>
/// Chat window rendering.
/// </summary>
public class OUIChat : MonoBehaviour
{ 
    /// <summary>
    /// mConst_MaxItem
    /// </summary>
    private const int mConst_MaxItem = 500;

    /// <summary>
    /// TUI_Base UI
    /// </summary>
    private TUI_Base mUI;

    /// <summary>
    /// BaseChatInfo
    /// </summary>
    private OBaseChatInfo[] mChatInfo;

    /// <summary>
    /// UI ChatItem.
    /// </summary>
    private List<rUIChatItem> mList;

    /// <summary>
    /// ChatIcon.
    /// </summary>
    private GameObject mChatIcon;

    /// <summary>
    /// Container.
    /// </summary>
    public Transform Container;

    /// <summary>
    /// ChatBackground.
    /// </summary>
    private Transform mChat;

    /// <summary>
    /// private player id.
    /// </summary>
    private int mPlayerID;

    /// <summary>
    /// private player name.
    /// </summary>
    private string mPlayerName = string.Empty;

    /// <summary>
    /// private chat line.
    /// </summary>
    private GameObject mPrivateLine;

    /// <summary>
    /// private chat.
    /// </summary>
    private bool bIsPrivate = false;

    /// <summary>
    /// private chat info.
    /// </summary>
    private OBaseChatInfo mPrivateInfo;

    /// <summary>
    /// switch wether open the chat window or not..
    /// On  : playerwait.
    /// Off : both ,game in goinggame.
    /// </summary>
    private bool bOpenChatWindow = false;
    /// <summary>
    /// switch wether open the chat window or not..
    /// On  : playerwait.
    /// Off : both ,game in goinggame.
    /// </summary>
    public bool OpenChatWindow { get { return this.bOpenChatWindow; } set { this.bOpenChatWindow = value; } }

    /// <summary>
    /// TUI
    /// </summary>
    public TUI_Base UI { get { return this.mUI; } set { this.SetUI(value); } }

    /// <summary>
    /// GameKind.
    /// </summary>
    private int mGameKind;
    /// <summary>
    /// GameKind.
    /// </summary>
    public int GameKind { get { return this.mGameKind; } set { this.SetGameKind(value); } }

    /// <summary>
    /// Awake.
    /// </summary>
    void Awake()
    {
        // The queue is created only if it does not exist yet. Later code assumes it is non-null
        // until OnDestroy.
        if (this.mList == null)
        {
            this.mList = new List<rUIChatItem>();
        }

        this.Container = transform.Find("Container");
        UIWidget scWidget = this.Container.GetComponent<UIWidget>();
        // Anchors the container to the grandparent, so this object must sit at least two levels
        // deep in the hierarchy.
        scWidget.SetAnchor(transform.parent.parent);

        this.mChat = transform.Find("Container/Chat");

        GameObject objLine1 = transform.Find("Container/Chat/Line1").gameObject; //For Init Panel
        this.mChatInfo = new OBaseChatInfo[3];
        UIPanel scInitPanel = objLine1.GetComponent<UIPanel>();
        // The sorting order is set on the template before cloning, so Line2 and Line3 inherit 300.
        scInitPanel.sortingOrder = 300;
        for (int intIDX = 1; intIDX < 3; intIDX++)
        {
            GameObject objLine = Instantiate(objLine1);
            this.mChatInfo[intIDX] = objLine.AddComponent<OBaseChatInfo>();;
            // The names Line2 and Line3 matter, because Start registers click handlers by path
            // using these names.
            this.mChatInfo[intIDX].transform.name = "Line" + (intIDX + 1);
            this.mChatInfo[intIDX].transform.parent = this.mChat;
            this.mChatInfo[intIDX].transform.localPosition = new Vector3(0, 0, 0);
            this.mChatInfo[intIDX].transform.localEulerAngles = new Vector3(0, 0, 0);
            this.mChatInfo[intIDX].transform.localScale = new Vector3(1, 1, 1);
            this.mChatInfo[intIDX].mUI = this;
        }
        this.mChatInfo[0] = objLine1.AddComponent<OBaseChatInfo>();
        this.mChatInfo[0].mUI = this;

        //mgr
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat = this;
        }

        // The private line is cloned from Line1 and parented to Container, not Chat. Hide, which
        // moves only the Chat transform, leaves it in place.
        this.mPrivateLine = Instantiate(objLine1);
        UIPanel scPrivatePanel = this.mPrivateLine.GetComponent<UIPanel>();
        scPrivatePanel.sortingOrder = 300;
        this.mPrivateInfo = this.mPrivateLine.AddComponent<OBaseChatInfo>();
        this.mPrivateInfo.transform.name = "PrivateLine";
        this.mPrivateInfo.transform.parent = this.Container;
        this.mPrivateInfo.transform.localPosition = new Vector3(0, 65, 0);
        this.mPrivateInfo.transform.localEulerAngles = new Vector3(0, 0, 0);
        this.mPrivateInfo.transform.localScale = new Vector3(1, 1, 1);
        this.mPrivateInfo.mUI = this;

        this.mChatIcon = transform.Find("Container/Chat/ChatOpen").gameObject;
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        // mUI must already be set through the UI property before Start runs, because the handlers
        // are registered through it.
        for (int intIDX = 1; intIDX <= 3; intIDX++)
        {
            // Click handlers are registered by path for Line1, Line2 and Line3.
            this.mUI.OnUIClick("Panel_Chat/Container/Chat/Line" + intIDX, this.OpenChatWindows);
        }

        //Private > Open
        GameObject obj = transform.FindChild("Container/PrivateLine").gameObject;
        this.mUI.OnUIClick(obj, this.OpenPrivateChat);
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        // Mirrors the role manager's GameKind. The setter also repositions the chat icon.
        if(GameInfo.RoleMgr.GameKind != this.GameKind)
        {
            this.GameKind = GameInfo.RoleMgr.GameKind;
        }

        UpdateAdd();
        UpdateChatIcon();
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    void OnDestroy()
    {
        //清空顯示MSG
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat = null;
        }
        this.mChatIcon = null;
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            this.mChatInfo[intIDX] = null;
        }
        this.mChat = null;

        this.Container = null;
        this.mList.Clear();
        this.mList.TrimExcess();
        this.mList = null;

        this.mPrivateInfo = null;
        this.mPrivateLine = null;
    }

    /// <summary>
    /// SetUI
    /// </summary>
    /// <param name="vUI"></param>
    private void SetUI(TUI_Base vUI)
    {
        this.mUI = vUI;

        // Assigning the UI also re-registers this object with the chat manager and hooks the icon
        // click. Unlike Awake, this step does not check the manager for null.
        GameInfo.ChatMgr.Chat = this;

        this.mUI.OnUIClick(this.mChatIcon, this.OpenChatWindows);
    }

    /// <summary>
    /// OpenPrivateChat
    /// </summary>
    private void OpenPrivateChat(object vObject)
    {
        //邀請聊天
        GameInfo.ChatMgr.OpenPrivateChatWin(this.mPlayerID, this.mPlayerName);

        // Hides the private line and marks it None, so UpdateChatIcon no longer counts it as
        // active.
        this.mPrivateLine.SetActive(false);
        this.mPrivateInfo.Stage = eChatStage.None;
    }

    /// <summary>
    /// OpenChatWindows
    /// </summary>
    private void OpenChatWindows(object vObject)
	{
        // The common chat window opens only when Const_Common.CheckPhoneAuth returns true.
        if (Const_Common.CheckPhoneAuth() == false)
        {
            return;
        }

        GameInfo.ChatMgr.OpenCommonChatWin();
    }

    /// <summary>
    /// Update Add.
    /// </summary>
    private void UpdateAdd()
    {
        // Shows at most one queued item per frame. This happens only when the game kind allows it,
        // the queue has items and a free line exists.
        if (this.CheckCanPush() == false)
        {
            return;
        }

        if (this.mList.Count <= 0)
        {
            return;
        }

        int intIDX = GetEmpty();
        if (intIDX == -1)
        {
            return;
        }

        // While an active common line still sits in slot 0, the lines are scrolled up instead, and
        // the same item is tried again on a later frame. For example, line A is at slot 0, Push
        // moves it to slot 1, and once it arrives CheckAdd passes and the item goes to a free line
        // at slot 0.
        if (this.CheckAdd() == false && this.bIsPrivate == false)
        {
            //向上滾動
            this.Push();
            return;
        }

        if (this.mList[0].Kind != 2)
        {
            this.mChatInfo[intIDX].Add(this.mList[0]);
        }
        else
        {
            // Remembers the sender so that clicking the private line opens a private chat with
            // that player.
            this.mPlayerID = this.mList[0].PlayerID;
            this.mPlayerName = this.mList[0].Name;
            this.mPrivateInfo.Add(this.mList[0]);
            TUI_ChatWindows winUI = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
            // The private line is made visible unless the chat window exists and reports that it
            // is open.
            if (winUI != null)//chat open
            {
                if (winUI.OpenChatWindow == false)
                {
                    this.mPrivateLine.SetActive(true);
                }
                else
                {
                    this.mPrivateLine.SetActive(false);
                }
            }
            else
            {
                this.mPrivateLine.SetActive(true);
            }
        }

        // The head is removed even if Add returned early because the window was open, so such
        // messages are discarded.
        this.mList.RemoveAt(0);
        this.mChatIcon.SetActive(false);
    }

    /// <summary>
    /// 確認是否可以繼續添加畫面
    /// </summary>
    /// <returns></returns>
    private bool CheckAdd()
    {
        // Returns false as soon as any active line occupies slot 0. Lines in stage None are
        // ignored wherever they sit.
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            if (this.mChatInfo[intIDX].Stage == eChatStage.None)
            {
                continue;
            }

            if (this.mChatInfo[intIDX].PosIdx == 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 向上滾動
    /// </summary>
    private void Push()
    {
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            if (this.mChatInfo[intIDX].Stage == eChatStage.None)
            {
                continue;
            }

            // Each active common line gets its own Move call. Move's guard makes repeated calls a
            // no-op until the current tween finishes.
            if (this.bIsPrivate == true)
            {
                this.mPrivateInfo.Move();
            }
            else
            {
                this.mChatInfo[intIDX].Move();
            }
        }
    }

    /// <summary>
    /// UpdateChatIcon
    /// </summary>
    private void UpdateChatIcon()
    {
        // The icon is shown only when all three lines and the private line are in stage None. The
        // private line is checked on every pass of the loop.
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            if (this.mChatInfo[intIDX].Stage != eChatStage.None)
            {
                return;
            }

            if(this.mPrivateInfo.Stage != eChatStage.None)
            {
                return;
            }
        }

        this.mChatIcon.SetActive(true);
    }

    /// <summary>
    /// Get Empty Line
    /// </summary>
    /// <returns></returns>
    private int GetEmpty()
    {
        // Returns the first line in stage None. If there is none, it recovers every line sitting
        // in slot 2, so one can be found on a later frame, and returns -1 for now.
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            if (this.mChatInfo[intIDX].Stage == eChatStage.None)
            {
                return intIDX;
            }
        }

        for(int intIDX = 0; intIDX < 3; intIDX++)
        {
            if(this.mChatInfo[intIDX].PosIdx == 2)
            {
                this.mChatInfo[intIDX].Recover();
            }
        }

        return -1;
    }

    /// <summary>
    /// AddCommon
    /// </summary>
    public void AddCommon(rChatItem vItem)
    {
        // The limit check runs before adding, so the queue can reach 501 entries before further
        // items are rejected.
        if (this.mList.Count > mConst_MaxItem)
        {
            return;
        }

        // The first message after a Clear opens the chat window UI if it does not exist yet, then
        // sets the flag so this happens only once until Clear resets it.
        if(this.bOpenChatWindow == false)
        {
            TUI_ChatWindows winUI = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
            if (winUI == null)
            {
                GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, 1, 4, string.Empty, false));
            }

            this.bOpenChatWindow = true;
        }

        byte bytKind = 0;
        if (vItem.IsSystem == true)
        {
            // System messages become Kind 1, which ChangeToReceive shows as text only. All other
            // common messages are Kind 0.
            bytKind = 1;
        }
        rUIChatItem scItem = new rUIChatItem(bytKind, vItem.PlayerID1, vItem.Name1, vItem.Text);

        // Only channel 1 or system messages are queued. Messages from other channels still trigger
        // the window check and reset the private flag.
        if (vItem.ChannelID == 1 || vItem.IsSystem == true)
        {
            this.mList.Add(scItem);
        }

        // Switching back to common mode lets UpdateAdd scroll lines when slot 0 is occupied.
        this.bIsPrivate = false;
    }

    /// <summary>
    /// AddPrivate
    /// </summary>
    public void AddPrivate(rChatItem vItem)
    {
        // The player's own private messages are ignored, so a player never sees a private line
        // from themselves.
        if (vItem.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            return;
        }

        if (this.mList.Count > mConst_MaxItem)
        {
            return;
        }

        if (this.bOpenChatWindow == false)
        {
            TUI_ChatWindows winUI = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
            if (winUI == null)
            {
                GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, 1, 4, string.Empty, false));
            }

            this.bOpenChatWindow = true;
        }

        byte bytKind = 2; //Private
        this.mPlayerID = vItem.PlayerID1;
        this.mPlayerName = vItem.Name1;
        // Private mode makes UpdateAdd skip the slot 0 scroll check and show the item at once.
        this.bIsPrivate = true;
        rUIChatItem scItem = new rUIChatItem(bytKind, vItem.PlayerID1, vItem.Name1, vItem.Text);
        this.mList.Add(scItem);
    }

    /// <summary>
    /// Clear
    /// </summary>
    public void Clear()
    {
        this.mList.Clear();
        this.mList.TrimExcess();

        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            // A null entry is skipped, so Clear also works after OnDestroy has cleared the array.
            if (this.mChatInfo[intIDX] == null)
            {
                continue;
            }

            this.mChatInfo[intIDX].Recover();
        }
        this.mPrivateInfo.Recover();

        // Resetting the flag makes the next AddCommon or AddPrivate check for the chat window
        // again.
        this.bOpenChatWindow = false;
    }

    /// <summary>
    /// Hide
    /// </summary>
    public void Hide()
    {
        // Moves the chat off-screen instead of deactivating it, so Update keeps running and the
        // queue keeps draining into the hidden lines.
        this.mChat.localPosition = new Vector3(1200, 0, 0);
    }

    /// <summary>
    /// Show
    /// </summary>
    public void Show()
    {
        this.mChat.localPosition = new Vector3(0, 0, 0);
        // Showing again also recovers every line, so messages that played while hidden do not
        // reappear halfway through.
        this.RecoverAll();
    }

    /// <summary>
    /// HideChat
    /// </summary>
    public void HideChat()
    {
        this.RecoverAll();
    }

    /// <summary>
    /// SetGameKind
    /// </summary>
    /// <param name="vValue"></param>
    private void SetGameKind(int vValue)
    {
        this.mGameKind = vValue;

        // The icon moves to the same fixed position whatever game kind is set.
        this.mChatIcon.transform.localPosition = new Vector3(-95, -20, 0);
    }

    /// <summary>
    /// RecoverAll
    /// </summary>
    public void RecoverAll()
    {
        for (int intIDX = 0; intIDX < 3; intIDX++)
        {
            this.mChatInfo[intIDX].Recover();
        }

        this.mPrivateInfo.Recover();
    }

    /// <summary>
    /// 確認是否符合條件允許滑動Chat 
    /// </summary>
    /// <returns></returns>
    private bool CheckCanPush()
    {
        // Game kinds 18 and 20 freeze the queue. Nothing is shown, and items pile up until
        // AddCommon and AddPrivate hit the limit.
        if (GameInfo.RoleMgr.GameKind == 18)
        {
            return false;
        }
        if (GameInfo.RoleMgr.GameKind == 20)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// OUIClick.
/// </summary>
public class OUIClick : UIEventListener
{
    /// <summary>
    /// mUI.
    /// </summary>
    private TUI_Base mUI;
    /// <summary>
    /// mUI.
    /// </summary>
    public TUI_Base UI { get { return this.mUI; } set { this.SetUI(value); } }

    /// <summary>
    /// paramter
    /// </summary>
    private object mObject;
    /// <summary>
    /// paramter
    /// </summary>
    public object Object { get { return this.mObject; } set { this.SetObject(value); } }

    /// <summary>
    /// mEVT_Click
    /// </summary>
    private OnUIClickEvent mEVT_Click;
    /// <summary>
    /// mEVT_Click
    /// </summary>
    public OnUIClickEvent EVT_Click { get { return this.mEVT_Click; } set { this.SetEVT_Click(value); } }

    /// <summary>
    /// OnClick
    /// </summary>
    void OnClick()
    {
        // Invokes the stored delegate with the stored parameter. With no delegate set, a click
        // does nothing.
        if (this.mEVT_Click != null)
        {
            this.mEVT_Click(this.mObject);
        }
    }

    /// <summary>
    /// SetUI
    /// </summary>
    /// <param name="vUI"></param>
    private void SetUI(TUI_Base vUI)
    {
        this.mUI = vUI;
    }

    /// <summary>
    /// SetObject
    /// </summary>
    /// <param name="vObject"></param>
    private void SetObject(object vObject)
    {
        this.mObject = vObject;
    }

    /// <summary>
    /// SetEVT_Click
    /// </summary>
    /// <param name="vEVT_Click"></param>
    private void SetEVT_Click(OnUIClickEvent vEVT_Click)
    {
        this.mEVT_Click = vEVT_Click;
    }
}

/// <summary>
/// OUIDoubleClick.
/// </summary>
public class OUIDoubleClick : UIEventListener
{
    /// <summary>
    /// mUI.
    /// </summary>
    private TUI_Base mUI;
    /// <summary>
    /// mUI.
    /// </summary>
    public TUI_Base UI { get { return this.mUI; } set { this.SetUI(value); } }

    /// <summary>
    /// paramter
    /// </summary>
    private object mObject;
    /// <summary>
    /// paramter
    /// </summary>
    public object Object { get { return this.mObject; } set { this.SetObject(value); } }

    /// <summary>
    /// mEVT_Click
    /// </summary>
    private OnUIClickEvent mEVT_Click;
    /// <summary>
    /// mEVT_Click
    /// </summary>
    public OnUIClickEvent EVT_Click { get { return this.mEVT_Click; } set { this.SetEVT_Click(value); } }

    /// <summary>
    /// OnDoubleClick
    /// </summary>
    void OnDoubleClick()
    {
        // Same forwarding as the single-click listener, triggered by a double click.
        if (this.mEVT_Click != null)
        {
            this.mEVT_Click(this.mObject);
        }
    }

    /// <summary>
    /// SetUI
    /// </summary>
    /// <param name="vUI"></param>
    private void SetUI(TUI_Base vUI)
    {
        this.mUI = vUI;
    }

    /// <summary>
    /// SetObject
    /// </summary>
    /// <param name="vObject"></param>
    private void SetObject(object vObject)
    {
        this.mObject = vObject;
    }
    
    /// <summary>
    /// SetEVT_Click
    /// </summary>
    /// <param name="vEVT_Click"></param>
    private void SetEVT_Click(OnUIClickEvent vEVT_Click)
    {
        this.mEVT_Click = vEVT_Click;
    }
}

/// <summary>
/// 畫筆
/// </summary>
public struct rBrush {

    #region Member

    /// <summary>
    /// Width.
    /// </summary>
    public float Width;

    /// <summary>
    /// Hardness.
    /// </summary>
    public float Hardness;

    /// <summary>
    /// Spacing.
    /// </summary>
    public float Spacing;

    #endregion

    #region Method

    /// <summary>
    /// rBrush.
    /// </summary>
    public rBrush(float vWidth, float vHardness, float vSpacing)
    {
        this.Width = vWidth;
        this.Hardness = vHardness;
        this.Spacing = vSpacing;
    }

    #endregion
}

/// <summary>
/// Drawing canvas over a UITexture. It maps touch raycast hits into texture pixels and paints or
/// erases rectangles in the Texture2D, and its zoom factor mScale starts at 1.36 and is later held
/// between 1 and 2. DrawCamera, Mask and Rect must be set before drawing, because Update_Draw uses
/// all three.
/// </summary>
public class OUIDraw : MonoBehaviour
{
    /// <summary>
    /// Texture.
    /// </summary>
    UITexture mTexture;
    
    /// <summary>
    /// Panel.
    /// </summary>
    UIPanel mPanel;

    /// <summary>
    /// Drawing texture.
    /// </summary>
    Texture2D mTexture2D;

    /// <summary>
    /// Camera.
    /// </summary>
    Camera mDrawCamera;

    /// <summary>
    /// The distance from the mouse.
    /// </summary>
    float mScale = 1.36f;

    /// <summary>
    /// mOldPoint.
    /// </summary>
    Vector2 mOldPoint = Vector2.zero;

    /// <summary>
    /// Mask.
    /// </summary>
    Transform mMask;

    /// <summary>
    /// Width.
    /// </summary>
    float mWidth;

    /// <summary>
    /// Height.
    /// </summary>
    float mHeight;

    /// <summary>
    /// mOrginalScale.
    /// </summary>
    Vector3 mOrginalScale = Vector3.zero;

    /// <summary>
    /// mMaxScaleRate.
    /// </summary>
    float mMaxScaleRate = 2.0f;

    /// <summary>
    /// mMinScaleRate.
    /// </summary>
    float mMinScaleRate = 1.0f;

    /// <summary>
    /// mOldDistance.
    /// </summary>
    float mOldDistance;

    /// <summary>
    /// Color.
    /// </summary>
    Color mColor = Color.black;

    /// <summary>
    /// rBrush.
    /// </summary>
    rBrush mBrush = new rBrush(2, 1.0f, 10);

    /// <summary>
    /// Sampels.
    /// </summary>
    Samples mAntiAlias = Samples.Samples4;
    
    /// <summary>
    /// Rect.
    /// </summary>
    Rect mRect;
    
    /// <summary>
    /// BoxCollider.
    /// </summary>
    BoxCollider mCollider;

    /// <summary>
    /// DrawCamera.
    /// </summary>
    public Camera DrawCamera { get { return this.mDrawCamera; } set { this.SetDrawCamera(value); } }

    /// <summary>
    /// Mask.
    /// </summary>
    public Transform Mask { get { return this.mMask; } set { this.SetMask(value); } }

    /// <summary>
    /// Width.
    /// </summary>
    public float Width { get { return this.mWidth; } set { this.SetWidth(value); } }

    /// <summary>
    /// Height.
    /// </summary>
    public float Height { get { return this.mHeight; } set { this.SetHeight(value); } }

    /// <summary>
    /// Rect.
    /// </summary>
    public Rect Rect { get { return this.mRect; } set { this.SetRect(value); } }

    /// <summary>
    /// Awake.
    /// </summary>
    void Awake()
    {
        mTexture = gameObject.GetComponent<UITexture>();

        if (mTexture != null)
        {
            // Painting writes into this Texture2D. If the main texture is not a Texture2D, the
            // cast gives null and Brush has nothing to paint on.
            mTexture2D = mTexture.mainTexture as Texture2D;
            mWidth = mTexture.width;
            mHeight = mTexture.height;

            this.mOrginalScale = mTexture.transform.localScale;
            // Remembers the unscaled size and starts zoomed by mScale. Later zoom levels are
            // measured as localScale.x divided by this original.
            mTexture.transform.localScale = mTexture.transform.localScale * this.mScale;
        }
    }

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update.
    /// </summary>
    void Update()
    {
        //Update
        this.Update_Scale();
        // Scaling runs before drawing, so each hit is mapped with this frame's zoom.
        this.Update_Draw();
    }

    /// <summary>
    /// Update_Scale.
    /// </summary>
    void Update_Scale()
    {
        if (this.CheckNeedUpdateScale() == false)
        {
            return;
        }

        Vector2 temp1 = Input.GetTouch(0).position;
        Vector2 temp2 = Input.GetTouch(1).position;

        //The distance from the coordinate of the two between
        float distance = Vector2.Distance(temp1, temp2);

        //New Scale
        float newScale = mTexture.transform.localScale.x / this.mOrginalScale.x;

        // Pinching in shrinks and spreading grows, each by the original scale times deltaTime
        // times 5. At a deltaTime of 0.02, that is 0.1 times the original per frame.
        switch (this.GetScaleMode(distance, newScale))
        {
            case 1:  //Smaller
                mTexture.transform.localScale -= this.mOrginalScale * Time.deltaTime * 5;
                break;
            case 2:  //bigger  
                mTexture.transform.localScale += this.mOrginalScale * Time.deltaTime * 5;
                break;
            default:
                break;
        }

        newScale = mTexture.transform.localScale.x / this.mOrginalScale.x;
        // The result is clamped to the range 1 to 2 and reapplied, so an overshooting step snaps
        // back to the limit.
        this.mScale = this.FixScale(newScale);

        mTexture.transform.localScale = this.mOrginalScale * this.mScale;

        //Store the distance
        this.mOldDistance = distance;
    }

    /// <summary>
    /// Update_Draw.
    /// </summary>
    void Update_Draw()
    {
        RaycastHit hit;
        hit = new RaycastHit();

        if (this.CheckNeedUpdateDraw(out hit) == false)
        {
            // With no hit, the previous point is cleared, so the next touch starts a new stroke
            // instead of joining this one.
            this.mOldPoint = Vector2.zero;
            return;
        }

        //The distance from the EDGE.
        Vector2 edgePoin = GetEdgePoint(mTexture, this.mScale, hit);

        //Want to draw click point.
        Vector2 hitPoint = this.GetHitPoint(mTexture, this.mScale, hit, this.mMask, edgePoin);

        //Draw limit range
        Rect currentRect = new Rect(this.mRect.x * this.mScale, this.mRect.y * this.mScale, this.mRect.width * this.mScale, this.mRect.height * this.mScale);
        // The allowed drawing area is Rect scaled by the current zoom, matching hit points that
        // are also in zoomed pixels.
        if (currentRect.Contains(hitPoint))
        {
            //EDGE range
            hitPoint.x = Mathf.Clamp(hitPoint.x, 0, mTexture.width * this.mScale);
            hitPoint.y = Mathf.Clamp(hitPoint.y, 0, mTexture.height * this.mScale);
            hitPoint.x = Mathf.Round(hitPoint.x);
            hitPoint.y = Mathf.Round(hitPoint.y);

            //Draw
            Brush(hitPoint, this.mOldPoint, this.mScale, this.mTexture2D);
        }
        else
        {
            // A hit outside the area breaks the stroke, because a zero previous point makes Brush
            // draw a single dot next time.
            hitPoint = Vector2.zero;
        }

        // Keeps this point so that the next frame draws a connected segment from it.
        this.mOldPoint = hitPoint;
    }

    /// <summary>
    /// OnGUI
    /// </summary>
    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 200, 100, 50), "Eraser"))
        {
            // Erases exactly Rect in texture pixels. For example, Rect (10, 20, 100, 50) at zoom
            // 1.5 gives the points (15, 30) and (165, 105), which Eraser divides back to (10, 20)
            // and (110, 70).
            Vector2 tempPoint1 = new Vector2(this.mRect.x * this.mScale, this.mRect.y * this.mScale);
            Vector2 tempPoint2 = new Vector2(this.mRect.width * this.mScale, this.mRect.height * this.mScale) + tempPoint1;

            Eraser(tempPoint1, tempPoint2, this.mScale, this.mTexture2D);
        }

        //截圖
        if (GUI.Button(new Rect(0, 250, 100, 50), "ScreenShot"))
        {
            string strPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "ScreenShot/";//本地儲存路徑
            string strFileName = "ScreenShot.jpg";//截圖保存的名稱

            // Captures a region the size of mWidth by mHeight through Tools.ScreenShot and saves
            // it as a JPEG under the app's persistent data path.
            Tools.ScreenShot(this, strPath, strFileName, new Rect(0, 0, this.mWidth, this.mHeight), 1.6f, transform);
        }
    }

    /// <summary>
    /// CheckNeedUpdateScale
    /// </summary>
    private bool CheckNeedUpdateScale()
    {
        //App
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // Pinch zoom works only on Android and iPhone players.
            return false;
        }

        //Have Touch
        if (Input.touchCount <= 0)
        {
            return false;
        }

        // At least two touches must be in the Moved phase in the same frame. A single moving
        // finger does not zoom.
        int intCount = 0;
        for (int intIDX = 0; intIDX < Input.touchCount; intIDX++)
        {
            if (Input.GetTouch(intIDX).phase == TouchPhase.Moved)
            {
                intCount++;

                if (intCount >= 2)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// CheckNeedUpdateDraw
    /// </summary>
    private bool CheckNeedUpdateDraw(out RaycastHit vHit)
    {
        vHit = new RaycastHit();

        //App
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // Drawing is also limited to Android and iPhone players.
            return false;
        }

        //Touch
        if (!Input.GetMouseButton(0))
        {
            return false;
        }

        //Hit
        if (!Physics.Raycast(this.mDrawCamera.ScreenPointToRay(Input.mousePosition), out vHit))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// GetScaleMode
    /// </summary>
    private int GetScaleMode(float vNowDistance, float vScale)
    {
        //Small
        if (vNowDistance < this.mOldDistance && vScale > this.mMinScaleRate)
        {
            // Shrinks only while above the minimum rate and grows only while below the maximum.
            // Otherwise it returns 0, so a pinch at a limit causes no scale change.
            return 1;
        }
        //Big
        else if (vNowDistance > this.mOldDistance && vScale < this.mMaxScaleRate)
        {
            return 2;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// GetEdgePoint
    /// </summary>
    private Vector2 GetEdgePoint(UITexture vTex, float vScale, RaycastHit vHit)
    {
        //The transform of their own point of the existence of the texture
        float x = (float)vTex.width * vScale / 2f / (1f / vHit.transform.lossyScale.x);
        // Half the zoomed texture size in world units. Dividing by 1/lossyScale is the same as
        // multiplying by it. For example, width 400, zoom 1.5 and lossyScale 0.0025 give 400 * 1.5
        // / 2 * 0.0025 = 0.75.
        float y = (float)vTex.height * vScale / 2f / (1f / vHit.transform.lossyScale.y);

        return new Vector2(x, y);
    }

    /// <summary>
    /// GetHitPoint.
    /// </summary>
    private Vector2 GetHitPoint(UITexture vTex, float vScale, RaycastHit vHit, Transform vMask, Vector2 vEdgePoint)
    {
        //Want to draw the x, y coordinates.
        float x = ((vHit.point.x + vEdgePoint.x) / 2f / vEdgePoint.x) * (vTex.width * vScale) - vTex.transform.localPosition.x - vMask.localPosition.x / vScale;
        // Maps a world coordinate in the range -edge to +edge onto 0 to 1 with (p + e) / 2e,
        // treating world 0 as the texture center. It then scales by the zoomed size and subtracts
        // the texture and mask offsets. For example, p = 0 with width 400 at zoom 1.5 gives 0.5 *
        // 600 = 300 before the offsets.
        float y = ((vHit.point.y + vEdgePoint.y) / 2f / vEdgePoint.y) * (vTex.height * vScale) - vTex.transform.localPosition.y - vMask.localPosition.y / vScale;

        return new Vector2(x, y);
    }

    /// <summary>
    /// SetDrawCamera.
    /// </summary>
    private void SetDrawCamera(Camera vDrawCamera)
    {
        this.mDrawCamera = vDrawCamera;
    }

    /// <summary>
    /// SetMask.
    /// </summary>
    private void SetMask(Transform vMask)
    {
        this.mMask = vMask;
    }

    /// <summary>
    /// SetWidth.
    /// </summary>
    private void SetWidth(float vWidth)
    {
        this.mWidth = vWidth;
        
        if (this.mTexture != null)
        {
            // Also resizes the widget. The cast to int truncates, so 120.9 becomes 120.
            this.mTexture.width = (int)vWidth;
        }
    }

    /// <summary>
    /// SetHeight.
    /// </summary>
    private void SetHeight(float vHeight)
    {
        this.mHeight = vHeight;
        
        if (this.mTexture != null)
        {
            this.mTexture.height = (int)vHeight;
        }
    }

    /// <summary>
    /// SetRect.
    /// </summary>
    private void SetRect(Rect vRect)
    {
        this.mRect = vRect;

        if (this.mCollider == null)
        {
            // The collider is added lazily on the first Rect assignment and reused afterwards,
            // which gives raycasts a target limited to the drawing area.
            this.mCollider = gameObject.AddComponent<BoxCollider>();
        }
        // Converts Rect from texture pixels, measured from the corner, to collider space centered
        // on the texture. For example, a 400 by 300 texture with Rect (50, 50, 100, 100) gives
        // center (-100, -50). The halved widget sizes use integer division.
        float fltCenterX = vRect.x + vRect.width / 2 - this.mTexture.width / 2;
        float fltCenterY = vRect.y + vRect.height / 2 - this.mTexture.height / 2;
        this.mCollider.center = new Vector3(fltCenterX, fltCenterY, 0);
        this.mCollider.size = new Vector3(vRect.width, vRect.height, 0);
    }

    /// <summary>
    /// FixScale.
    /// </summary>
    private float FixScale(float vScale)
    {
        if (vScale < this.mMinScaleRate)
        {
            // Clamps the zoom to the range mMinScaleRate to mMaxScaleRate, which is 1 to 2.
            return this.mMinScaleRate;
        }
        else if (vScale > this.mMaxScaleRate)
        {
            return this.mMaxScaleRate;
        }

        return vScale;
    }

    /// <summary>
    /// Brush.
    /// </summary>
    public void Brush(Vector2 p1, Vector2 p2, float vScale, Texture2D vTex)
    {
        //Anti Aliase
        Drawing.NumSamples = this.mAntiAlias;
                 
        // A zero previous point means a new stroke, so the segment collapses to a single dot at
        // p1.
        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }

        // Converts zoomed screen-space pixels back to texture pixels by dividing by the zoom and
        // rounding, so strokes land at the same texture spot at any zoom.
        p1.x = Mathf.Round(p1.x / vScale);
        p1.y = Mathf.Round(p1.y / vScale);

        p2.x = Mathf.Round(p2.x / vScale);
        p2.y = Mathf.Round(p2.y / vScale);

        Drawing.PaintLine(p1, p2, mBrush.Width, this.mColor, mBrush.Hardness, vTex);

        // Apply uploads the changed pixels so the new stroke becomes visible.
        vTex.Apply();
    }

    public void Eraser(Vector2 p1, Vector2 p2, float vScale, Texture2D vTex)
    {
        //Anti Aliase
        Drawing.NumSamples = this.mAntiAlias;

        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }

        p1.x = Mathf.Round(p1.x / vScale);
        p1.y = Mathf.Round(p1.y / vScale);

        p2.x = Mathf.Round(p2.x / vScale);
        p2.y = Mathf.Round(p2.y / vScale);

        // Fills the rectangle between the two points with white, then Apply uploads the change,
        // using the same zoom conversion as Brush.
        Drawing.ClearZone(p1, p2, Color.white, vTex);

        vTex.Apply();
    }

    /// <summary>
    /// HandleScreenShot.
    /// </summary>
    private void HandleScreenShot(Texture2D vTex)
    {
        string strPath = "http://server.example/HTTP/DC_Slot/PersonInfo.aspx";

        WWWForm withForm = new WWWForm();
        
        // Posts an empty form through Tools.Poster, run as a coroutine by the coroutine manager,
        // with a new TResObject as its result holder.
        GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(strPath, withForm, new TResObject()), null);
    }
}
