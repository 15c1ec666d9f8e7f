/*
 * Manages one game-server connection through a SockectClient, routes its events back into this
 * object, and drives a per-frame loop of receiving, timeout checks and pings. Outgoing packets go
 * through SendMessage, which assigns a serial number and remembers at most one pending packet in
 * mTmpMsg. It also reconnects if the socket is down and arms a 5-second reply deadline unless the
 * exact main/sub pair is exempt. Update_Status polls once per second and, based on the integer
 * mStatus, shows waiting UI, retries the connection or falls back to a relogin prompt. After a
 * reconnect, DoConnect either logs in or resends the remembered packet, and DoProtocolAnalyzer
 * drops that packet once a reply with the same main and sub numbers arrives.
 */
using LanmeLor.SocketTool;
using LanmeLor.Memory;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 網路封包管理物件
/// </summary>
public class TNetMgr
{
    #region --資料宣告--

    /// <summary>
    /// Socket物件
    /// </summary>
    private SockectClient mSocket;

    /// <summary>
    /// Socket物件
    /// </summary>
    public SockectClient Socket
    {
        get
        {
            return mSocket;
        }
    }

    /// <summary>
    /// 網路狀態
    /// </summary>
    private int mStatus;

    /// <summary>
    /// 網路狀態
    /// </summary>
    public int Status
    {
        // Holds an eNetStatus value cast to int. The setter changes only the status, without the
        // deadline and retry bookkeeping that StartConnect, ReConnect and CloseSocket do alongside
        // a status change.
        get { return mStatus; }
        set { mStatus = value; }
    }

    /// <summary>
    /// 網路位置
    /// </summary>
    private string mIP = "127.0.0.1";

    /// <summary>
    /// 本機網路位置
    /// </summary>
    public string LocalIP
    {
        get
        {
            // Reads Unity's legacy Network API, not the socket, so the value is unrelated to the
            // current connection.
            return Network.player.ipAddress;
        }
    }

    /// <summary>
    /// 遊戲主機位置
    /// </summary>
    public string IP
    {
        get
        {
            return mIP;
        }
    }

    /// <summary>
    /// 網路Port
    /// </summary>
    private int mPort = 16888;

    /// <summary>
    /// 網路Port
    /// </summary>
    public int Port
    {
        get
        {
            return mPort;
        }
    }

    /// <summary>
    /// 登入類型
    /// </summary>
    private eLoginType mLoginType;

    /// <summary>
    /// Login type stored by StartConnect and reused when the parameterless StartConnect connects
    /// again.
    /// </summary>
    public eLoginType LoginType
    {
        get
        {
            return mLoginType;
        }
    }

    /// <summary>
    /// 封包頭類型
    /// </summary>
    private ushort mHeadCode = 29112;

    /// <summary>
    /// 是否可以Ping
    /// </summary>
    private bool mIsCanPing;

    /// <summary>
    /// 是否可以Ping
    /// </summary>
    public bool IsCanPing
    {
        // Starts false, so CheckCanPing refuses to ping until this is set from outside or a ping
        // reply reaches DoRevPing. SendMessage clears it whenever it finds the socket
        // disconnected.
        get { return mIsCanPing; }
        set { mIsCanPing = value; }
    }
    /// <summary>
    /// 是否正在等Ping
    /// </summary>
    private bool mIsWaitPing;

    /// <summary>
    /// 是否正在等Ping
    /// </summary>
    public bool IsWaitPing
    {
        get { return mIsWaitPing; }
        set { mIsWaitPing = value; }
    }

    /// <summary>
    /// 判斷用的Tick
    /// </summary>
    private long mRunPingTick;

    /// <summary>
    /// 最後Ping的Tick
    /// </summary>
    private long mLastPingTick;

    /// <summary>
    /// 最後Ping的Tick
    /// </summary>
    public long LastPingTick
    {
        // Round-trip time of the last answered ping in milliseconds, as computed in DoRevPing, not
        // a raw tick count.
        get { return mLastPingTick; }
    }

    /// <summary>
    /// 下次可發送Ping的Tick
    /// </summary>
    private long mIntervalPingTick;

