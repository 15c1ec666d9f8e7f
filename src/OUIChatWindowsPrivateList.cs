/*
 * Builds and runs the private-chat pane of the chat window, showing one conversation partner at a
 * time. AddMsg keeps only messages between the local player and mPlayerID. It sends text to
 * SendMsg as a bubble and sends "@" plus two or three digits to sendSymbol as a sprite. Both build
 * a row under the UITable, or reuse an old row in a ring once id wraps past maxCount, and attach
 * an OUIChatWindowsPrivateInfo that Clear later destroys. Setting PlayerID saves the old partner's
 * scroll value, clears every row and replays matching entries from the chat manager, with the
 * saved timestamps in mTimeInfo. Update runs the open and close tweens and a delayed table
 * reposition; LateUpdate handles scrolling to the bottom and the new-message button.
 */
using UnityEngine;
using System.Collections.Generic;


public class OUIChatWindowsPrivateList : OUIBaseList
{
    #region //Parameter
    /// <summary>
    /// Index of the row the next message fills. A new row's GameObject is named after it, and in
    /// reuse mode it indexes ItemList.
    /// </summary>
    private int id = 0;
    /// <summary>
    /// Largest row id before wrapping: rows are made for ids 0 through 30, so 31 rows exist before
    /// bMaxCount turns on reuse from id 0.
    /// </summary>
    private int maxCount = 30;
    private int scollSpeed = 40;
    private int nameFontSize = 20;

    private int mPlayerID = 0;

    //last playerID
    private int lastPlayerID = 0;

    //Move 
    private float charSpaceX = 60;
    private float charSpaceY = 0;

    //Symbol
    private float symbolSpaceX = 50;
    private float symbolSpaceY = 13;
    private int symbolH = 102;
    private int symbolW = 102;
    private int mSymbolKind = 0;
    private float mOpentimer = 0;
    private float mClosetimer = 0;
    /// <summary>
    /// If the scroll bar was at or above this value before a partner's message arrived, the view
    /// follows it to the bottom; below it, the view stays where it is.
    /// </summary>
    private float mScrollBarMove = 0.98f;

    private Font mFont;
    //MoveBox Collider
    private float boxCenterX = 325;
    /// <summary>
    /// Never assigned, so every row collider is centred at (325, 0).
    /// </summary>
    private float boxCenterY;

    private int nameH = 410;
    private float symbolX = 790;
    private float nameX = 800;
    private float contentX = 790;
    private float headX = 850;

    private float namePosX = 50;
    private float namePosY = 38;

    private int headH = 88;
    private int headW = 88;

    //FindScrollSpring;
    private int calValue = 500;
    /// <summary>
    /// Total row height at which Spring turns on scrolling; Spring's comment traces when four
    /// one-line messages reach it.
    /// </summary>
    private float scrollValue = 412;
    /// <summary>
    /// Running height of the rows added since the last Clear, including 20 units of gap per row.
    /// </summary>
    private float totalPosY = 0;
    /// <summary>
    /// Set once the rows outgrow scrollValue. The scroll view, scroll bar, auto-scroll and
    /// new-message button act only while it is true, and Clear resets it.
    /// </summary>
    private bool bSpring = false;

    //UI ReDog
    private bool bClose = false;
    /// <summary>
    /// Raised through OPEN and consumed by Update, which clears it when the open animation is done.
    /// </summary>
    private bool bOpen = false;

    /// <summary>
    /// While true, addTime shows the partner's saved timestamps in order instead of the current
    /// server time. CheckAddTimeInfo sets it during a replay.
    /// </summary>
    private bool bLoadTime = false;
    private bool bReTable = false;
    /// <summary>
    /// False while new rows are still being created; true once id has wrapped, after which rows in
    /// ItemList are refilled in place.
    /// </summary>
    private bool bMaxCount = false;
    /// <summary>
    /// Asks LateUpdate to set the scroll bar to 1 once the table component is disabled.
    /// </summary>
    private bool bMoveDown = false;
    //Timer
    private float mTableTimer = 0;
    //Structure
    private struct sPlayerInfo
    {
        /// <summary>
        /// Per-partner record kept in playerInfo. lastValue is the scroll bar value to restore when
        /// that partner is shown again.
        /// </summary>
        public int playerID;
        public float lastValue;
        public bool spring;
        public int lastID;

        public sPlayerInfo(int id, float value, bool vSpring, int vLastID)
        {
            playerID = id;
            lastValue = value;
            spring = vSpring;
            lastID = vLastID;
        }
    }
    /// <summary>
    /// One saved timestamp for a partner. bLoad marks whether the current replay has already shown
    /// it, so each stored time is used once per rebuild.
    /// </summary>
    private struct sTimeInfoCommnet
    {
        public bool bLoad;
        public string time;

        public sTimeInfoCommnet(string vTime, bool vLoad = false)
        {
            bLoad = vLoad;
            time = vTime;
        }
    }
    /// <summary>
    /// Timestamps for one partner. Info is a reference-type list, so adding to or assigning into
    /// mTimeInfo[i].Info changes the stored data even though mTimeInfo[i] returns a copy of the
    /// struct.
    /// </summary>
    private struct sTimeInfo
    {
        public int playerID;
        public List<sTimeInfoCommnet> Info;
        public sTimeInfo(int vPlayerID)
        {
            playerID = vPlayerID;
            Info = new List<sTimeInfoCommnet>();
        }
    }

