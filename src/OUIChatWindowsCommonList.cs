/*
 * Shows two chat windows, index 0 and 1 for channel IDs 1 and 2, as tables of message rows that
 * become a ring of 61 reused slots once full. AddMsg sends each incoming item down one of three
 * paths: an emoticon code goes to sendSymbol, a player message goes to SendMsg, and a system
 * message goes to both windows. Each slot is built once from the Item template. SetItemList
 * registers its children and components in per-window parallel lists indexed by slot number. After
 * that, the Set*Item methods switch which children show, and the Add* methods fill them. Spring
 * adds up content height until the window overflows, then turns on scrolling. LateUpdate and
 * Update then snap to the bottom, toggle the new-message hint and run delayed table repositions.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIChatWindowsCommonList : OUIBaseList
{
    /// <summary>
    /// Highest slot index per window: id runs 0..60, so each window holds 61 rows before the oldest
    /// slot is reused.
    /// </summary>
    private int maxCount = 60;

    /// <summary>
    /// Per-window index of the slot the next message will fill; it is also the index into every
    /// list in mChatObject and mChatTotalList.
    /// </summary>
    private int[] id = new int[2];
    /// <summary>
    /// Emoticon atlas index chosen by CheckIsSymbol and read by AddSprite. CheckIsSymbol must run
    /// first for each message.
    /// </summary>
    private int mSymbolKind;

    /// <summary>
    /// Set from each incoming item's ChannelID in AddMsg.
    /// </summary>
    private int chatCannelID = (int)eChatChannel.Area;

    private int nameFontSize = 20;

    /// <summary>
    /// Line height of message text, used both as the font size in CalStringWidth and as the divisor
    /// that turns label heights into line counts.
    /// </summary>
    private int mTextSize = 22;
    private float charSpaceX = 60f;
    private float charSpaceY;
    private float symbolSpaceX = 50f;
    private float symbolSpaceY = 13;
    private int symbolH = 102;
    private int symbolW = 102;
    private float timer;
    /// <summary>
    /// Channel currently shown; window index is this value minus one, so it must stay 1 or 2 for
    /// SetChannelID to index mPanel_Window.
    /// </summary>
    private byte mChannelID = (byte)eChatChannel.Area;
    /// <summary>
    /// Scroll position at or above which a message from another player still auto-scrolls the
    /// window to the bottom; below it the reader is treated as scrolled up.
    /// </summary>
    private float mScrollBarMove = 0.98f;

    /// <summary>
    /// Width given to each name label in SetItemList.
    /// </summary>
    private int nameH = 410;
    private float symbolX = -65f;
    private float nameX = -65f;
    private float contentX = -65f;
    private float namePosX = -65f;
    private float namePosY = 40;
    /// <summary>
    /// X of the head icon for the local player's own messages; other players use mOtherHeadX.
    /// </summary>
    private float headX;

    private int headH = 88;
    private int headW = 88;

    /// <summary>
    /// X centre of the 1300x400 click collider added to every new row.
    /// </summary>
    private float boxCenterX;

    private int mOtherNameH = 410;
    private float mOtherSymbolX = 250f;
    private float mOtherNameX = 250f;
    private float mOtherContentX = 250f;
    private float mOtherHeadX = 192f;
    private float mOtherNamePosX = 250f;

    private Font mFont;

    private int calValue = 500;
    /// <summary>
    /// Accumulated content height at which Spring switches a window into scrolling mode.
    /// </summary>
    private float scrollValue = 412f;

    /// <summary>
    /// Per-window running total of row heights plus gaps, compared against scrollValue.
    /// </summary>
    private float[] totalPosY = new float[2];
    /// <summary>
    /// Per window, true once content has overflowed and the scroll view and scroll bar are active;
    /// it never goes back to false here.
    /// </summary>
    private bool[] bSpring = new bool[2];
    /// <summary>
    /// Per window, true once id has wrapped, meaning every later message reuses an existing slot
    /// instead of creating one.
    /// </summary>
    private bool[] bMaxCount = new bool[2];
    /// <summary>
    /// Per window, a pending request for LateUpdate to snap the scroll bar to the bottom once the
    /// table has laid out.
    /// </summary>
    private bool[] bMoveDown = new bool[2];

    private GameObject[] mPanel_Window = new GameObject[2];
    private GameObject[] mPanel_ScrollBar = new GameObject[2];
    private GameObject[] mPanel_NewMsg = new GameObject[2];
    private UIScrollBar[] mScrollBar = new UIScrollBar[2];
    /// <summary>
    /// Row GameObjects per window in creation order, so list index equals slot id.
    /// </summary>
    private List<GameObject>[] ItemList = new List<GameObject>[2];
    private UITable[] mTable = new UITable[2];

    private bool bReTable;
    /// <summary>
    /// Seconds elapsed since ReTable was set; Update repositions both tables after 0.7 s.
    /// </summary>
    private float bTableTimer;

    /// <summary>
    /// Components per slot (labels, sprites, colliders, head icons), filled by SetItemList.
    /// </summary>
    private rChatTotalList[] mChatTotalList = new rChatTotalList[2];
    /// <summary>
    /// Child GameObjects per slot, used by the Set*Item methods to toggle visibility.
    /// </summary>
    private rChatObject[] mChatObject = new rChatObject[2];

    private GameObject mPanel;
    private GameObject mItem;
    private GameObject mPanel_Select;
    private GameObject mButtonItem;
    #region public protperty
    private TUI_ChatWindows UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// Reading returns the stored channel; writing goes through SetChannelID so the window panels
    /// are swapped.
    /// </summary>
    public byte ChannelID
    {
        get { return mChannelID; }
        set
        {
            SetChannelID(value);
        }
    }

    /// <summary>
    /// Write-only flag; setting it true makes Update call Reposition on both tables after a 0.7 s
    /// delay.
    /// </summary>
    public bool ReTable
    {
        set { bReTable = value; }
    }

    public UITable[] Table
    {
        get { return mTable; }
    }

    public UIScrollBar[] ScrollBar
    {
        get { return mScrollBar; }
    }

    public GameObject[] Panel_NewMsg
    {
        get { return mPanel_NewMsg; }
    }

    #endregion


    /// <summary>
    /// Binds both windows from the ChatWindows UI by path, Panel_Common1 and Panel_Common2, and
    /// resets their state. Scroll bar and new-message hint start hidden, and clicking the hint
    /// calls SlideToBottom with the window index as payload.
    /// </summary>
    protected override void Awake()
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);

        for (int a = 0; a < 2; a++)
        {
            mPanel_Window[a] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + (a + 1));
            mPanel_ScrollBar[a] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + (a + 1) + "/CommonScrollBar");
            mScrollBar[a] = mPanel_ScrollBar[a].GetComponent<UIScrollBar>();
            mPanel_ScrollBar[a].SetActive(false);
            mTable[a] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + (a + 1) + "/ChatWindow/Table").GetComponent<UITable>();
            mPanel_NewMsg[a] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + (a + 1) + "/NewMsg" + (a + 1));
            mUI.OnUIClick(mPanel_NewMsg[a], SlideToBottom, a);

            totalPosY[a] = 0;
            bSpring[a] = false;

            id[a] = 0;
            mPanel_NewMsg[a].SetActive(false);
            bMaxCount[a] = false;
            ItemList[a] = new List<GameObject>();

            bMoveDown[a] = false;

            mChatObject[a] = new rChatObject();
            mChatTotalList[a] = new rChatTotalList();

            // Hint text comes from the shared string table by ID.
            mPanel_NewMsg[a].transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45139);
        }


        // These templates and containers are shared by both windows; mItem is cloned for every new
        // chat row and mButtonItem for each emoticon tab button.
        mPanel = mUI.FindChild("Panel_ChatWindows");
        mItem = mUI.FindChild("Panel_ChatWindows/Container/Item");
        mPanel_Select = mUI.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select");
        mButtonItem = mUI.FindChild("Panel_ChatWindows/Container/Item_Select");

    }

    /// <summary>
    /// Font used by CalStringWidth to measure text, so it must be set before any message is laid
    /// out.
    /// </summary>
    public void setFont(Font vFont)
    {
        mFont = vFont;
    }

    private TUI_ChatWindows GetUI()
    {
        return (TUI_ChatWindows)mUI;
    }

    //傳訊息的方法
    private void SendMsg(rChatItem vChat)
    {
        if (vChat.IsSystem == false)
        {
            int mwindow = vChat.ChannelID - 1;

            // Scroll position is read before the new row changes content size, so it reflects
            // where the reader was.
            float mScrollBarValue = mScrollBar[mwindow].value;
            if (bMaxCount[mwindow] == false)
            {
                // Wrapper row object named after its slot number; CreatMsg clones the Item
                // template under it and registers its parts before SetMsgItem can index them.
                GameObject mObj = new GameObject();
                mObj.transform.parent = mTable[mwindow].gameObject.transform;
                mObj.name = id[mwindow].ToString();
                mObj.transform.localScale = new Vector3(1, 1, 1);
                ItemList[mwindow].Add(mObj);
                CreatMsg(mObj, mwindow, vChat);
                SetMsgItem(mwindow);

                OUIChatWindowsCommonInfo aInfo = mObj.AddComponent<OUIChatWindowsCommonInfo>();
                aInfo.Text = vChat.Text;
                aInfo.PlayerID = vChat.PlayerID1;
                aInfo.Name = vChat.Name1;
            }
            else
            {
                // Recycled path: the slot at id already has all parts registered, so only
                // visibility and contents are refreshed.
                GameObject aObj = ItemList[mwindow][id[mwindow]].gameObject;
                SetMsgItem(mwindow);
                AddHead(aObj.gameObject, vChat, mwindow);
                AddPlayerName(aObj.gameObject, vChat, mwindow);
                AddMessage(aObj.gameObject, vChat, mwindow);

                // Parenting away and back to the table makes the reused row the table's last
                // child, so it lands at the bottom instead of its old position.
                aObj.transform.parent = gameObject.transform;
                aObj.transform.parent = mTable[mwindow].gameObject.transform;

                OUIChatWindowsCommonInfo aInfo = ItemList[mwindow][id[mwindow]].GetComponent<OUIChatWindowsCommonInfo>();
                aInfo.Text = vChat.Text;
                aInfo.PlayerID = vChat.PlayerID1;
                aInfo.Name = vChat.Name1;
                // SetOnClick is called only on the recycled path.
                aInfo.SetOnClick();
                ItemList[mwindow][id[mwindow]].transform.localScale = Vector3.one;
            }

            if (UI.OpenChatWindow == true)
            {
                mTable[mwindow].repositionNow = true;
            }


            if (bSpring[mwindow] == false)
            {
                // Row height before scrolling starts is the content label height plus 46, at least
                // 88, the head icon height. For example, a 22-pixel label gives 68, raised to 88.
                // A 66-pixel label gives 112 plus a 5 deviation because 66/22 = 3 lines is over
                // one.
                float mMsgSpace = ItemList[mwindow][id[mwindow]].transform.Find("Chat/content").GetComponent<UILabel>().height;
                float mSpace = mMsgSpace + 46;

                if (mSpace < 88)
                {
                    mSpace = 88;
                }

                float vDeviation = 0;

                if ((mMsgSpace / mTextSize) > 1)
                {
                    vDeviation = 5;
                }

                Spring(mSpace, vDeviation, vChat.PlayerID1, mwindow);
            }
            else
            {
                // Once scrolling is active, the local player's own messages always snap to the
                // bottom; others only do when the reader was already near it.
                if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
                {
                    bMoveDown[mwindow] = true;
                }
                else
                {
                    if (mScrollBarValue >= mScrollBarMove)
                    {
                        bMoveDown[mwindow] = true;
                    }
                }

            }

            id[mwindow]++;

            // Wrap: after the slot at index 60 is filled id becomes 61, resets to 0 and marks the
            // window full, so the next message overwrites slot 0, the oldest row.
            if (id[mwindow] > maxCount)
            {
                id[mwindow] = 0;
                bMaxCount[mwindow] = true;
            }
        }
        else
        {
            // System messages are broadcast into both windows, each with its own slot counter and
            // scroll state.
            for (int a = 0; a < 2; a++)
            {
                float mScrollBarValue = mScrollBar[a].value;
                if (bMaxCount[a] == false)
                {
                    // CreateSystem registers the new slot in ItemList, so ItemList[a][id[a]]
                    // exists for the AddComponent right after it.
                    CreateSystem(a, mScrollBarValue, vChat);
                    OUIChatWindowsCommonInfo aInfo = ItemList[a][id[a]].AddComponent<OUIChatWindowsCommonInfo>();
                    aInfo.Text = vChat.Text;
                }
                else
                {
                    SetSystemItem(a);
                    addSystemMsg(ItemList[a][id[a]].gameObject, vChat.Text, a, vChat.ShowKind);
                    ItemList[a][id[a]].transform.parent = gameObject.transform;
                    ItemList[a][id[a]].transform.parent = mTable[a].gameObject.transform;

                    OUIChatWindowsCommonInfo aInfo = ItemList[a][id[a]].GetComponent<OUIChatWindowsCommonInfo>();
                    aInfo.Text = vChat.Text;
                    ItemList[a][id[a]].transform.localScale = Vector3.one;
                }

                if (UI.OpenChatWindow == true)
                {
                    mTable[a].repositionNow = true;
                }

                if (bSpring[a] == false)
                {
                    // System rows use the text label height plus 16, with no 88 minimum because no
                    // head icon is shown.
                    float mMsgSpace = ItemList[a][id[a]].transform.Find("Chat/text").GetComponent<UILabel>().height;
                    float mSpace = mMsgSpace + 16;

                    float vDeviation = 0;

                    if ((mMsgSpace / mTextSize) > 1)
                    {
                        vDeviation = 5;
                    }

                    Spring(mSpace, vDeviation, vChat.PlayerID1, a);
                }
                else
                {
                    // System messages never force a scroll; they follow the reader's position
                    // only.
                    if (mScrollBarValue >= mScrollBarMove)
                    {
                        bMoveDown[a] = true;
                    }
                }

                id[a]++;
                if (id[a] > maxCount)
                {
                    id[a] = 0;
                    bMaxCount[a] = true;
                }
            }
        }
    }


    /// <summary>
    /// For each window, first completes a pending snap to bottom, then shows or hides the
    /// new-message hint. The snap waits until the UITable component is disabled, which NGUI's
    /// UITable does after finishing a reposition, so value 1 is applied to the final layout.
    /// </summary>
    void LateUpdate()
    {
        for (int a = 0; a < 2; a++)
        {
            if (bMoveDown[a] == true)
            {
                if (mTable[a].enabled == false)
                {
                    mScrollBar[a].value = 1;
                    bMoveDown[a] = false;
                }
            }

            if (bMoveDown[a] == false)
            {
                // The hint is managed only after scrolling is active; at exactly 0.99 the first
                // branch wins and hides it.
                if ((mScrollBar[a].value >= 0.99f) && (bSpring[a] == true))
                {
                    mPanel_NewMsg[a].SetActive(false);
                }
                else if ((mScrollBar[a].value <= 0.99f) && (bSpring[a] == true))
                {
                    mPanel_NewMsg[a].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Delayed relayout: while ReTable stays true the timer accumulates, and at 0.7 s both tables
    /// are repositioned and the flag and timer reset. Clearing the flag earlier resets the timer.
    /// </summary>
    void Update()
    {
        if (bReTable == true)
        {
            bTableTimer += Time.deltaTime;
            if (bTableTimer >= 0.7f)
            {
                for (int a = 0; a < 2; a++)
                {
                    mTable[a].Reposition();
                }

                bReTable = false;
                bTableTimer = 0;
            }
        }
        else
        {
            bTableTimer = 0;
        }
    }

    //傳符號訊息的方法
    private void sendSymbol(rChatItem vChat, string num)
    {
        int mwindow = vChat.ChannelID - 1;
        float mScrollBarValue = mScrollBar[mwindow].value;
        if (bMaxCount[mwindow] == false)
        {
            GameObject mObj = new GameObject();
            mObj.transform.parent = mTable[mwindow].gameObject.transform;
            mObj.name = id[mwindow].ToString();
            mObj.transform.localPosition = Vector3.zero;
            mObj.transform.localScale = Vector3.one;
            ItemList[mwindow].Add(mObj);

            GameObject mItemObj = GameObject.Instantiate(mItem) as GameObject;
            mItemObj.transform.parent = mObj.transform;
            mItemObj.transform.localPosition = Vector3.zero;
            mItemObj.transform.localScale = new Vector3(1, 1, 1);
            mItemObj.name = "Chat";

            // Template parts are registered before SetSymbolItem, which indexes the lists by id.
            SetItemList(mObj, mwindow);
            SetSymbolItem(mwindow);

            BoxCollider mBox = mObj.AddComponent<BoxCollider>();
            mBox.center = new Vector3(boxCenterX, 0, 0);
            mBox.size = new Vector3(1300, 400, 0);

            AddHead(mItemObj, vChat, mwindow);
            AddPlayerName(mItemObj, vChat, mwindow);
            AddSprite(mObj, num, vChat, mwindow, mScrollBarValue);


            OUIChatWindowsCommonInfo aInfo = mObj.AddComponent<OUIChatWindowsCommonInfo>();
            aInfo.PlayerID = vChat.PlayerID1;
            aInfo.Name = vChat.Name1;
            aInfo.Symbol = vChat.Text.ToString();
        }
        else
        {
            SetSymbolItem(mwindow);
            AddHead(ItemList[mwindow][id[mwindow]].gameObject, vChat, mwindow);
            AddPlayerName(ItemList[mwindow][id[mwindow]].gameObject, vChat, mwindow);
            AddSprite(ItemList[mwindow][id[mwindow]].gameObject, num, vChat, mwindow, mScrollBarValue);


            // Reparenting moves the recycled row to the end of the table, as in SendMsg.
            ItemList[mwindow][id[mwindow]].transform.parent = gameObject.transform;
            ItemList[mwindow][id[mwindow]].transform.parent = mTable[mwindow].gameObject.transform;
            OUIChatWindowsCommonInfo aInfo = ItemList[mwindow][id[mwindow]].GetComponent<OUIChatWindowsCommonInfo>();
            aInfo.SetOnClick();
            aInfo.PlayerID = vChat.PlayerID1;
            aInfo.Name = vChat.Name1;
            aInfo.Symbol = vChat.Text.ToString();
            ItemList[mwindow][id[mwindow]].transform.localScale = Vector3.one;
        }

        id[mwindow]++;

        if (id[mwindow] > maxCount)
        {
            bMaxCount[mwindow] = true;
            id[mwindow] = 0;
        }
    }


    /// <summary>
    /// Adds a row's height plus deviation to the window's running total. When the total first
    /// reaches 412, it turns on the scroll view, shows the scroll bar and requests a snap to
    /// bottom. The extra 20 per row is a spacing gap counted after the check. For example, rows of
    /// 88 build totals 88, 196, 304 and 412, and the fourth row crosses the threshold. The vID
    /// argument is not read.
    /// </summary>
    private void Spring(float space, float vDeviation, int vID, int vChannelID)
    {
        totalPosY[vChannelID] += space + vDeviation;
        if (totalPosY[vChannelID] >= scrollValue && bSpring[vChannelID] == false)
        {
            bSpring[vChannelID] = true;
        }

        if (bSpring[vChannelID] == true)
        {
            mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + (vChannelID + 1) + "/ChatWindow").GetComponent<UIScrollView>().enabled = true;
            mPanel_ScrollBar[vChannelID].SetActive(true);
            bMoveDown[vChannelID] = true;
        }

        totalPosY[vChannelID] += 20;
    }

    //檢查表情符號
    public void AddMsg(rChatItem vChat)
    {
        chatCannelID = vChat.ChannelID;

        if (CheckIsSymbol(vChat.Text) == true)
        {
            char[] chars = vChat.Text.ToCharArray();
            string mNum = chars[1].ToString() + chars[2];
            sendSymbol(vChat, mNum);
        }
        else
        {
            SendMsg(vChat);
        }

    }


    /// <summary>
    /// Places the head icon on the right (headX) for the local player and at mOtherHeadX for
    /// others. It clears a recycled icon before loading the sender's picture. It shows a VIP frame
    /// only from level 3 up and hides it otherwise, so a reused slot loses the previous sender's
    /// frame. The vObj argument is not read.
    /// </summary>
    private void AddHead(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {

        if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
        {
            mChatTotalList[vChatWindowValue].HeadList[id[vChatWindowValue]].transform.localPosition = new Vector3(headX, 0, 0);
        }
        else
        {
            mChatTotalList[vChatWindowValue].HeadList[id[vChatWindowValue]].transform.localPosition = new Vector3(mOtherHeadX, 0, 0);
        }

        if (bMaxCount[vChatWindowValue] == true)
        {
            mChatTotalList[vChatWindowValue].HeadSymbol[id[vChatWindowValue]].Reset();
        }

        mChatTotalList[vChatWindowValue].HeadSymbol[id[vChatWindowValue]].LoadHeadPic(vChat.PlayerID1, false);

        if (vChat.VIPLevel >= 3)
        {
            CheckVipBox(vChatWindowValue, vChat.VIPLevel);
        }
        else
        {
            mChatTotalList[vChatWindowValue].VIPBox[id[vChatWindowValue]].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// The local player's name is pivoted TopRight at nameX and others TopLeft at mOtherNameX;
    /// namePosX is only a scratch value. The click collider is resized to the rendered name width
    /// by one text line.
    /// </summary>
    private void AddPlayerName(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {

        UILabel mName = mChatTotalList[vChatWindowValue].NameList[id[vChatWindowValue]];
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            namePosX = nameX;
            mName.pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            namePosX = mOtherNameX;
            mName.pivot = UIWidget.Pivot.TopLeft;
        }

        mName.text = "[" + vChat.Name1 + "]:";
        mName.transform.localPosition = new Vector3(namePosX, namePosY, 0);


        mChatTotalList[vChatWindowValue].NameBox[id[vChatWindowValue]].size = new Vector3(mName.width, mTextSize);
    }

    /// <summary>
    /// Fills the content label and its bubble for the slot at id. Newlines become ';' so the text
    /// stays one logical run. The time stamp sits beside the last line. For example, with a label
    /// height of 44, the line count is 44/22 = 2 in integer division. That puts the time at y = -46
    /// and x = ±(text width + 20), and the bubble at y = -22 with height 58.
    /// </summary>
    private void AddMessage(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {
        UILabel mMsg = mChatTotalList[vChatWindowValue].MsgList[id[vChatWindowValue]];
        UISprite mMsgBG = mChatTotalList[vChatWindowValue].MsgBG[id[vChatWindowValue]];
        mMsg.text = string.Empty;
        GameObject aTimeObj = addTime(mChatTotalList[vChatWindowValue].MsgList[id[vChatWindowValue]].gameObject);
        char[] chars = vChat.Text.ToCharArray();
        string mStr = string.Empty;
        for (int a = 0; a < chars.Length; a++)
        {
            if (chars[a] == '\n')
            {
                chars[a] = ';';
            }
            mStr += chars[a];
        }

        mMsg.text = mStr;
        // Without vAdd the result is the measured width capped at label width - 15, used to place
        // the time stamp just past the text.
        int mW = CalStringWidth(mMsg.text, mMsg.width);
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mMsg.pivot = UIWidget.Pivot.TopRight;
            aTimeObj.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            // Multi-line own messages are left-aligned inside their right-pivoted label so wrapped
            // lines read normally.
            if (mMsg.height > mTextSize)
            {
                mMsg.alignment = NGUIText.Alignment.Left;
            }
            charSpaceX = contentX;
            aTimeObj.transform.localPosition = new Vector3(-mW - 20, -mMsg.height / mTextSize * 23, 0);
        }
        else
        {
            aTimeObj.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
            charSpaceX = mOtherContentX;
            mMsg.pivot = UIWidget.Pivot.TopLeft;
            aTimeObj.transform.localPosition = new Vector3(mW + 20, -mMsg.height / mTextSize * 23, 0);
        }

        mMsg.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0);

        mMsgBG.height = mMsg.height + 14;

        // With vAdd the bubble gets 25 pixels of padding, or label width + 15 when the text fills
        // the label.
        mMsgBG.width = CalStringWidth(mMsg.text, mMsg.width, true);

        int loopSum = mMsg.height / mTextSize;

        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mMsgBG.spriteName = "GreenBubble";
            mMsgBG.pivot = UIWidget.Pivot.Right;
            mMsgBG.transform.localPosition = new Vector3(10, -loopSum * 11, 0);
        }
        else
        {
            mMsgBG.spriteName = "WhiteBubble26";
            mMsgBG.transform.localPosition = new Vector3(-10, -loopSum * 11, 0);
            mMsgBG.pivot = UIWidget.Pivot.Left;
        }
        // Depth -1 keeps the bubble behind the message text.
        mMsgBG.depth = -1;
    }

    /// <summary>
    /// Writes a system notice into the slot's text label and sizes its background. Broadcast-kind
    /// notices use a different background sprite than other kinds. The width is measured against
    /// the label's set width of 500; a result of 835 or more is raised to 845. The vObject argument
    /// is not read.
    /// </summary>
    private void addSystemMsg(GameObject vObject, string vContent, int vChatWindowValue, int vSyatemKind)
    {
        charSpaceX = 60f;
        UILabel aMsg = mChatTotalList[vChatWindowValue].SystemMsgList[id[vChatWindowValue]];
        UISprite mMsgBG = mChatTotalList[vChatWindowValue].SystemBG[id[vChatWindowValue]];
        aMsg.text = vContent;
        aMsg.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0);

        mMsgBG.height = aMsg.height + 24;

        if (vSyatemKind == (int)eSYSTEM_MSG_SHOW_WAY.BROADCAST)
        {
            mMsgBG.spriteName = "System_Bg";
        }
        else
        {
            mMsgBG.spriteName = "SystemBubble";
        }

        int mWidth = CalStringWidth(aMsg.text, aMsg.width, true);
        if (mWidth >= 835)
        {
            mWidth = 845;
        }
        mMsgBG.width = mWidth;
    }

    /// <summary>
    /// Measures text with Unity's GUIStyle.CalcSize using mFont at mTextSize, then applies one of
    /// two rules. With vAdd false it returns the width, or range - 15 when the text is at least
    /// range wide. With vAdd true it returns width + 25, or range + 15 when full. For example, with
    /// range 500, text 300 wide gives 300 or 325, and text 600 wide gives 485 or 515.
    /// </summary>
    private int CalStringWidth(string vContent, int range, bool vAdd = false)
    {
        GUIStyle mGUIStyle = new GUIStyle();
        mGUIStyle.font = mFont;
        mGUIStyle.fontSize = mTextSize;

        Vector2 mStr = mGUIStyle.CalcSize(new GUIContent(vContent));
        int calWidth = 0;

        if (vAdd == true)
        {
            if (mStr.x >= range)
            {
                calWidth = range + 15;
            }
            else if (mStr.x < range)
            {
                calWidth = (int)mStr.x + 25;
            }
        }
        else
        {
            if (mStr.x >= range)
            {
                calWidth = range - 15;
            }
            else if (mStr.x < range)
            {
                calWidth = (int)mStr.x;
            }
        }

        return calWidth;
    }

    #region----- Other_Chat -----
    /// <summary>
    /// Sets the "time" child of the given label to the server time as hours and minutes in 24-hour
    /// form, and returns that child so callers can pivot and position it.
    /// </summary>
    private GameObject addTime(GameObject vBase)
    {
        UILabel mTime = vBase.transform.FindChild("time").GetComponent<UILabel>();
        mTime.text = GameInfo.GameMgr.ServerTime.ToString("HH:mm");
        return mTime.gameObject;
    }



    /// <summary>
    /// Switches the visible window by moving the old channel's panel to (-2000, -2000) and the new
    /// one to the origin. Both windows keep their contents, and repeating the current channel does
    /// nothing.
    /// </summary>
    public void SetChannelID(byte vChannelID)
    {
        if (mChannelID == vChannelID)
        {
            return;
        }
        mPanel_Window[mChannelID - 1].transform.localPosition = new Vector3(-2000, -2000, 0);
        mChannelID = vChannelID;
        mPanel_Window[mChannelID - 1].transform.localPosition = new Vector3(0, 0, 0);
    }


    /// <summary>
    /// Closes this chat UI, shows the compact chat again and tells it the window is no longer open.
    /// </summary>
    public void Clear()
    {
        GameInfo.UIMgr.CloseUI(eUI.ChatWindows);
        GameInfo.ChatMgr.Chat.Show();
        GameInfo.ChatMgr.Chat.OpenChatWindow = false;
    }

    #endregion

    /// <summary>
    /// Click handler for the new-message hint; the payload is the boxed window index registered in
    /// Awake.
    /// </summary>
    private void SlideToBottom(object vObject)
    {
        mScrollBar[(int)vObject].value = 1;
        mPanel_NewMsg[(int)vObject].SetActive(false);
    }


    private bool CheckIsSymbol(string vContent)
    {
        char[] chars = vContent.ToCharArray();
        if (chars.Length == 4 || chars.Length == 3)
        {
            for (int i = 1; i < chars.Length; i++)
            {
                if (chars[i] >= '0' && chars[i] <= '9')
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }

            if (chars[0] == '@')
            {
                int numF = int.Parse(chars[1].ToString());
                int numS = int.Parse(chars[2].ToString());
                int mKind = 0;
                if(chars.Length == 4)
                {
                    mKind = int.Parse(chars[3].ToString());
                }
                if(mKind != 1 && mKind != 0)
                {
                    return false;
                }

                // The first digit is already checked as 0 or 1, so codes range from 00 to 19.
                if (numF <= 1 && numF >= 0 && numS <= 9 && numS >= 0)
                {
                    if (chars.Length == 4)
                    {
                        mSymbolKind = mKind;
                    }
                    else
                    {
                        mSymbolKind = (int)eSymbol.Arab;
                    }
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Fills the slot's emoticon sprite from the atlas and name prefix for mSymbolKind plus the
    /// two-digit code. The time stamp goes at the sprite's outer edge and the sprite's bottom plus
    /// 10. Before scrolling starts, the row height is sprite height + 22 with a fixed 5 deviation.
    /// After that it applies the same snap-to-bottom rule as player text, using vValue, the scroll
    /// position captured before the row was added.
    /// </summary>
    private void AddSprite(GameObject vSpriteObj, string vNum, rChatItem vChat, int vChatWindowValue, float vValue)
    {
        UISprite mSymbol = mChatTotalList[vChatWindowValue].SymBol[id[vChatWindowValue]];
        mSymbol.atlas = UI.Sp_Atlas[mSymbolKind].atlas;
        mSymbol.spriteName = Const_Chat.SymbolName[mSymbolKind] + vNum;

        GameObject aTimeObj = addTime(mSymbol.gameObject);
        int posX = mSymbol.width;

        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mSymbol.pivot = UIWidget.Pivot.TopRight;
            symbolSpaceX = symbolX;
            aTimeObj.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            posX = -posX;
        }
        else
        {
            symbolSpaceX = mOtherSymbolX;
            mSymbol.pivot = UIWidget.Pivot.TopLeft;
            aTimeObj.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }

        mSymbol.transform.localPosition = new Vector3(symbolSpaceX, symbolSpaceY, 0);
        aTimeObj.transform.localPosition = new Vector3(posX, -mSymbol.height + 10, 0);

        if (UI.OpenChatWindow == true)
        {
            mTable[vChatWindowValue].repositionNow = true;
        }

        if (bSpring[vChatWindowValue] == false)
        {
            float mMessageSpace = mSymbol.height + mTextSize;
            Spring(mMessageSpace, 5, vChat.PlayerID1, vChatWindowValue);
        }
        else
        {
            if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown[vChatWindowValue] = true;
            }
            else
            {
                if (vValue >= mScrollBarMove)
                {
                    bMoveDown[vChatWindowValue] = true;
                }
            }
        }
    }


    #region 新增物件

    /// <summary>
    /// Per window, the GameObjects for each slot's name, emoticon, head icon, content and system
    /// text, each indexed by slot id and used only for visibility toggling.
    /// </summary>
    class rChatObject
    {
        public List<GameObject> Name = new List<GameObject>();
        public List<GameObject> Sprite = new List<GameObject>();
        public List<GameObject> Icon = new List<GameObject>();
        public List<GameObject> Content = new List<GameObject>();
        public List<GameObject> Text = new List<GameObject>();

        public rChatObject()
        {
            Name = new List<GameObject>();
            Sprite = new List<GameObject>();
            Icon = new List<GameObject>();
            Content = new List<GameObject>();
            Text = new List<GameObject>();
        }
    }

    /// <summary>
    /// Per window, the components for each slot, one list entry per slot in creation order. Every
    /// list must stay the same length as ItemList for id indexing to hold.
    /// </summary>
    class rChatTotalList
    {
        public List<GameObject> HeadList = new List<GameObject>();
        public List<UILabel> NameList = new List<UILabel>();
        public List<UILabel> MsgList = new List<UILabel>();
        public List<UILabel> SystemMsgList = new List<UILabel>();
        public List<BoxCollider> NameBox = new List<BoxCollider>();

        public List<UISprite> SymBol = new List<UISprite>();
        public List<UISprite> SystemBG = new List<UISprite>();
        public List<UISprite> MsgBG = new List<UISprite>();
        public List<UISprite> VIPBox = new List<UISprite>();

        public List<OUISymbol> HeadSymbol = new List<OUISymbol>();

        public rChatTotalList()
        {
            HeadList = new List<GameObject>();
            NameList = new List<UILabel>();
            MsgList = new List<UILabel>();
            SystemMsgList = new List<UILabel>();
            NameBox = new List<BoxCollider>();

            SymBol = new List<UISprite>();
            SystemBG = new List<UISprite>();
            MsgBG = new List<UISprite>();

            HeadSymbol = new List<OUISymbol>();
            VIPBox = new List<UISprite>();
        }
    }

    /// <summary>
    /// Registers one new slot: it finds each child of the cloned template under the Chat path,
    /// styles it, and appends it to every per-slot list. It adds an OUISymbol to the icon for head
    /// pictures and hides the VIP frame. Calling it once per created row, in slot order, keeps list
    /// index equal to id.
    /// </summary>
    private void SetItemList(GameObject vObj, int vIndex)
    {
        GameObject aName = vObj.transform.FindChild("Chat/name").gameObject;
        mChatObject[vIndex].Name.Add(aName);
        UILabel nameLabel = aName.GetComponent<UILabel>();
        nameLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        
        nameLabel.color = Color.white;
        nameLabel.fontSize = nameFontSize;
        nameLabel.width = nameH;
        mChatTotalList[vIndex].NameList.Add(nameLabel);

        BoxCollider nameBox = aName.GetComponent<BoxCollider>();
        nameBox.center = new Vector3(30f,-10,0);
        mChatTotalList[vIndex].NameBox.Add(nameBox);

        GameObject aSymbolObj = vObj.transform.FindChild("Chat/sprite").gameObject;
        mChatObject[vIndex].Sprite.Add(aSymbolObj);
        UISprite mSpriteSymbol = aSymbolObj.GetComponent<UISprite>();
        mChatTotalList[vIndex].SymBol.Add(mSpriteSymbol);


        GameObject aIconObj = vObj.transform.FindChild("Chat/Icon").gameObject;
        mChatObject[vIndex].Icon.Add(aIconObj);
        OUISymbol aSymbolIcon = aIconObj.AddComponent<OUISymbol>();
        aSymbolIcon.UI = UI;
        mChatTotalList[vIndex].HeadSymbol.Add(aSymbolIcon);
        mChatTotalList[vIndex].HeadList.Add(aIconObj);
        

        GameObject aContrntObj = vObj.transform.FindChild("Chat/content").gameObject;
        mChatObject[vIndex].Content.Add(aContrntObj);
        UILabel mMessageLabel = aContrntObj.GetComponent<UILabel>();
        mMessageLabel.color = Color.black;
        mMessageLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mChatTotalList[vIndex].MsgList.Add(mMessageLabel);
        UISprite mMessageBG = aContrntObj.transform.Find("background").GetComponent<UISprite>();
        mMessageBG.type = UIBasicSprite.Type.Sliced;
        mChatTotalList[vIndex].MsgBG.Add(mMessageBG);

        GameObject aMessageObj = vObj.transform.FindChild("Chat/text").gameObject;
        mChatObject[vIndex].Text.Add(aMessageObj);
        UISprite mSystemBG = aMessageObj.transform.Find("background").GetComponent<UISprite>();
        mSystemBG.transform.localPosition = new Vector3(-10,11,0);
        mChatTotalList[vIndex].SystemBG.Add(mSystemBG);
        UILabel mSystemLabel = aMessageObj.GetComponent<UILabel>();
        mSystemLabel.color = Color.black;
        mSystemLabel.width = 500;
        mSystemLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mChatTotalList[vIndex].SystemMsgList.Add(mSystemLabel);

        UISprite mVIPBox = vObj.transform.FindChild("Chat/Icon/VipBox").GetComponent<UISprite>();
        mChatTotalList[vIndex].VIPBox.Add(mVIPBox);
        mVIPBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Player text row: name, head and content visible; emoticon and system text hidden, since a
    /// recycled slot may have held another kind.
    /// </summary>
    private void SetMsgItem(int vIndex)
    {
        mChatObject[vIndex].Name[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Icon[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Content[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Text[id[vIndex]].SetActive(false);

    }

    /// <summary>
    /// System row: only the text label shows, and the VIP frame is hidden because it sits under the
    /// hidden icon's slot.
    /// </summary>
    private void SetSystemItem(int vIndex)
    {
        mChatObject[vIndex].Name[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Icon[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Content[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Text[id[vIndex]].SetActive(true);
        mChatTotalList[vIndex].VIPBox[id[vIndex]].gameObject.SetActive(false);
    }

    /// <summary>
    /// Emoticon row: name, head and sprite visible; content and system text hidden.
    /// </summary>
    private void SetSymbolItem(int vIndex)
    {
        mChatObject[vIndex].Name[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Icon[id[vIndex]].SetActive(true);

        mChatObject[vIndex].Content[id[vIndex]].SetActive(false);

        mChatObject[vIndex].Text[id[vIndex]].SetActive(false);

    }

    #endregion

    /// <summary>
    /// Creates a new system row: wrapper, cloned template, registration, system visibility and
    /// text, plus the shared click collider. It requests a reposition only while the chat window is
    /// open. The vValue argument is not read.
    /// </summary>
    private void CreateSystem(int vIndex, float vValue, rChatItem vChat)
    {
        GameObject mObj = new GameObject();
        mObj.transform.parent = mTable[vIndex].gameObject.transform;
        mObj.name = id[vIndex].ToString();
        ItemList[vIndex].Add(mObj);
        mObj.transform.localScale = Vector3.one;
        GameObject mItemObj = GameObject.Instantiate(mItem) as GameObject;
        mItemObj.transform.parent = mObj.transform;
        mItemObj.transform.localPosition = Vector3.zero;
        mItemObj.transform.localScale = new Vector3(1, 1, 1);
        mItemObj.name = "Chat";
        SetItemList(mObj, vIndex);
        SetSystemItem(vIndex);
        addSystemMsg(mItemObj, vChat.Text, vIndex, vChat.ShowKind);
        BoxCollider mBox = mObj.AddComponent<BoxCollider>();
        mBox.center = new Vector3(boxCenterX, 0, 0);
        mBox.size = new Vector3(1300, 400, 0);
        if (UI.OpenChatWindow == true)
        {
            mTable[vIndex].repositionNow = true;
        }

    }


    /// <summary>
    /// Builds a new player-text row under vObj. SetItemList must run before the Add* calls, which
    /// index the lists at id.
    /// </summary>
    private void CreatMsg(GameObject vObj, int vChatWindowValue, rChatItem vChat)
    {
        GameObject mItemObj = GameObject.Instantiate(mItem) as GameObject;
        mItemObj.transform.parent = vObj.transform;
        mItemObj.transform.localPosition = Vector3.zero;
        mItemObj.transform.localScale = new Vector3(1, 1, 1);
        mItemObj.name = "Chat";
        SetItemList(vObj, vChatWindowValue);
        AddHead(mItemObj, vChat, vChatWindowValue);
        AddPlayerName(mItemObj, vChat, vChatWindowValue);
        AddMessage(mItemObj, vChat, vChatWindowValue);
        BoxCollider mBox = vObj.AddComponent<BoxCollider>();
        mBox.center = new Vector3(boxCenterX, 0, 0);
        mBox.size = new Vector3(1300, 400, 0);
    }

    /// <summary>
    /// Shows the slot's VIP frame and picks silver, gold or diamond art for V3, V4 and V5; other
    /// levels leave the frame's current sprite name.
    /// </summary>
    private void CheckVipBox(int vIndex, int vVipLevel)
    {
        mChatTotalList[vIndex].VIPBox[id[vIndex]].gameObject.SetActive(true);
        switch ((eVIPLevel)vVipLevel)
        {
            case eVIPLevel.V3:
                mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Silver";
                break;
            case eVIPLevel.V4:
                mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Gold";
                break;
            case eVIPLevel.V5:
                mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Diamond";
                break;
        }
    }

    /// <summary>
    /// Clones two emoticon tab buttons from the template. The tab at vFirst takes the first
    /// position with its selected "B" art at depth 2. Lower tabs shift one position right, and
    /// higher ones keep their index. For example, vFirst = 1 puts button 1 at position 0 and button
    /// 0 at position 1. The template is hidden afterwards.
    /// </summary>
    public void SetButton(int vFirst)
    {

        for (int a = 0; a < 2; a++)
        {
            GameObject mItemObj = GameObject.Instantiate(mButtonItem) as GameObject;
            mItemObj.transform.parent = mPanel_Select.transform;
            mItemObj.transform.localScale = Vector3.one;
            mItemObj.name = "Button" + a.ToString();

            if (a == vFirst)
            {
                mItemObj.transform.localPosition = (Vector3)Const_Chat.SymbolPos[0];
                mItemObj.transform.Find("background").GetComponent<UISprite>().spriteName = Const_Chat.SymbolName[a] + "B" + GameInfo.RoleMgr.LanguageString;
                mItemObj.transform.Find("background").GetComponent<UISprite>().depth = 2;
            }
            else
            {
                if (a < vFirst)
                {
                    mItemObj.transform.localPosition = (Vector3)Const_Chat.SymbolPos[a + 1];
                }
                else
                {
                    mItemObj.transform.localPosition = (Vector3)Const_Chat.SymbolPos[a];
                }
                mItemObj.transform.Find("background").GetComponent<UISprite>().spriteName = Const_Chat.SymbolName[a] + "A" + GameInfo.RoleMgr.LanguageString;
                mItemObj.transform.Find("background").GetComponent<UISprite>().depth = 1;
            }
        }

        mButtonItem.SetActive(false);
    }

}