    /// <summary>
    /// 發送Ping的Tick
    /// </summary>
    private long mSendPingTick;

    /// <summary>
    /// 檢查斷線的Tick
    /// </summary>
    private float mCheckConnectTick;

    /// <summary>
    /// 檢查斷線的Tick
    /// </summary>
    public float CheckConnectTick
    {
        // Set to 20 by every ping reply in DoRevPing; nothing in this class reads or lowers it.
        get { return mCheckConnectTick; }
        set { mCheckConnectTick = value; }
    }

    /// <summary>
    /// 封包大小
    /// </summary>
    private  ushort mPackCompressSize = 1000;

    /// <summary>
    /// 自動重試的次數
    /// </summary>
    private int mAutoRetryTimes;
    
    /// <summary>
    /// 重試的次數
    /// </summary>
    private int mRetryTimes;

    /// <summary>
    /// 全體連線後的Timeout
    /// </summary>
    private DateTime mTimeout;

    /// <summary>
    /// 全體Login後的Delay
    /// </summary>
    private long mLoginTick;

    /// <summary>
    /// UpdateStatus的Tick
    /// </summary>
    private long mUpdateStatusTick;

    #region 檢查不需監控封包用的

    /// <summary>
    /// 所有檢查封包用的
    /// </summary>
    private List<rProtocol> mNoneCheckProtocol;

    #endregion 檢查不需監控封包用的

    /// <summary>
    /// 封包用的序列號
    /// </summary>
    private byte mSerialID;

    /// <summary>
    /// 封包用的序列號
    /// </summary>
    public byte SerialID
    {
        // Last serial handed out by GetNewSerialID; stays 0 until the first packet that needs a
        // serial.
        get { return mSerialID; }
    }

    /// <summary>
    /// 記錄斷線時的封包內容用的
    /// </summary>
    private TNetMsg mTmpMsg;

    /// <summary>
    /// 記錄斷線時的封包內容用的
    /// </summary>
    public TNetMsg TmpMsg
    {
        get { return mTmpMsg; }
    }

    /// <summary>
    /// 日誌檔記錄
    /// </summary>
    private LogEvent mLog;

    #endregion --資料宣告--

    #region --函數宣告--

