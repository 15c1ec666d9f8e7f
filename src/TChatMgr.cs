/*
 * Holds the client's chat state and routes messages between the network, the stored lists and the
 * chat windows. Outgoing text is written to a buffer and sent through GameInfo.NetMgr. Incoming
 * text passes CheckMessage, which masks dirty words and hands public messages to AddCommon and
 * private ones to AddPrivate. Common history is trimmed to ParagraphHistory with per-channel
 * counts in mChannelCount, while private senders feed a partner list that is saved per player to a
 * file and reloaded by LoadPlayerList. Windows are optional: the lists are kept either way, and
 * attaching the player-list or common window pushes stored data into it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

using LanmeLor.Memory;

public class TChatMgr
{


    private MonoBehaviour mMono;

    private OUIChat mChat;

    private List<rChatPlayerItem> mPlayerList;
    private List<rChatItem> mCommonList;
    private List<rChatItem> mPrivateList;

    /// <summary>
    /// Limit on common messages kept; RemoveCommon also uses it as the per-channel limit.
    /// </summary>
    private int mParagraphHistory = 100;        //顯示最近點數
    /// <summary>
    /// Partner-list size beyond which SavePlayerList stops writing the file.
    /// </summary>
    public int mMaxChatList = 30;      //私訊最大數
    private bool mGetPrivateMsg = false;        //是否有接收到私訊

    private bool mGetSystemMsg = false;         //是否有接收到系統訊息

    /// <summary>
    /// Message counts per common channel id 0–10. Ids of 11 or more are stored but never counted.
    /// </summary>
    private int[] mChannelCount;                //每個聊窗數量  例如 (普通/遊戲/工會) 3個兩天各Max100句

    private bool mbIsHidePopMsg = false;        //隱藏訊息
    private OUIChatWindowsPlayerList mChatPlayerList;
    private OUIChatWindowsCommonList mCommonChatList;
    private OUIChatWindowsPrivateList mPrivateChatList;


    //------------------------------------------------------------------------------------------------------------
    public TChatMgr(MonoBehaviour vMono)
    {
        // The instance becomes the global GameInfo.ChatMgr until Free.
        GameInfo.ChatMgr = this;
        mMono = vMono;
        if (mPlayerList == null)
        {
            mPlayerList = new List<rChatPlayerItem>();
        }
        if (mCommonList == null)
        {
            mCommonList = new List<rChatItem>();
        }
        if (mPrivateList == null)
        {
            mPrivateList = new List<rChatItem>();
        }

        mChannelCount = new int[11];
    }

    public OUIChat Chat
    {
        get { return mChat; }
        set { SetChat(value); }
    }

    public int ParagraphHistory
    {
        get { return mParagraphHistory; }
        set { SetParagraphHistory(value); }
    }

    public List<rChatPlayerItem> PlayerList
    {
        get { return mPlayerList; }
    }

    public List<rChatItem> CommonList
    {
        get { return mCommonList; }
    }

    public List<rChatItem> PrivateList
    {
        get { return mPrivateList; }
    }

    //------------------------------------------------------------------------------------------------------------
    public bool IsGetPrivateMsg
    {
        get { return mGetPrivateMsg; }
        set { SetPrivateMsg(value); }
    }

    //------------------------------------------------------------------------------------------------------------
    public bool IsGetSystemMsg
    {
        get { return mGetSystemMsg; }
        set { SetSystemMsg(value); }
    }
    //是否在聊完時 彈出訊息
    public bool bIsHidePopMsg
    {
        get { return mbIsHidePopMsg; }
        set { mbIsHidePopMsg = value; }
    }

    //------------------------------------------------------------------------------------------------------------
    public OUIChatWindowsPlayerList ChatPlayerList      //對話內容
    {
        get { return mChatPlayerList; }
        set { SetChatPlayerList(value); }
    }

    public OUIChatWindowsCommonList CommonChatList      //對話內容
    {
        get { return mCommonChatList; }
        set { SetCommonChatList(value); }
    }

    public OUIChatWindowsPrivateList PrivateChatList    //對話內容
    {
        get { return mPrivateChatList; }
        set { SetPrivateChatList(value); }
    }

    //------------------------------------------------------------------------------------------------------------
    public void Free()
    {
        GameInfo.ChatMgr = null;
        mMono = null;
    }


    //檢查聊天名單是否有此人
    //------------------------------------------------------------------------------------------------------------
    private bool CheckNeedAddPlayer(int vPlayerID)
    {
        // Returns false for a missing list, for the local player's own id, or for an id already
        // listed. This keeps self and duplicates out of the partner list when it is filled through
        // AddPlayer.
        if (mPlayerList == null)
        {
            return false;
        }
        if (GameInfo.RoleMgr.PlayerID == vPlayerID)
        {
            return false;
        }
        for (int i = 0; i < mPlayerList.Count; i++)
        {
            if (mPlayerList[i].PlayerID == vPlayerID)
            {
                return false;
            }
        }
        return true;
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetChat(OUIChat vChat)
    {
        mChat = vChat;
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetParagraphHistory(int vParagraphHistory)
    {
        mParagraphHistory = vParagraphHistory;
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetChatPlayerList(OUIChatWindowsPlayerList vList)
    {
        mChatPlayerList = vList;


        // Hands the window a copy of the partner list as an array, so later changes to mPlayerList
        // do not reach it through this assignment.
        if (mChatPlayerList != null && mPlayerList != null)
            mChatPlayerList.PlayerAry = mPlayerList.ToArray();
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetCommonChatList(OUIChatWindowsCommonList vList)
    {
        mCommonChatList = vList;


        if (mCommonChatList == null)
            return;
        if (mCommonList == null)
            return;
        // A window without Info gets nothing replayed. Otherwise every stored common message is
        // re-added in order, so a newly attached window shows the existing history.
        if (mCommonChatList.Info == null)
            return;

        foreach (var mData in mCommonList)
        {
            mCommonChatList.AddMsg(mData);
        }
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetPrivateChatList(OUIChatWindowsPrivateList vList)
    {
        mPrivateChatList = vList;
    }

    //------------------------------------------------------------------------------------------------------------
    //發送訊息至伺服端
    public void Send_PublicMsg(string vMsg)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer mBuf = new ByteArrayBuffer();
        // Nothing is sent before login. The payload is the message via WriteStringByUShort,
        // followed by one channel byte that is 0 when no common window is attached.
        mBuf.WriteStringByUShort(vMsg);

        byte vChannelID = 0;
        if (mCommonChatList != null)
            vChannelID = mCommonChatList.ChannelID;
        mBuf.WriteByte(vChannelID);

        GameInfo.NetMgr.SendMessage((byte)eNetChatServer.ComChat,
                                     (byte)eNetChatHeartMsg.SendMsg,
                                     mBuf);
    }
    //------------------------------------------------------------------------------------------------------------
    //發送訊息至伺服端
    public void Send_PrivateMsg(int vPlayerID, string vMsg)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer mBuf = new ByteArrayBuffer();
        // The payload is the target player id as an int, then the message.
        mBuf.WriteInt(vPlayerID);
        mBuf.WriteStringByUShort(vMsg);

        GameInfo.NetMgr.SendMessage((byte)eNetChatServer.ComChat,
                                     (byte)eNetChatHeartMsg.PrivateChat,
                                     mBuf);
    }

    //------------------------------------------------------------------------------------------------------------
    public void AddPlayer(rChatPlayerItem vPlayer)
    {
        if (!CheckNeedAddPlayer(vPlayer.PlayerID))
        {
            return;
        }

        if (mPlayerList != null)
        {
            mPlayerList.Add(vPlayer);
            SavePlayerList();
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void LoadPlayerList()
    {
        if (mPlayerList == null)
            return;
        // The file is read from persistentDataPath/Resources/<LangPath>Lobby/Datas/ and named
        // after the local player id plus ChatList.txt. SavePlayerList writes the same path; for
        // example, player 1234 uses 1234ChatList.txt.
        string vFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";

        string mFileName = string.Empty;
        mFileName = GameInfo.RoleMgr.Base.PlayerID.ToString() + "ChatList.txt";

        byte[] vBuf = Tools.Load(vFilePath, mFileName, 0, false);

        // A null result from Tools.Load is treated as no saved list, and the current list is left
        // unchanged.
        if (vBuf == null)       //檔案不存在
            return;

        string ss = System.Text.Encoding.UTF8.GetString(vBuf);
        rChatPlayerItem[] mArray = Tools.DeserializeObject<rChatPlayerItem[]>(ss);

        for (int i = 0; i < mArray.Length; i++)
        {
            // Red dots are cleared on load, and entries are appended without AddPlayer's duplicate
            // and self checks. With a window attached, they go through the window's Add instead of
            // straight into mPlayerList.
            mArray[i].IsReddog = false;
            if (mChatPlayerList != null)
                mChatPlayerList.Add(mArray[i], true);
            else
                mPlayerList.Add(mArray[i]);
        }
    }

    //------------------------------------------------------------------------------------------------------------
    private void SavePlayerList()
    {
        // Writes only while the list holds at most mMaxChatList entries. With the default limit of
        // 30, a list of 31 or more leaves the file with its last saved contents.
        if (mPlayerList.Count > mMaxChatList)
            return;

        string vFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";

        string mFileName = string.Empty;
        mFileName = GameInfo.RoleMgr.Base.PlayerID.ToString() + "ChatList.txt";

        int maxCount = mPlayerList.Count;
        if (maxCount > mMaxChatList)
            maxCount = mMaxChatList;

        // The list is serialized to text by Tools.SerializeObject and stored as UTF-8 bytes.
        string ss = Tools.SerializeObject(mPlayerList.GetRange(0, maxCount).ToArray());

        Tools.Save(vFilePath,
            mFileName,
            System.Text.Encoding.UTF8.GetBytes(ss),
            0);
    }

    //------------------------------------------------------------------------------------------------------------
    public void RemovePlayer(int vIndex)
    {
        // vIndex must be within the list or RemoveAt throws. The file is rewritten afterwards
        // under the same size rule.
        mPlayerList.RemoveAt(vIndex);
        SavePlayerList();
    }

    //------------------------------------------------------------------------------------------------------------
    public void CheckMessage(byte vKind, byte vErr, string vContent, int vPlayerID1, ushort vHeadID1, string vName1,
     int vPlayerID2 = 0, ushort vHeadID2 = 0, string vName2 = "", int vShowKind = 0, byte vChannelID = 0)
    {
        //檢查屏蔽字串  
        if (GameInfo.DataMgr.Data_DirtyWord != null)
        {
            // Each table row offers up to 10 words (j from 0 to 9). Every occurrence of a
            // non-empty word is replaced by a single asterisk whatever its length, so a listed
            // word abc inside "xabcy" turns it into "x*y". Words are applied in table order, so
            // later words see text already masked by earlier ones.
            int mCount = GameInfo.DataMgr.Data_DirtyWord.Count;
            for (int i = 0; i < mCount; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    string mStr = GameInfo.DataMgr.Data_DirtyWord.GetDirtyWord(i, j);
                    if (!string.IsNullOrEmpty(mStr))
                    {
                        if (mStr.Length > 0)
                        {
                            vContent = vContent.Replace(mStr, "*");
                        }
                    }
                }
            }
        }
        // Only the public and private result kinds are routed; any other vKind is dropped after
        // filtering.
        if (vKind == (byte)eNetCommonChatResult.PublicChat) //公共聊天
        {
            AddCommon(new rChatItem(false, vPlayerID1,
                                   0,
                                   vName1,
                                   string.Empty,
                                   vContent,
                                   vShowKind,
                                   vChannelID,
                                   vHeadID1), true);
        }
        else if (vKind == (byte)eNetCommonChatResult.PrivateChat)//私聊
        {
            // Private messages always use the private show kind. vErr is passed on so AddPrivate
            // shows only successful ones in the OUIChat panel.
            AddPrivate(new rChatItem(false, vPlayerID1, vPlayerID2, vName1, vName2, vContent, 
                (byte)eNetCalc_ChatKind.DataPrivateChat,
                                   vChannelID,
                                   vHeadID1), vErr);
        }
    }

    //檢查channel聊天計數
    //------------------------------------------------------------------------------------------------------------
    private void AddCommonCount(rChatItem vChat)
    {
        // Channel ids past the array are skipped, so they never count toward any limit.
        if (vChat.ChannelID >= mChannelCount.Length)
            return;
        mChannelCount[vChat.ChannelID]++;
    }

    //刪除新增前的資料(避免蓋到舊訊息)
    //------------------------------------------------------------------------------------------------------------
    private void RemoveCommon(rChatItem vChat)
    {
        // Runs before the add. When the history is at or over mParagraphHistory, the oldest
        // message is dropped and its channel count lowered. Then, if the incoming channel's own
        // count is still at the limit, that channel's oldest message goes too. For example, with
        // limit 100 and 100 stored, the 101st message first evicts index 0.
        if (mCommonList.Count >= mParagraphHistory)
        {
            if (mCommonList[0].ChannelID < mChannelCount.Length)
                mChannelCount[mCommonList[0].ChannelID]--;
            mCommonList.RemoveAt(0);
        }
        if (vChat.ChannelID >= mChannelCount.Length)
            return;

        if (mChannelCount[vChat.ChannelID] < mParagraphHistory)
            return;
        for (int i = 0; i < mCommonList.Count; i++)
        {
            if (mCommonList[i].ChannelID == vChat.ChannelID)
            {
                mCommonList.RemoveAt(i);
                mChannelCount[vChat.ChannelID]--;
                break;
            }
        }

    }

    //------------------------------------------------------------------------------------------------------------
    public void AddCommon(rChatItem vChat, bool vIsAddUIChat)
    {
        // Empty or null text is ignored entirely, including by the common window.
        if (string.IsNullOrEmpty(vChat.Text))
            return;

        if (mCommonList != null)
        {
            RemoveCommon(vChat);
            AddCommonCount(vChat);

            mCommonList.Add(vChat);

          
            // Only system items with a flow or plain system show kind raise the unread system
            // flag.
            if (vChat.IsSystem)
            {
                if (vChat.ShowKind == (Int32)eNetCalc_ChatKind.DataFlowSystemMsg ||
                    vChat.ShowKind == (Int32)eNetCalc_ChatKind.DataSystemMsg)
                    IsGetSystemMsg = true;
            }

            if (bIsHidePopMsg)
            {
                // The hide setting is forced off when the player's VIP level is below the
                // PopShutOff level. Only players at that level or above can keep pop-ups hidden.
                if (GameInfo.RoleMgr.VIPLevel < (int)VIP_Function_Type.PopShutOff)
                {
                    bIsHidePopMsg = false;
                }
            }
            bool mbChkIsShotOff = bIsHidePopMsg;
            if (vChat.ShowKind == (Int32)eNetCalc_ChatKind.DataTeamChat ||  //隊伍及社團聊天不會被藏到
                vChat.ShowKind == (Int32)eNetCalc_ChatKind.DataPrivateChat)
                mbChkIsShotOff = false;

            // Reaches the OUIChat panel only when a panel is attached, the caller asked for it,
            // the message is not hidden and the current game kind allows it.
            if (mChat != null && vIsAddUIChat && mbChkIsShotOff == false && CheckCanAdd())
            {
                mChat.AddCommon(vChat);
            }
        }
        // The common window receives the message even when the history list is absent or the panel
        // was skipped.
        if (mCommonChatList != null)
        {
            mCommonChatList.AddMsg(vChat);
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void AddPrivate(rChatItem vChat, byte vErr)
    {
        if (!string.IsNullOrEmpty(vChat.Text))
        {
            if (mPrivateList != null)
            {
                mPrivateList.Add(vChat);
                mGetPrivateMsg = true;
                // The unread flag is set for every non-empty private message. The panel shows the
                // message only when vErr is Success and the game kind allows it.
                if (mChat != null && vErr == (byte)eNetCommonChatError.Success && CheckCanAdd())
                {
                    mChat.AddPrivate(vChat);
                }
            }

            if (mPrivateChatList != null)
            {
                // The private window gets the message whatever vErr is.
                mPrivateChatList.AddMsg(vChat);
            }

            //設定快捷列私人聊窗有訊息時閃動情況
            SetQucikBarDot();
            
            if (mChatPlayerList != null)
            {
                // The sender (PlayerID1) is selected in the partner window and then offered to
                // AddPlayer. AddPlayer skips the local player and anyone already listed, and saves
                // the file otherwise.
                mChatPlayerList.Select(new rChatPlayerItem(false, vChat.PlayerID1, 0, vChat.Name1, true), false);
            }
            if (mPlayerList != null)
            {
                AddPlayer(new rChatPlayerItem(false, vChat.PlayerID1, 0, vChat.Name1, true));
            }
        }
    }

    bool CheckCanAdd()
    {
        // Returns false while the player's game kind is FunnyMJ, which keeps chat out of the
        // OUIChat panel there.
        if (GameInfo.RoleMgr.GameKind == (int)eGameKind.FunnyMJ)
            return false;

        return true;
    }
    //------------------------------------------------------------------------------------------------------------
    public void Clear()
    {
        if (mPlayerList != null)
            mPlayerList.Clear();
        if (mCommonList != null)
            mCommonList.Clear();
        // Channel counts are zeroed along with the common list so RemoveCommon's limits start
        // fresh.
        Array.Clear(mChannelCount, 0, mChannelCount.Length);
        if (mPrivateList != null)
            mPrivateList.Clear();
        if (mChatPlayerList != null)
            mChatPlayerList.Clear();
        if (mPrivateChatList != null)
            mPrivateChatList.Clear();
        if (mCommonChatList != null)
            mCommonChatList.Clear();
        IsGetPrivateMsg = false;        //是否有未讀的私訊
        IsGetSystemMsg = false;         //是否有未讀的系統訊息
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetPrivateMsg(bool vValue)
    {
        mGetPrivateMsg = vValue;
    }

    //------------------------------------------------------------------------------------------------------------
    private void SetSystemMsg(bool vValue)
    {
        mGetSystemMsg = vValue;
    }

    public void SetPlayerListReddog(int vPlayerID, bool IsVisilbe)
    {
        if (mPlayerList == null)
            return;

        if (GameInfo.RoleMgr.PlayerID == vPlayerID)
            return;

        // Every entry with this id is updated. Each element is copied, changed and written back so
        // the change reaches the list even when rChatPlayerItem is a value type. The file is not
        // resaved.
        for (int i = 0; i < mPlayerList.Count; i++)
        {
            if (mPlayerList[i].PlayerID == vPlayerID)
            {
                var mTmp = mPlayerList[i];
                mTmp.IsReddog = IsVisilbe;
                mPlayerList[i] = mTmp;

            }
        }
    }
    //設定快捷列的訊息閃爍狀態
    public void SetQucikBarDot()
    {

    } 
    public void SetPrivateData(int vPlayerID, string vName)
    {       
        // If the chat window is already open, it switches to the private tab, raises the window's
        // depth, shows it and selects the partner. Otherwise it opens the window with mode 2 and
        // the partner's id and name.
        TUI_ChatWindows mUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);

        if (mUI_ChatWindows != null)
        {
            mUI_ChatWindows.PrivateButton(null);
            mUI_ChatWindows.SetChatWindowDepth();
            mUI_ChatWindows.ShowWindow();
            mUI_ChatWindows.ChatPlayerList.Select(new rChatPlayerItem(false, vPlayerID, 0, vName, false), true);
        }
        else
            GameInfo.UIMgr.OpenUI(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat,
                                     2,
                                     vPlayerID,
                                     vName,
                                     true));
    }
    public void OpenCommonChatWin()
    {
        {
            TUI_ChatWindows mUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);

            if (mUI_ChatWindows != null)
            {
                // An open window is switched to the all tab and shown; otherwise the window opens
                // with mode 1 and no partner.
                mUI_ChatWindows.AllButton(null);
                mUI_ChatWindows.ShowWindow();
            }
            else
                GameInfo.UIMgr.OpenUI(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat,
                                         1,
                                         0,
                                         string.Empty,
                                         true));
        }
    }

    public void OpenPrivateChatWin(int vPlayerID, string vName)
    {
        {
            TUI_ChatWindows mUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);

            if (mUI_ChatWindows != null)
            {
                // Same as SetPrivateData, except the window is shown before its depth is set.
                mUI_ChatWindows.PrivateButton(null);
                mUI_ChatWindows.ShowWindow();
                mUI_ChatWindows.SetChatWindowDepth();
                mUI_ChatWindows.ChatPlayerList.Select(new rChatPlayerItem(false, vPlayerID, 0, vName, false), true);
            }
            else
                GameInfo.UIMgr.OpenUI(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat,
                                         2,
                                         vPlayerID,
                                         vName,
                                         true));
        }
    }
}