    //Info
    private List<sPlayerInfo> playerInfo = new List<sPlayerInfo>();
    /// <summary>
    /// One entry per partner ever shown, added by SetPlayerID and never removed here.
    /// </summary>
    private List<sTimeInfo> mTimeInfo = new List<sTimeInfo>();
    /// <summary>
    /// Info components of the rows currently shown. Clear destroys their GameObjects, so this list
    /// decides which rows are torn down.
    /// </summary>
    private List<OUIChatWindowsPrivateInfo> chatInfo = new List<OUIChatWindowsPrivateInfo>();
    private List<GameObject> ItemList = new List<GameObject>();
    //UI
    private GameObject mPanel_Window;
    private GameObject mPanel_ScrollBar;
    private GameObject mPanel_NewMsg;
    private GameObject mPanel_Tabel;
    private GameObject mPanel;
    private UITable mTable;
    private UIScrollBar mScrollBar;
    private GameObject contectItem;
    private GameObject symbolItem;
    private GameObject mItem;


    private bool mStartCheckWidget = false;
    #endregion

    #region //Property
    private TUI_ChatWindows UI
    {
        get { return GetUI(); }
    }

    public bool OPEN
    {
        // Update reads this flag next frame to play the open animation.
        set { bOpen = value; }
        get { return bOpen; }
    }

    public bool CLOSE
    {
        set { bClose = value; }
    }

    public int PlayerID
    {
        get { return mPlayerID; }
        // Assigning a partner is not a plain store: SetPlayerID rebuilds the whole pane for that
        // partner.
        set { SetPlayerID(value); }
    }
    public bool ReTable
    {
        // Asks Update to call mTable.Reposition after a 0.7 second delay.
        set { bReTable = value; }
    }

    public GameObject Panel_NewMsg
    {
        get { return mPanel_NewMsg; }
    }

    public GameObject Panel_ScrollBar
    {
        get { return mPanel_ScrollBar; }
    }
    #endregion

    #region //FunctionStart
    /// <summary>
    /// Looks up the pane's widgets by fixed hierarchy paths under the chat window UI. Every other
    /// method uses these references, so a changed path breaks the whole class. The scroll bar and
    /// new-message button start hidden until Spring or SetPlayerID shows them.
    /// </summary>
    protected override void Awake()
    {

        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        ui = GameInfo.UIMgr.GetUI(eUI.ChatWindows);

        mPanel_Window = ui.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow");

        mPanel_ScrollBar = ui.FindChild("Panel_ChatWindows/Container/Panel_Private/PrivateScrollBar");

        mPanel = ui.FindChild("Panel_ChatWindows");

        mPanel_Tabel = ui.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow/Table");

        mTable = mPanel_Tabel.GetComponent<UITable>();

        mScrollBar = mPanel_ScrollBar.GetComponent<UIScrollBar>();

        mPanel_ScrollBar.SetActive(false);

        contectItem = ui.FindChild("Panel_ChatWindows/Container/ChatItem");

        symbolItem = ui.FindChild("Panel_ChatWindows/Container/SymbolItem");

        mPanel_NewMsg = ui.FindChild("Panel_ChatWindows/Container/Panel_Private/NewMsgButton");
        // Clicking the new-message button runs SlideToBottom.
        ui.OnUIClick(mPanel_NewMsg, SlideToBottom,null);
        mPanel_NewMsg.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45139);
        mPanel_NewMsg.SetActive(false);
        
        bMoveDown = false;