    /// <summary>
    /// 建構
    /// </summary>
    public TNetMgr(LogEvent debuglog)
    {
        // Registers itself globally first; ShowUI_WaitConnect reads the pending packet back
        // through GameInfo.NetMgr.
        GameInfo.NetMgr = this;

        #region 初始化封包用的

        // Every socket, here and in CloseSocket, gets the same six handlers, since connect
        // handling, resending and reply tracking all run through them.
        mSocket = new SockectClient(mHeadCode, mPackCompressSize,debuglog);
        mSocket.OnReceive += new NetEvent(DoReceive);
        mSocket.OnSendMsg += new NetEvent(DoSendMsg);
        mSocket.OnConnect += new NetEvent(DoConnect);
        mSocket.OnDisConnect += new NetEvent(DoDisConnect);
        mSocket.OnError += new NetEvent(DoError);
        mSocket.OnProtocolAnalyzer += new NetEvent(DoProtocolAnalyzer);
        mStatus = 1; //設為初始化狀態
        mTmpMsg = new TNetMsg();
        mSerialID = 0;
        mLog = debuglog;

        #endregion 初始化封包用的

        #region 所有不需檢查的封包

        // The exempt list has two uses. CheckProtocol(main) matches on the main number only, so
        // any main number listed here keeps all of its packets from being remembered for resend.
        // CheckProtocol(main, sub) needs the exact pair to skip the reply deadline.
        if (mNoneCheckProtocol == null)
        {
            mNoneCheckProtocol = new List<rProtocol>();

            //連線需求相關協定
            (mNoneCheckProtocol).Add(new rProtocol(0, 0));//Session request
            (mNoneCheckProtocol).Add(new rProtocol(1, 0));//Login request 連線過程的事先準備
            (mNoneCheckProtocol).Add(new rProtocol(1, 1));//Login response
            (mNoneCheckProtocol).Add(new rProtocol(1, 7));//Login response 回應來自主機的Ping
            (mNoneCheckProtocol).Add(new rProtocol(1, 8));//Login response 主機的DisConnect請求回應
            (mNoneCheckProtocol).Add(new rProtocol(1, 10));//HeartBeat packet 心跳封包
            (mNoneCheckProtocol).Add(new rProtocol(1, 11));//Server redirect 主機的重定向封包(斷線後User會直接重新連線)
            (mNoneCheckProtocol).Add(new rProtocol(1, 12));//Server redirect 主機的重定向封包
            (mNoneCheckProtocol).Add(new rProtocol(1, 19));//Login response 通知該User斷線
            (mNoneCheckProtocol).Add(new rProtocol(1, 199));//Ping封包
            (mNoneCheckProtocol).Add(new rProtocol(1, 255));//DisConnect request 斷線請求
            (mNoneCheckProtocol).Add(new rProtocol(6, 1));//帳號建立/驗證 回應
            (mNoneCheckProtocol).Add(new rProtocol(6, 2));//帳號建立/驗證 回應
            // Adds main 18 with subs 2–7, 9 and 11–16, and mains 19 and 20 with subs 2–7, 9 and
            // 11–14; subs 1, 8 and 10 are left out for all three.
            for (int i = 1; i < 17; i++)
            {
                if (i != 1 && i != 8 && i != 10) (mNoneCheckProtocol).Add(new rProtocol(18, (byte)i));
                if (i < 15 && i != 1 && i != 8 && i != 10)
                {
                    (mNoneCheckProtocol).Add(new rProtocol(19, (byte)i));
                    (mNoneCheckProtocol).Add(new rProtocol(20, (byte)i));
                }
            }
            // The loop runs i from 1 to 8 and skips 1, 2 and 5, so main 22 gains subs 3, 4, 6, 7
            // and 8.
            for (byte i = 1; i <= 8; i++) //回應
            {
                if (i == 1 || i == 2 || i == 5 || i == 21 || i == 22) continue;
                (mNoneCheckProtocol).Add(new rProtocol(22, (byte)i));
            }
            (mNoneCheckProtocol).Add(new rProtocol(31, 20));
            (mNoneCheckProtocol).Add(new rProtocol(239, 1));//Service response
            (mNoneCheckProtocol).Add(new rProtocol(249, 1));//Ping response
            (mNoneCheckProtocol).Add(new rProtocol(249, 2));//Ping response
            (mNoneCheckProtocol).Add(new rProtocol(252, 0));//Service response
            (mNoneCheckProtocol).Add(new rProtocol(252, 13));//Service response
            (mNoneCheckProtocol).Add(new rProtocol(253, 51));//Service response
            (mNoneCheckProtocol).Add(new rProtocol(254, 1));//遊戲系統回應
            (mNoneCheckProtocol).Add(new rProtocol(255, 0));//Service response 斷線回應 (Client request DisConnect後會受到)
            (mNoneCheckProtocol).Add(new rProtocol(255, 1));//Service response 主機的Ping請求(用來判斷主機是否存活)
            (mNoneCheckProtocol).Add(new rProtocol(33, 4));
            (mNoneCheckProtocol).Add(new rProtocol(34, 11));
            (mNoneCheckProtocol).Add(new rProtocol(7, 3));//Roule
        }
        #endregion

    }

    /// <summary>
    /// 釋放函數
    /// </summary>
    public void Free()
    {
        // Once mSocket is null, Update, SendMessage and ReConnect do nothing, and CloseSocket only
        // sets the status.
        GameInfo.NetMgr = null;

        if (mNoneCheckProtocol != null)
        {
            mNoneCheckProtocol.Clear();
            mNoneCheckProtocol = null;
        }

        if (mTmpMsg != null)
        {
            mTmpMsg.Dispose();
            mTmpMsg = null;
        }

        if (mSocket != null)
        {
            mSocket.Dispose();
            mSocket = null;
        }
    }

    /// <summary>
    /// 切換時的函數
    /// </summary>
    /// <param name="vIsPause"></param>
    public void OnApplicationPause(bool vIsPause)
    {
        // Only resuming triggers anything. It reconnects whatever the current status is,
        // restarting the 5-second WaitConnect deadline but leaving the retry counters untouched.
        if (!vIsPause)
        {
            ReConnect();
        }
    }

    #region 封包檢查函數

    /// <summary>
    /// 該封包是否為要檢查的
    /// </summary>
    /// <param name="vMainNo"></param>
    /// <returns></returns>
    private bool CheckProtocol(byte vMainNo)
    {
        // Returns false as soon as any entry shares the main number, whatever its sub number; for
        // example, main 7 with sub 1 matches the (7, 3) entry.
        foreach (rProtocol iItem in mNoneCheckProtocol)
        {
            if (vMainNo == (iItem).MainNo)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 該封包是否為要檢查的
    /// </summary>
    /// <param name="vMainNo"></param>
    /// <returns></returns>
    private bool CheckProtocol(byte vMainNo, byte vSubNo)
    {
        // Both numbers must match a single entry, so (7, 1) is not exempt here even though
        // CheckProtocol(7) returns false.
        foreach (rProtocol iItem in mNoneCheckProtocol)
        {
            if (vMainNo == (iItem).MainNo && vSubNo == (iItem).SubNo)
            {
                return false;
            }
        }
        return true;
    }

    private bool CheckCanPing()
    {
        // Three conditions must all hold: the role is logged in, at least one second has passed
        // since the last DoPing, and pinging is enabled.
        if (!GameInfo.RoleMgr.IsLogin) return false;
        if (mIntervalPingTick > DateTime.Now.Ticks) return false;
        if (mIsCanPing) return true;
        return false;
    }

    #endregion 封包檢查函數

    public void Update()
    {
        // Runs the receive, status, ping and relogin steps in that order on each call.
        if (mSocket == null) return;
        Update_Receive();
        Update_Status();
        Update_Ping();
        Update_Relogin();
    }

    public void Update_Receive()
    {
        if (mSocket != null)  mSocket.Update_Receive();
    }

    /// <summary>
    /// UpdateStatus
    /// </summary>
    public void Update_Status()
    {
        // Throttles the check to once per second: 10,000,000 ticks of 100 ns each make one second.
        if (mUpdateStatusTick > DateTime.Now.Ticks) return;
        mUpdateStatusTick = DateTime.Now.Ticks + 10000000;//1s

        // TimeSpan.Seconds is the truncated seconds component, not TotalSeconds. A deadline 0.6 s
        // in the past gives 0, so the "< 0" branches fire only once a full second has passed.
        TimeSpan iTimeout = mTimeout - DateTime.Now;
        switch (mStatus)
        {
            case (int)eNetStatus.Standby:
                GameInfo.UIMgr.HideNet();
                break;
            case (int)eNetStatus.Login:
                // Login waits up to the 30 seconds set by DoLogin; when that expires it logs out
                // and shows a message instead of retrying.
                if (iTimeout.Seconds < 0)
                {
                    GameInfo.GameMgr.Logout();
                    GameInfo.UIMgr.OpenUI <rUI_Msg> ( eUI.Msg, new rUI_Msg (string.Empty,Const_Common.GetDataString(60263), null ) );
                }
                break;
            case (int)eNetStatus.WaitConnect:
                if (iTimeout.Seconds < 0)//斷線
                {
                    // The first two timeouts since StartConnect reconnect silently and keep the
                    // remembered packet. After that, each timeout rebuilds the socket in
                    // WaitRelogin, discards the remembered packet and shows the relogin prompt,
                    // whether or not mRetryTimes has any count left.
                    if (mAutoRetryTimes > 0)
                    {
                        mAutoRetryTimes--;
                        CloseSocket((int)eNetStatus.WaitConnect);
                        ReConnect();
                    }
                    else if (mRetryTimes > 0)
                    {
                        mRetryTimes--;
                        CloseSocket((int)eNetStatus.WaitRelogin, true);
                        ShowUI_ReLogin();
                    }
                    else
                    {
                        CloseSocket((int)eNetStatus.WaitRelogin, true);
                        ShowUI_ReLogin();
                    }
                }
                else if (iTimeout.Seconds < 4)
                {
                    // With a 5-second deadline this runs while 3, 2, 1 or 0 whole seconds remain,
                    // so ShowUI_WaitConnect gets elapsed values from 1 to 4.
                    ShowUI_WaitConnect(4, iTimeout.Seconds);
                }
                break;
            case (int)eNetStatus.WaitProtocol:
                if (iTimeout.Seconds < 0)//封包逾時
                {
                    // A reply timeout restores both retry budgets and rebuilds the socket without
                    // clearing mTmpMsg, so the packet that timed out can be resent after
                    // reconnecting.
                    mAutoRetryTimes = 2;
                    mRetryTimes = 4;
                    CloseSocket((int)eNetStatus.WaitRelogin);
                    // ShowUI_ProtocolTimeOut invokes ReConnect at once, so the status moves from
                    // WaitRelogin straight to WaitConnect in this same pass.
                    ShowUI_ProtocolTimeOut(new Action(ReConnect));
                }
                else if (iTimeout.Seconds < 4)
                {
                    ShowUI_WaitConnect(4, iTimeout.Seconds);
                }
                break;
            case (int)eNetStatus.WaitRelogin:
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Update_Ping
    /// </summary>
    public void Update_Ping()
    {
        if (CheckCanPing())
        {
            DoPing();
        }
    }

    /// <summary>
    /// Update_Relogin
    /// </summary>
    public void Update_Relogin()
    {
    }

    #region SocketEvent

    public void DoError(object sender, EventArgs e)
    {
    }

    public void DoReceive(object sender, EventArgs e)
    {
    }

    public void DoSendMsg(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A logged-in role gets its remembered packet and any pending ping resent; otherwise the login
    /// request is sent.
    /// </summary>
    public void DoConnect(object sender, EventArgs e)
    {
        if (GameInfo.RoleMgr.IsLogin)
        {
            DoResendMsg();
        }
        else
        {
            DoLogin();
        }
    }

    public void DoDisConnect(object sender, EventArgs e)
    {
    }

    public void DoProtocolAnalyzer(object sender, EventArgs e)
    {
        // Event arguments of any other type are ignored.
        if (e is ProtocolAnalyzerEventArgs)
        {
            ProtocolAnalyzerEventArgs eArgs = e as ProtocolAnalyzerEventArgs;
            if (mTmpMsg.IsUsed)
            {
                // A reply counts only when its main and sub numbers equal those of the remembered
                // packet; the packet is then dropped and any WaitProtocol wait ends. A reply that
                // doesn't match leaves both the packet and the status as they are.
                if ((mTmpMsg.MainNo == eArgs.mainno) && (mTmpMsg.SubNo == eArgs.subno))
                {
                    mTmpMsg.Clear();
                    if (mStatus == (int)eNetStatus.WaitProtocol) mStatus = (int)eNetStatus.Standby;
                }
            }
            else if (mStatus == (int)eNetStatus.WaitProtocol)
            {
                // When no packet is remembered, any analyzed packet ends a WaitProtocol wait.
                mStatus = (int)eNetStatus.Standby;
            }
        }
    }
    #endregion SocketEvent

    /// <summary>
    /// 初始化連線
    /// </summary>
    public void StartConnect()
    {
        StartConnect(mIP, mLoginType);
    }

    /// <summary>
    /// 初始化連線
    /// </summary>
    public void StartConnect(string ip, eLoginType vLoginType)
    {
        // Stores the target, starts a 5-second WaitConnect deadline and resets the retry counters
        // to 2 and 4 before connecting; ReConnect and the parameterless overload reuse the stored
        // IP.
        if (mSocket != null)
        {
            mIP = ip;
            mLoginType = vLoginType;
            mStatus = (int)eNetStatus.WaitConnect;
            mTimeout = DateTime.Now.AddSeconds(5);
            mAutoRetryTimes = 2;
            mRetryTimes = 4;
            mSocket.Connect(ip, mPort);
        }
    }

    private void ReConnect()
    {
        if (mSocket != null)
        {
            // Unlike StartConnect, this leaves the retry counters alone, so Update_Status can
            // count them down across successive attempts.
            mStatus = (int)eNetStatus.WaitConnect;
            mTimeout = DateTime.Now.AddSeconds(5);
            mSocket.Connect(mIP, mPort);
        }
    }

    /// <summary>
    /// 關閉 Socket
    /// </summary>
    /// <param name="vStatus"></param>
    /// <param name="vIsClear">是否清除錯誤的封包</param>
    public void CloseSocket(int vStatus, bool vIsClear = false)
    {
        // The status is set even when there is no socket to rebuild.
        mStatus = vStatus;
        if (mSocket != null)
        {
            // The old socket is disposed and replaced rather than reused; its SessionID is carried
            // over to the new one.
            uint sID = mSocket.SessionID;
            mSocket.Dispose();
            mSocket = null;
            mSocket = new SockectClient(mHeadCode, mPackCompressSize, mLog);            
            mSocket.SessionID = sID;
            mSocket.OnReceive += new NetEvent(DoReceive);
            mSocket.OnSendMsg += new NetEvent(DoSendMsg);
            mSocket.OnConnect += new NetEvent(DoConnect);
            mSocket.OnDisConnect += new NetEvent(DoDisConnect);
            mSocket.OnError += new NetEvent(DoError);
            mSocket.OnProtocolAnalyzer += new NetEvent(DoProtocolAnalyzer);

            // Clearing is optional so the timeout paths that expect a resend can keep the
            // remembered packet.
            if (vIsClear) mTmpMsg.Clear();
            GameInfo.ProtocolMgr.Init();
        }
    }

    private void DoLogin()
    {
        // Login gets a 30-second deadline, longer than the 5 seconds used for connecting and for
        // replies.
        mStatus = (int)eNetStatus.Login;
        mTimeout = DateTime.Now.AddSeconds(30);
        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        iMsg.WriteStringByUShort(GameInfo.RoleMgr.Account);//帳號
        iMsg.WriteStringByUShort(GameInfo.RoleMgr.Password);//密碼
        iMsg.WriteUShort(VersionInfo.LOGINNUM);//渠道編號
        iMsg.WriteByte((byte)GameInfo.RoleMgr.LoginType);//實際的渠道編號
        iMsg.WriteByte(VersionInfo.LOGINMODE);//登入方式
        // Sent as main 1, sub 1, a pair that is exempt from the reply deadline; because main 1 is
        // listed, the request is also never remembered for resend.
        SendMessage((byte)1, (byte)1, iMsg);
    }

    /// <summary>
    /// 送出Ping
    /// </summary>
    private void DoPing()
    {
        // Marks a ping as in flight and blocks the next one for a second. The ping goes out with
        // serial 0 and, being exempt, neither arms a deadline nor is remembered.
        mIsWaitPing = true;
        mSendPingTick = System.DateTime.Now.Ticks;
        mIntervalPingTick = System.DateTime.Now.Ticks + 10000000;//1s
        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        SendMessage((byte)1, (byte)199/*Ping*/, iMsg);
    }

    /// <summary>
    /// 接收Ping
    /// </summary>
    public void DoRevPing()
    {
        mIsCanPing = true;
        mIsWaitPing = false;
        // Ticks are 100 ns, so dividing by 10,000 gives milliseconds; a 2,500,000-tick round trip
        // stores 250.
        mLastPingTick = (System.DateTime.Now.Ticks - mSendPingTick) / 10000;
        mCheckConnectTick = 20;
    }

    /// <summary>
    /// 重發封包
    /// </summary>
    public void DoResendMsg()
    {
        // The status drops to Standby first; the resend below raises it to WaitProtocol again if
        // its pair is not exempt.
        mStatus = (int)eNetStatus.Standby;
        if (mTmpMsg.IsUsed)
        {
            // Sends a copy with vIsResend true, so the original serial is kept. mTmpMsg stays in
            // use, so SendMessage does not overwrite it, and it remains until a matching reply
            // clears it.
            TNetMsg iMsg = new TNetMsg();
            iMsg.MainNo = mTmpMsg.MainNo;
            iMsg.SubNo = mTmpMsg.SubNo;
            iMsg.SerialNo = mTmpMsg.SerialNo;
            if (mTmpMsg.Msg != null) iMsg.Msg.Write(mTmpMsg.Msg.CopyBuff());
            SendMessage(iMsg.MainNo, iMsg.SubNo, iMsg.SerialNo, iMsg.Msg, true);
        }

        // A ping that was still unanswered when the connection dropped is sent again.
        if (mIsWaitPing)
        {
            DoPing();
        }
    }

    /// <summary>
    /// 重新登入
    /// </summary>
    private void Relogin()
    {
        // Drops the remembered packet and closes the socket without rebuilding it, leaving
        // recovery to the button, which calls GameMgr.ReLogin.
        mTmpMsg.Clear();
        mStatus = (int)eNetStatus.WaitRelogin;
        mSocket.Close();
        GameInfo.UIMgr.HideNet();
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>( eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty,"線路不穩!!\n請待線路流暢後再重新連線","重新連線", new OnUIClickEvent(GameInfo.GameMgr.ReLogin),false,0f,null ) );
    }

    public void ShowUI_ReLogin()
    {
        // Follows the same prompt pattern as Relogin, with both texts taken from the string table.
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty,Const_Common.GetDataString(60264), Const_Common.GetDataString(60265), new OnUIClickEvent(GameInfo.GameMgr.ReLogin),false,0f,null ));
        GameInfo.UIMgr.HideNet();
    }

    /// <summary>
    /// 顯示封包逾時
    /// </summary>
    /// <param name="vCallback"></param>
    public void ShowUI_ProtocolTimeOut(Action vCallback)
    {
        // Shows the timeout notice and runs the callback right away instead of waiting for input.
        GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60266) ,false, false);
        vCallback.Invoke();
    }