        mItem = ui.FindChild("Panel_ChatWindows/Container/Item");
        ItemList = new List<GameObject>();
    }

    public void setFont(Font vFont)
    { mFont = vFont; }

    private TUI_ChatWindows GetUI()
    {
        return (TUI_ChatWindows)this.ui;
    }

    //Add Chat Msg
    private void SendMsg(rChatItem vChat)
    {
        // Adds a text message as one row. The scroll value is captured first because building the
        // row and repositioning the table can change it, and the auto-scroll choice below must use
        // the position before the message.
        float tempValue = mScrollBar.value;
        //Create
        if (!bMaxCount)
        {
            //New
            GameObject Ob = new GameObject();
            Ob.transform.parent = mPanel_Tabel.transform;
            Ob.name = id.ToString();
            Ob.transform.localPosition = Vector3.zero;
            Ob.transform.localScale = Vector3.one;
            // The row is appended at index id; ItemList starts empty after Clear and both grow
            // together, so ItemList[id] below is this Ob.
            ItemList.Add(Ob);
            //Base
            GameObject cItem = Instantiate(mItem) as GameObject;
            // In create mode the helpers get the "Chat" child cItem, so they look up names without
            // the "Chat/" prefix. In reuse mode they get the row and add the prefix.
            cItem.transform.parent = Ob.transform;
            cItem.transform.localPosition = Vector3.zero;
            cItem.transform.localScale = new Vector3(1, 1, 1);
            cItem.name = "Chat";

            //Active
            CreateMsgItem(Ob);
            //Part1 name
            AddPlayerName(cItem, vChat);
            //Part2 content
            AddMessage(cItem, vChat);
            //Part3 head
            AddHead(cItem, vChat);

            //!!!MoveBox Collider
            BoxCollider Box = Ob.AddComponent<BoxCollider>();
            Box.center = new Vector3(boxCenterX, boxCenterY, 0);
            Box.size = new Vector3(960, 811, 0);

            OUIChatWindowsPrivateInfo vInfo = ItemList[id].gameObject.AddComponent<OUIChatWindowsPrivateInfo>();
            vInfo.PlayerID = vChat.PlayerID1;
            vInfo.Name = vChat.Name1;
            vInfo.Text = vChat.Text;
            chatInfo.Add(vInfo);
        }
        else
        {
            //Part1 name
            CreateMsgItem(ItemList[id].gameObject);
            // Reuse mode fills the existing row whose id the ring counter has reached, overwriting
            // its previous message.
            AddPlayerName(ItemList[id].gameObject, vChat);
            //Part2 content
            AddMessage(ItemList[id].gameObject, vChat);
            //Part3 head
            AddHead(ItemList[id].gameObject, vChat);

            // Setting the parent to this.transform and then back to the table makes Unity re-add
            // the row as the last child of the table.
            ItemList[id].gameObject.transform.parent = this.transform;
            ItemList[id].gameObject.transform.parent = mPanel_Tabel.transform;

            OUIChatWindowsPrivateInfo vInfo = ItemList[id].gameObject.GetComponent<OUIChatWindowsPrivateInfo>();
            vInfo.PlayerID = vChat.PlayerID1;
            vInfo.Name = vChat.Name1;
            vInfo.Text = vChat.Text;
            chatInfo.Add(vInfo);
        }
        // The table re-lays out its rows on its next update.
        mTable.repositionNow = true;

        //Spring
        if (!bSpring)
        {
            // Row height for Spring is the content label height plus 46, at least 88. Offset 5 is
            // added when the label is taller than one 26-unit line. Example: height 26 gives 72,
            // raised to 88, offset 0; height 52 gives 98 plus offset 5.
            float space = ItemList[id].transform.FindChild("Chat/content").GetComponent<UILabel>().height;
            float compare = space + 46;

            if (compare < 88)
            {
                compare = 88;
            }

            float offset = 0;
            if ((space / 26) > 1)
            {
                offset = 5;
            }

            Spring(compare, offset, vChat.PlayerID1);
        }
        else
        {
            // Once scrolling is on, the sender's own messages always scroll to the bottom. A
            // partner's message does so only if the view was already at or past mScrollBarMove.
            if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown = true;
            }
            else
            {
                if (tempValue < mScrollBarMove)
                {
                }
                else
                {
                    bMoveDown = true;
                }
            }
        }

        // With maxCount 30, the message that used id 30 sets id to 31, which wraps to 0 and
        // switches on reuse mode.
        id++;
        if (id > maxCount)
        {
            id = 0;
            bMaxCount = true;
        }

    }

    /// <summary>
    /// Runs after Update, so the scroll value set here is not overwritten by this frame's table
    /// work.
    /// </summary>
    private void LateUpdate()
    {
        if (bMoveDown)
        {
            // The jump to the bottom waits until mTable.enabled is false, so it is not applied in
            // the same frame as repositionNow.
            if (mTable.enabled == false)
            {
                mScrollBar.value = 1;
                bMoveDown = false;
            }
        }
        // Checked again after the first block, so the button updates in the same frame the jump
        // finishes. A value of exactly 0.99 hides the button because the first branch wins.
        if (!bMoveDown)
        {
            if (mScrollBar.value >= 0.99f && bSpring)
            {
                mPanel_NewMsg.SetActive(false);
            }
            else if (mScrollBar.value <= 0.99f && bSpring)
            {
                mPanel_NewMsg.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Runs three timed actions, each with its own timer that is reset while its flag is off, and
    /// then tries to enable the UI widget.
    /// </summary>
    private void Update()
    {

        //Close Tween
        if (bClose)
        {
            mClosetimer += Time.deltaTime;
            if (mClosetimer >= 0.4f)
            {
                // After 0.4 seconds the panel is moved off screen to x = 20000 and its scale is
                // restored, instead of being deactivated.
                mPanel.transform.localPosition = new Vector3(20000, 0, 0);
                TweenScale.Begin(mPanel, 0.01f, new Vector3(1, 1, 1));
                TweenPosition.Begin(mPanel, 0.01f, new Vector3(20000, 0, 0));
                mClosetimer = 0;
                bClose = false;
            }
        }
        else
        {
            mClosetimer = 0;
        }

        //Open 
        if (bOpen)
        {
            // On the window's first opening the panel snaps straight to (-235, 0) with no
            // animation.
            if (UI.FirstOpen)
            {
                mPanel.transform.localPosition = new Vector3(-235, 0, 0);
                mStartCheckWidget = true;
                bOpen = false;
                UI.FirstOpen = false;
            }
            else
            {
                // Until 0.02 seconds have passed, the panel is held at zero scale at (-480, -300)
                // every frame. It then grows to full size and moves to (-235, 0) over 0.2 seconds.
                TweenScale.Begin(mPanel, 0.01f, new Vector3(0, 0, 0));
                mPanel.transform.localPosition = new Vector3(-480, -300, 0);
                mOpentimer += Time.deltaTime;
                if (mOpentimer >= 0.02f)
                {
                    TweenScale.Begin(mPanel, 0.2f, new Vector3(1, 1, 1));
                    TweenPosition.Begin(mPanel, 0.2f, new Vector3(-235, 0, 0));
                    mOpentimer = 0;
                    bOpen = false;
                    mStartCheckWidget = true;
                }
            }
        }
        else
        {
            mOpentimer = 0;
        }

        //ReTable
        if (bReTable)
        {
            mTableTimer += Time.deltaTime;
            if (mTableTimer >= 0.7f)
            {
                // Repositions once, 0.7 seconds after ReTable was raised.
                mTable.Reposition();
                bReTable = false;
                mTableTimer = 0;
            }
        }
        else
        {
            mTableTimer = 0;
        }

        CheckWidgetOpen();
    }

    /// <summary>
    /// Same row pattern as SendMsg, for a symbol message; num holds the two digits after '@'. The
    /// scroll value is captured before building and passed to CreateSymbol, which makes the scroll
    /// choices.
    /// </summary>
    private void sendSymbol(rChatItem vChat, string num)
    {
        //Create
        float tempValue = mScrollBar.value;
        if (!bMaxCount)
        {
            //Add Item
            GameObject Ob = new GameObject();
            Ob.transform.parent = mPanel_Tabel.transform;
            Ob.name = id.ToString();
            Ob.transform.localPosition = Vector3.zero;
            Ob.transform.localScale = Vector3.one;
            ItemList.Add(Ob);
            GameObject cItem = Instantiate(mItem) as GameObject;
            cItem.transform.parent = Ob.transform;
            cItem.transform.localPosition = Vector3.zero;
            cItem.transform.localScale = new Vector3(1, 1, 1);
            cItem.name = "Chat";

            //Active
            CreateSymbolItem(Ob);
            //Part1 head
            AddHead(cItem, vChat);
            //Part2 name and symbol
            AddPlayerName(cItem, vChat);
            // CreateSymbol also sets the table to reposition and feeds Spring, so this method has
            // no spring block of its own.
            CreateSymbol(Ob, num, vChat, tempValue);

            //!!!MoveBox Collider
            BoxCollider Box = Ob.AddComponent<BoxCollider>();
            Box.center = new Vector3(boxCenterX, boxCenterY, 0);
            Box.size = new Vector3(960, 811, 0);


            OUIChatWindowsPrivateInfo vInfo = ItemList[id].gameObject.AddComponent<OUIChatWindowsPrivateInfo>();
            vInfo.PlayerID = vChat.PlayerID1;
            vInfo.Name = vChat.Name1;
            vInfo.Symbol = vChat.Text.ToString();
            chatInfo.Add(vInfo);
        }
        else
        {
            //Part1 symbol
            CreateSymbolItem((ItemList[id].gameObject));
            CreateSymbol(ItemList[id].gameObject, num, vChat, tempValue);
            //Part2 head
            AddHead(ItemList[id].gameObject, vChat);
            //Part3 name
            AddPlayerName(ItemList[id].gameObject, vChat);
            // Moves the reused row to the end of the table's children, as in SendMsg.
            ItemList[id].transform.parent = this.transform;
            ItemList[id].transform.parent = mPanel_Tabel.transform;

            OUIChatWindowsPrivateInfo vInfo = ItemList[id].gameObject.GetComponent<OUIChatWindowsPrivateInfo>();
            vInfo.PlayerID = vChat.PlayerID1;
            vInfo.Name = vChat.Name1;
            vInfo.Symbol = vChat.Text.ToString();
            chatInfo.Add(vInfo);
        }

        id++;
        if (id > maxCount)
        {
            bMaxCount = true;
            id = 0;
        }
    }

    /// <summary>
    /// Adds a row's height to totalPosY and turns on scrolling once the total reaches scrollValue.
    /// Example with one-line messages, 88 per row plus 20 gap: totals before each check are 88,
    /// 196, 304, 412, so the fourth message turns scrolling on. vID is not used in the body.
    /// </summary>
    private void Spring(float space, float vDeviation, int vID)
    {
        totalPosY += space + vDeviation;


        if (totalPosY >= scrollValue && !bSpring)
        {
            bSpring = true;
        }
        // Runs on every call once bSpring is set, not only the first time, so the message that
        // crosses the threshold also scrolls to the bottom.
        if (bSpring)
        {
            ui.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow").GetComponent<UIScrollView>().enabled = true;
            mPanel_ScrollBar.SetActive(true);
            bMoveDown = true;
        }

        totalPosY += 20;

    }

    private void AddHead(GameObject vObj, rChatItem vChat)
    {
        // Prefix for child lookups: empty when the caller passes the Chat child (create mode),
        // "Chat/" when it passes the whole row (reuse mode).
        string Closered = string.Empty;
        if (bMaxCount)
        {
            Closered = "Chat/";
        }
        GameObject HeadIcon = vObj.transform.FindChild(Closered + "Icon").gameObject;
        // The local player's own messages put the head icon on the right at headX; others keep it
        // at the row's origin.
        if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
        {
            HeadIcon.transform.localPosition = new Vector3(headX, 0, 0);
        }
        else
        {
            HeadIcon.transform.localPosition = Vector3.zero;
        }
        // VIP levels below 3 hide the border; CheckVipBox picks the border for higher levels.
        if (vChat.VIPLevel < 3)
        {
            vObj.transform.FindChild(Closered + "Icon/VipBox").gameObject.SetActive(false);
        }
        else
        {
            CheckVipBox(vObj, vChat.VIPLevel);
        }

        UISprite Frame = vObj.transform.FindChild(Closered + "Icon/Frame").GetComponent<UISprite>();

        UITexture BG = vObj.transform.FindChild(Closered + "Icon/Texture").GetComponent<UITexture>();
        // The head picture and its click collider are both set to 88 by 88.
        BG.width = headW;
        BG.height = headH;


        BoxCollider Collider = vObj.transform.FindChild(Closered + "Icon/Texture").GetComponent<BoxCollider>();
        Collider.size = new Vector3(headW, headH, 0);

        UISprite Bg = vObj.transform.FindChild(Closered + "Icon/Background").GetComponent<UISprite>();

        // An OUISymbol is added on the first call only; a reused row keeps its existing one and
        // drops the previous sender's picture load.
        OUISymbol mOUI = HeadIcon.GetComponent<OUISymbol>();
        if (mOUI == null)
        {
            mOUI = HeadIcon.AddComponent<OUISymbol>();
        }
        mOUI.StopPic();
        mOUI.UI = UI;
        mOUI.LoadHeadPic(vChat.PlayerID1, false);
    }

    /// <summary>
    /// The name is written as "[name]:". The local player's name is right-pivoted at x 800; a
    /// partner's name is left-pivoted at x 50.
    /// </summary>
    private void AddPlayerName(GameObject vObj, rChatItem vChat)
    {
        string Closered = string.Empty;
        if (bMaxCount)
        {
            Closered = "Chat/";
        }
        UILabel mName = vObj.transform.FindChild(Closered + "name").GetComponent<UILabel>();
        mName.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mName.fontSize = nameFontSize;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            namePosX = nameX;
            mName.pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            namePosX = 50;
            mName.pivot = UIWidget.Pivot.TopLeft;
        }
        mName.text = "[" + vChat.Name1 + "]:";
        mName.transform.localPosition = new Vector3(namePosX, namePosY, 0);
        // The collider is sized from the label width as it is before the own-message width of 410
        // below is applied.
        BoxCollider Collider = vObj.transform.FindChild(Closered + "name").GetComponent<BoxCollider>();
        Collider.size = new Vector3(mName.width, 26, 0);
        Collider.center = new Vector3(30, -10, 0);

        if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
        {
            mName.width = nameH;
        }
    }

    private void AddMessage(GameObject vObj, rChatItem vChat)
    {
        string Closered = string.Empty;
        if (bMaxCount)
        {
            Closered = "Chat/";
        }
        UILabel mContent = vObj.transform.FindChild(Closered + "content").GetComponent<UILabel>();
        UISprite mBackground = vObj.transform.FindChild(Closered + "content/background").GetComponent<UISprite>();

        // The partner id passed to addTime is the other party: PlayerID2 when the local player
        // sent the message, otherwise the sender. This makes both directions share one timestamp
        // list.
        int vTemp = 0;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            vTemp = vChat.PlayerID2;
        }
        else
        {
            vTemp = vChat.PlayerID1;
        }

        GameObject tTime = addTime(mContent.gameObject, vTemp);
        mContent.bitmapFont = GameInfo.GameMgr.Word_Chinese01;


        //Replace \n
        char[] temp = vChat.Text.ToCharArray();
        mContent.text = string.Empty;
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i] == '\n')
            {
                temp[i] = ';';
            }
            mContent.text += temp[i];
        }

        // Visible text width, capped at the label width; it places the time label next to the
        // text.
        int numWidth = CalStringWidth(mContent.text, mContent.width);


        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mContent.pivot = UIWidget.Pivot.TopRight;
            tTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            // Own multi-line messages switch to left alignment inside the right-pivoted label.
            if (mContent.height > 26)
            {
                mContent.alignment = NGUIText.Alignment.Left;
            }
            charSpaceX = contentX;
            // The time label sits 20 units beyond the text, toward the centre. It moves down 23
            // per 26-unit line using integer division: a 52-tall label gives y = -46.
            tTime.transform.localPosition = new Vector3(-numWidth - 20, -(mContent.height / 26) * 23, 0);
        }
        else
        {
            tTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
            charSpaceX = 60;
            mContent.pivot = UIWidget.Pivot.TopLeft;
            tTime.transform.localPosition = new Vector3(numWidth + 20, -(mContent.height / 26) * 23, 0);
        }
        mContent.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0);


        //Alpha
        mBackground.type = UIBasicSprite.Type.Sliced;
        mBackground.name = "background";

        //标准 ，字宽+25(前后边距12.5),字高+14(上下边距7)
        mBackground.width = CalStringWidth(mContent.text, mContent.width, true);

        // The bubble is 14 taller than the text. Its width comes from the padded CalStringWidth.
        mBackground.height = mContent.height + 14;

        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mBackground.spriteName = "GreenBubble";
            mBackground.pivot = UIWidget.Pivot.TopRight;
            mBackground.transform.localPosition = new Vector3(10, 5, 0);
        }
        else
        {
            mBackground.spriteName = "WhiteBubble26";
            mBackground.pivot = UIWidget.Pivot.TopLeft;
            mBackground.transform.localPosition = new Vector3(-10, 5, 0);
        }

        // Depth -1 draws the bubble below the content text.
        mBackground.depth = -1;
    }

    //range under just about char,the vAdd set up true use in still set back;
    private int CalStringWidth(string vContent, int range, bool vAdd = false)
    {
        // Measures vContent in mFont at size 26 with IMGUI and caps the result at range. With vAdd
        // the result is padded: measured 120 with range 400 gives 145, and anything at or over 400
        // gives 415. Without vAdd these give 120 and 400.
        GUIStyle ShowText = new GUIStyle();
        ShowText.font = mFont;
        ShowText.fontSize = 26;
        Vector2 num = ShowText.CalcSize(new GUIContent(vContent));
        int NumWidth = 0;
        if (vAdd)
        {

            if (num.x >= range)
            {
                NumWidth = range + 15;
            }
            else
            {
                NumWidth = (int)num.x + 25;
            }
        }
        else
        {
            if (num.x >= range)
            {
                NumWidth = range;
            }
            else
            {
                NumWidth = (int)num.x;
            }
        }
        return NumWidth;
    }

    /// <summary>
    /// Returns the "time" child of vBase after setting its text. A live message gets the current
    /// server time as HH:mm, which is stored in the partner's list only if that partner already has
    /// a list.
    /// </summary>
    private GameObject addTime(GameObject vBase, int vPlayerID)
    {
        GameObject vMessage = vBase.transform.FindChild("time").gameObject;
        UILabel vLabel = vMessage.GetComponent<UILabel>();

        if (!bLoadTime)
        {
            vLabel.text = GameInfo.GameMgr.ServerTime.ToString("HH:mm");

            for (int i = 0; i < mTimeInfo.Count; i++)
            {
                if (mTimeInfo[i].playerID == vPlayerID)
                {
                    sTimeInfoCommnet temp = new sTimeInfoCommnet(vLabel.text, false);
                    mTimeInfo[i].Info.Add(temp);

                }
            }
        }
        else
        {
            // During a replay each call takes the first stored time not yet marked loaded and
            // marks it. Using the last entry ends the replay, so later live messages get fresh
            // times.
            for (int i = 0; i < mTimeInfo.Count; i++)
            {
                if (mTimeInfo[i].playerID == vPlayerID)
                {
                    for (int j = 0; j < mTimeInfo[i].Info.Count; j++)
                    {
                        if (!mTimeInfo[i].Info[j].bLoad)
                        {
                            vLabel.text = mTimeInfo[i].Info[j].time;
                            mTimeInfo[i].Info[j] = new sTimeInfoCommnet(vLabel.text, true);

                            if (j == (mTimeInfo[i].Info.Count - 1))
                            {
                                bLoadTime = false;
                            }
                            break;
                        }
                    }
                }
            }



        }


        return vMessage;
    }
    //For Participate
    public void AddMsg(rChatItem vChat)
    {
        // The private red dot is raised for any incoming message whenever tab 2 is not showing.
        // This check comes before the partner filter, so it also fires for other partners and
        // during replays.
        if (UI.Tag != 2)
        {
            UI.PriReddogVisible = true;
        }

		if (!CheckNeedAdd (vChat)) 
		{
			return;
		}

        if (CheckIsSymbol(vChat.Text))
        {
            char[] temp = vChat.Text.ToCharArray();
            string tempValue = temp[1].ToString() + temp[2].ToString();
            sendSymbol(vChat, tempValue);
        }
        else
        {
            SendMsg(vChat);
        }

    }
    
    /// <summary>
    /// True when the message belongs to the open conversation: sent by the local player to
    /// mPlayerID, or sent by mPlayerID.
    /// </summary>
    bool CheckNeedAdd(rChatItem vChat)
    {
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            if (vChat.PlayerID2 == mPlayerID)
            {
                return true;
            }
        }
        else
        {
            if (vChat.PlayerID1 == mPlayerID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Switches the pane to another partner. The order matters: new partners are recorded, Clear
    /// saves the previous partner's scroll value and wipes the rows, then the history is replayed.
    /// lastPlayerID changes only at the end, so Clear still sees the old partner.
    /// </summary>
    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
        bLoadTime = false;
        // A first-time partner is stored with the scroll value from before Clear. Its bMoveDown
        // below still sends it to the bottom.
        bool vNewPlayer = CheckAddPlayer(vPlayerID);
        if (vNewPlayer)
        {
            //Record Info
            sPlayerInfo pInfo = new sPlayerInfo(vPlayerID, mScrollBar.value, bSpring, id);
            playerInfo.Add(pInfo);
        }
        // For a known partner with saved times, CheckAddTimeInfo sets bLoadTime so the replay
        // reuses those times.
        if (CheckAddTimeInfo(vPlayerID))
        {
            //Record Info
            sTimeInfo pInfo = new sTimeInfo(vPlayerID);
            mTimeInfo.Add(pInfo);
        }

        Clear();


        // Replays the chat manager's private history in order through AddMsg, so rows, symbols,
        // spring state and timestamps are rebuilt exactly as for live messages.
        for (int i = 0; i < GameInfo.ChatMgr.PrivateList.Count; i++)
        {
            rChatItem vChatItem = GameInfo.ChatMgr.PrivateList[i];


            if (!CheckNeedAdd(vChatItem))
            {
                continue;
            }

            AddMsg(vChatItem);
        }

        // The saved scroll value only matters if the replay filled enough rows to turn on
        // scrolling; otherwise the button stays hidden.
        if (bSpring)
        {
            for (int i = 0; i < playerInfo.Count; i++)
            {
                if (mPlayerID == playerInfo[i].playerID)
                {
                    mScrollBar.value = playerInfo[i].lastValue;
                    // A contact shown before keeps its saved place; a new one still moves down.
                    bMoveDown = vNewPlayer;



                    if (mScrollBar.value <= 0.99f)
                    {
                        mPanel_NewMsg.SetActive(true);
                    }
                }
            }

        }
        else
        {
            mPanel_NewMsg.SetActive(false);
        }

        lastPlayerID = vPlayerID;
    }

    /// <summary>
    /// Removes every row and resets layout state. It first saves the scroll value of lastPlayerID,
    /// so calling it after lastPlayerID changes would save the value under the wrong partner.
    /// </summary>
    public void Clear()
    {
        //Clear
        for (int i = 0; i < chatInfo.Count; i++)
        {
            OUIChatWindowsPrivateInfo vInfo = chatInfo[i];
            // A row already destroyed compares equal to null in Unity and is skipped.
            if (vInfo == null)
            {
                continue;
            }
            DestroyImmediate(vInfo.gameObject);
        }

        //保存当前位置
        for (int i = 0; i < playerInfo.Count; i++)
        {
            if (lastPlayerID == playerInfo[i].playerID)
            {
                // The list holds structs, so the record is replaced whole rather than edited in
                // place.
                playerInfo[i] = new sPlayerInfo(lastPlayerID, mScrollBar.value, bSpring, id);
            }
        }


        chatInfo.Clear();


        ItemList.Clear();

        // Resets the ring counter, height total and reuse mode, so the next message builds a fresh
        // row at id 0.
        id = 0;
        totalPosY = 0;
        bMaxCount = false;
        bSpring = false;
        ui.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow").GetComponent<UIScrollView>().enabled = false;
        mScrollBar.value = 0;
        mPanel_ScrollBar.SetActive(false);


        // Marks the previous partner's timestamps as unused again, ready for the next time that
        // partner is replayed.
        ReSetTimeInfo();
    }

    /// <summary>
    /// True if vPlayerID has no entry in playerInfo yet.
    /// </summary>
    private bool CheckAddPlayer(int vPlayerID)
    {
        for (int i = 0; i < playerInfo.Count; i++)
        {
            if (playerInfo[i].playerID == vPlayerID)
            {
                return false;
            }
        }
        return true;
    }
    private void SlideToBottom(object vObject)
    {
        // Button handler: jumps to the newest message and hides the button.
        mScrollBar.value = 1;
        mPanel_NewMsg.SetActive(false);
    }

    private bool CheckIsSymbol(string vContent)
    {
        char[] temp = vContent.ToCharArray();
        if (temp.Length == 4 || temp.Length == 3)
        {
            //@ Number and Time,
            for (int i = 1; i < temp.Length; i++)
            {
                // Every character after the first must be a digit, so the int.Parse calls below
                // cannot fail.
                if (temp[i] < '0' || temp[i] > '9')
                {
                    return false;
                }
            }

            if (temp[0] == '@')
            {
                int NumTemp = int.Parse(temp[1].ToString());
                int NumTemp2 = int.Parse(temp[2].ToString());
                int SymbolKind = 0;
                if (temp.Length == 4)
                {
                    SymbolKind = int.Parse(temp[3].ToString());
                }
                if (SymbolKind != 1 && SymbolKind != 0)
                {
                    return false;
                }
                //Number Bound
                if (NumTemp <= 1 && NumTemp >= 0 && NumTemp2 <= 9 && NumTemp2 >= 0)
                {
                    // As a side effect, a passing check stores the kind in mSymbolKind, which
                    // CreateSymbol reads for the atlas and sprite prefix. A three-character symbol
                    // resets it to 0.
                    if (temp.Length == 4)
                    {
                        mSymbolKind = SymbolKind;
                    }
                    else
                    {
                        mSymbolKind = 0;
                    }

                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True if the partner has no timestamp list yet. For a known partner with stored times it also
    /// turns on bLoadTime.
    /// </summary>
    private bool CheckAddTimeInfo(int vPlayerID)
    {
        for (int i = 0; i < mTimeInfo.Count; i++)
        {
            if (mTimeInfo[i].playerID == vPlayerID)
            {
                if (mTimeInfo[i].Info.Count > 0)
                {
                    bLoadTime = true;
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Clears the bLoad mark on each of lastPlayerID's stored times.
    /// </summary>
    private void ReSetTimeInfo()
    {
        for (int i = 0; i < mTimeInfo.Count; i++)
        {
            if (mTimeInfo[i].playerID == lastPlayerID)
            {
                for (int j = 0; j < mTimeInfo[i].Info.Count; j++)
                {
                    string time = mTimeInfo[i].Info[j].time;
                    mTimeInfo[i].Info[j] = new sTimeInfoCommnet(time, false);
                }
            }
        }


    }
    //UI ACTIVE
    private void CreateMsgItem(GameObject vObj)
    {
        // Sets up a row for text: name, head icon and bubble shown, symbol sprite hidden. The VIP
        // border starts hidden and AddHead decides whether to show it.
        vObj.transform.FindChild("Chat/name").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/sprite").gameObject.SetActive(false);
        vObj.transform.FindChild("Chat/Icon").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/content").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/text").gameObject.SetActive(false);
        vObj.transform.FindChild("Chat/Icon/VipBox").gameObject.SetActive(false);
    }

    private void CreateSymbolItem(GameObject vObj)
    {
        // Sets up a row for a symbol: the sprite is shown and the text bubble hidden.
        vObj.transform.FindChild("Chat/name").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/sprite").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/Icon").gameObject.SetActive(true);
        vObj.transform.FindChild("Chat/content").gameObject.SetActive(false);
        vObj.transform.FindChild("Chat/text").gameObject.SetActive(false);
        vObj.transform.FindChild("Chat/Icon/VipBox").gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the symbol sprite and its time label, then runs the same spring and auto-scroll logic
    /// as SendMsg. vValue is the scroll value from before the row was added.
    /// </summary>
    private void CreateSymbol(GameObject vObj, string vNum, rChatItem vChat, float vValue)
    {
        UISprite Symbol = vObj.transform.FindChild("Chat/sprite").GetComponent<UISprite>();

        // mSymbolKind (0 or 1) selects both the atlas and the sprite name prefix, and vNum
        // completes the name.
        Symbol.atlas = UI.Sp_Atlas[mSymbolKind].atlas;
        Symbol.spriteName = Const_Chat.SymbolName[mSymbolKind] + vNum;
        Symbol.width = symbolW;
        Symbol.height = symbolH;
        int vTemp = 0;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            vTemp = vChat.PlayerID2;
        }
        else
        {
            vTemp = vChat.PlayerID1;
        }

        GameObject tTime = addTime(Symbol.gameObject, vTemp);

        int width = Symbol.width;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            Symbol.pivot = UIWidget.Pivot.TopRight;
            symbolSpaceX = symbolX;
            tTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            // For own messages the time label sits at minus the sprite width, to the left of the
            // right-pivoted sprite. It is always placed 10 units above the sprite's bottom edge.
            width = -width;
        }
        else
        {
            symbolSpaceX = 50;
            Symbol.pivot = UIWidget.Pivot.TopLeft;
            tTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }

        Symbol.transform.localPosition = new Vector3(symbolSpaceX, symbolSpaceY, 0);
        tTime.transform.localPosition = new Vector3(width, -Symbol.height + 10);



        mTable.repositionNow = true;
        //Spring
        if (!bSpring)
        {
            // A symbol row counts as its 102 height plus 26, with a fixed 5 offset: 133 per row
            // before Spring adds the 20 gap.
            float space = Symbol.height + 26;
            Spring(space, 5, vChat.PlayerID1);
        }
        else
        {
            if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown = true;
            }
            else
            {
                if (vValue < mScrollBarMove)
                {
                }
                else
                {
                    bMoveDown = true;
                }
            }
        }
    }
    private void CheckVipBox(GameObject vObj, int vVipLevel)
    {
        string Closered = string.Empty;
        if (bMaxCount)
        {
            Closered = "Chat/";
        }
        vObj.transform.FindChild(Closered + "Icon/VipBox").gameObject.SetActive(true);
        // Levels 3 to 5 pick silver, gold or diamond. A level above 5 shows the border with
        // whatever sprite it already has.
        switch (vVipLevel)
        {
            case 3:
                vObj.transform.FindChild(Closered + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Silver";
                break;
            case 4:
                vObj.transform.FindChild(Closered + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Gold";
                break;
            case 5:
                vObj.transform.FindChild(Closered + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Diamond";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns on the window's UI widget and its per-update anchors once after an open. It waits for
    /// a pending open, a present and disabled widget, and the panel exactly at the open position.
    /// </summary>
    private void CheckWidgetOpen()
    {
        if (UI.UiWidget == null)
        {
            return;
        }
        if (UI.UiWidget.enabled)
        {
            return;
        }
        if (!mStartCheckWidget)
        {
            return;
        }
        // Exact comparison with -235: the first-open snap sets this value directly, and the open
        // tween moves the panel to it.
        if (mPanel.transform.localPosition.x != -235)
        {
            return;
        }
        UI.UiWidget.enabled = true;
        UI.UiWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;

        mStartCheckWidget = false;
    }
    #endregion
}