    /// <summary>
    /// 顯示Showing畫面
    /// </summary>
    /// <param name="vSecond1"></param>
    /// <param name="vSecond2"></param>
    public void ShowUI_WaitConnect(int vSecond1, int vSecond2)
    {
        // Gives the elapsed waiting time: from Update_Status it is 4 minus the remaining seconds,
        // so 3 remaining gives 1 and 2 remaining gives 2.
        int iSecond = vSecond1 - vSecond2;
        string iBaseStr = "ZERSFWLCBKJ";
        // Splits MainNo and SubNo into decimal digits, each used as a position in iBaseStr; MainNo
        // 31, for example, picks the characters at positions 3 and 1. Values below 10 or 100 use
        // only their lowest one or two digits.
        byte iIndex = (byte)((GameInfo.NetMgr.TmpMsg.MainNo % 1000) / 100);
        byte iIndex1 = (byte)((GameInfo.NetMgr.TmpMsg.MainNo % 100) / 10);
        byte iIndex2 = (byte)((GameInfo.NetMgr.TmpMsg.MainNo % 10) / 1);
        byte iIndex3 = (byte)((GameInfo.NetMgr.TmpMsg.SubNo % 1000) / 100);
        byte iIndex4 = (byte)((GameInfo.NetMgr.TmpMsg.SubNo % 100) / 10);
        byte iIndex5 = (byte)((GameInfo.NetMgr.TmpMsg.SubNo % 10) / 1);
        string iMain = string.Empty;
        if (GameInfo.NetMgr.TmpMsg.MainNo < 10) iMain = iBaseStr[iIndex2].ToString();
        else if (GameInfo.NetMgr.TmpMsg.MainNo < 100) iMain = iBaseStr[iIndex1] + iBaseStr[iIndex2].ToString();
        else iMain = iBaseStr[iIndex] + iBaseStr[iIndex1] + iBaseStr[iIndex2].ToString();
        string iSub = string.Empty;
        if (GameInfo.NetMgr.TmpMsg.SubNo < 10) iSub = iBaseStr[iIndex5].ToString();
        else if (GameInfo.NetMgr.TmpMsg.SubNo < 100) iSub = iBaseStr[iIndex4] + iBaseStr[iIndex5].ToString();
        else iSub = iBaseStr[iIndex3] + iBaseStr[iIndex4] + iBaseStr[iIndex5].ToString();

        // The digit prefix appears only while a packet is remembered; the second ShowNet argument
        // becomes true once two or more seconds have elapsed.
        if (GameInfo.NetMgr.TmpMsg.IsUsed)
        {
            if (iSecond < 2)
            {
                GameInfo.UIMgr.ShowNet(iMain + "-" + iSub + Const_Common.GetDataString(60267),false,false);
            }
            else
            {
                GameInfo.UIMgr.ShowNet(iMain + "-" + iSub + Const_Common.GetDataString(60267), true, false);
            }
        }
        else
        {
            if (iSecond < 2)
            {
                GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60267),false, false);
            }
            else
            {
                GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60267), true, false);
            }
        }
    }

    public void SendMessage(byte mainno, byte subno, ByteArrayBuffer msg)
    {
        // Callers of this overload always get a freshly assigned serial.
        SendMessage(mainno, subno, 0, msg, false);
    }

    public void SendMessage(byte mainno, byte subno, byte serialno, ByteArrayBuffer msg)
    {
        // Passes vIsResend true, so the caller's serial is sent as given rather than replaced.
        SendMessage(mainno, subno, serialno, msg, true);
    }

    private void SendMessage(byte vMainNo, byte vSubNO, byte vSerialNo, ByteArrayBuffer vMsg, bool vIsResend)
    {
        if (mSocket == null) return;

        //除了PING封包外，其他都要序號
        if ((vMainNo == 1) && (vSubNO == 199))
        {
            // Ping always carries serial 0; every other packet takes the next serial unless it is
            // a resend.
            vSerialNo = 0;
        }
        else if (!vIsResend)
        {
            vSerialNo = GetNewSerialID();
        }

        //記錄此次封包,如果可以重連,會自動重送之前的封包
        if (CheckProtocol(vMainNo))
        {
            // Only one packet is remembered at a time. While one is pending, newer packets are
            // still sent but not recorded, so only the oldest unanswered one is resent after a
            // reconnect.
            if (!mTmpMsg.IsUsed)
            {
                mTmpMsg.IsUsed = true;
                mTmpMsg.MainNo = vMainNo;
                mTmpMsg.SubNo = vSubNO;
                mTmpMsg.SerialNo = vSerialNo;
                if ( vMsg != null) mTmpMsg.Msg.Write(vMsg.CopyBuff());
            }
        }

        //檢查是否已連線
        if (!mSocket.Connected)
        {
            // Recording happens before this check, so a packet with a non-exempt main number sent
            // while disconnected is kept and later resent by DoConnect instead of being sent here.
            // StartConnect also restores both retry budgets.
            CloseSocket((int)eNetStatus.ReadyConnect, false);
            StartConnect();
            mIsCanPing = false;
            return;
        }

        //設定等待封包的狀態與逾時時間
        if (CheckProtocol(vMainNo, vSubNO))
        {
            // Arms a 5-second reply deadline unless the exact main/sub pair is exempt;
            // Update_Status treats its expiry as a protocol timeout.
            mStatus = (int)eNetStatus.WaitProtocol;
            mTimeout = DateTime.Now.AddSeconds(5);
        }

        mSocket.SendMsg( vMainNo, vSubNO, vMsg, vSerialNo );        
    }

    private byte GetNewSerialID()
    {
        // Advances the counter and wraps from 255 to 1, skipping the 0 that Ping uses: 254 becomes
        // 255, and 255 becomes 1.
        byte iSID = mSerialID;
        if (mSerialID < 255)
        {
            iSID++;
        }
        else
        {
            iSID = 1;
        }
        mSerialID = iSID;

        return (mSerialID);
    }

    /// <summary>
    /// Set once a roule request is sent; nothing in this class sets it back to false.
    /// </summary>
    public bool mRouleSendCheck;

    public void SendProRoule(ushort vItemID)
    {
        // Sends only while no earlier request is flagged and no Roule UI is open. Main 7 is in the
        // exempt list, so this packet is never remembered for resend, but (7, 1) still arms the
        // reply deadline.
        TUI_Roule iRoule = (TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule);
        if (!mRouleSendCheck && iRoule==null)
        {

            ByteArrayBuffer iMsg = new ByteArrayBuffer();
            iMsg.WriteUShort(vItemID);
            SendMessage((byte)7, (byte)1, iMsg);
            mRouleSendCheck = true;
        }
    }
    #endregion --函數宣告--
}
