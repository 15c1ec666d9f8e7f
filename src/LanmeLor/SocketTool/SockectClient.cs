using System;
using System.Collections.Generic;
using System.Net.Sockets;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// The game's TCP connection to its server. Each message goes out framed by PacketFrame with the
    /// head code as Version, the session id as SectionID and the message's serial number as SerialID.
    /// Bytes are received on a background thread; each whole message, and each connect, disconnect
    /// or error, waits until Update_Receive, which raises the events and calls the AddEvent handler
    /// of the message's (main, sub) on its caller's thread.
    /// </summary>
    public class SockectClient : IDisposable
    {
        public event NetEvent OnReceive;
        public event NetEvent OnSendMsg;
        public event NetEvent OnConnect;
        public event NetEvent OnDisConnect;
        public event NetEvent OnError;
        public event NetEvent OnProtocolAnalyzer;

        private readonly ushort mHeadCode;
        private readonly ushort mPackCompressSize;
        private readonly LogEvent mLog;
        private readonly object mLock = new object();
        private readonly PacketPool mPool = new PacketPool();
        private readonly Dictionary<int, TNetMessageProc> mEvents = new Dictionary<int, TNetMessageProc>();
        /// <summary>NETMSG or the EventArgs of a connect/disconnect/error, for Update_Receive</summary>
        private readonly Queue<object> mInbox = new Queue<object>();

        private Socket mSocket;
        private PacketFrame mFrame;
        private bool mIsConnected;
        private bool mIsDisposed;

        /// <summary>
        /// Session id given by the server at login; kept across reconnects by the caller.
        /// </summary>
        public uint SessionID { get; set; }

        public bool Connected
        {
            get { lock (mLock) return mSocket != null && mIsConnected && mSocket.Connected; }
        }

        public SockectClient(ushort vHeadCode, ushort vPackCompressSize, LogEvent vLog)
        {
            mHeadCode = vHeadCode;
            mPackCompressSize = vPackCompressSize;
            mLog = vLog;
        }

        /// <summary>Registers (or replaces) the handler of the messages (main, sub).</summary>
        public void AddEvent(byte vMainNo, byte vSubNo, TNetMessageProc vProc)
        {
            mEvents[vMainNo << 8 | vSubNo] = vProc;
        }

        /// <summary>Drops any connection and starts a new one; OnConnect or OnError tells how it went.</summary>
        public void Connect(string vIP, int vPort)
        {
            Close();
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.NoDelay = true;
            lock (mLock)
            {
                if (mIsDisposed) return;
                mSocket = s;
                mFrame = new PacketFrame(mHeadCode, mPackCompressSize);
                mIsConnected = false;
            }
            try
            {
                s.BeginConnect(vIP, vPort, DoConnected, s);
            }
            catch (Exception e)
            {
                Drop(s, e);
            }
        }

        private void DoConnected(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            try
            {
                s.EndConnect(ar);
            }
            catch (Exception e)
            {
                Drop(s, e);
                return;
            }
            lock (mLock)
            {
                if (s != mSocket) return;
                mIsConnected = true;
                mInbox.Enqueue(new ConnectEventArgs());
            }
            BeginReceive(s);
        }

        private void BeginReceive(Socket s)
        {
            SocketPacket p = mPool.Pop();
            p.workSocket = s;
            try
            {
                s.BeginReceive(p.dataBuffer, 0, p.dataBuffer.Length, SocketFlags.None, DoReceived, p);
            }
            catch (Exception e)
            {
                mPool.Push(p);
                Drop(s, e);
            }
        }

        private void DoReceived(IAsyncResult ar)
        {
            SocketPacket p = (SocketPacket)ar.AsyncState;
            Socket s = p.workSocket;
            try
            {
                int n = s.EndReceive(ar);
                if (n <= 0)
                {
                    Drop(s, null);
                    return;
                }
                lock (mLock)
                {
                    if (s != mSocket) return;
                    mFrame.Append(p.dataBuffer, 0, n);
                    PACKAGEHEAD vHead;
                    ByteArrayBuffer vBody;
                    while (mFrame.TryUnpack(out vHead, out vBody))
                    {
                        mInbox.Enqueue(new NETMSG { MainNo = vHead.MainNo, SubNo = vHead.SubNo, Command = vBody });
                    }
                }
            }
            catch (Exception e)
            {
                Drop(s, e);
                return;
            }
            finally
            {
                p.workSocket = null;
                mPool.Push(p);
            }
            BeginReceive(s);
        }

        /// <summary>
        /// Ends the connection s if it is still the current one: an error is logged and queued as
        /// OnError, an established connection is queued as OnDisConnect.
        /// </summary>
        private void Drop(Socket s, Exception vError)
        {
            lock (mLock)
            {
                if (s == null || s != mSocket) return;
                mSocket = null;
                if (vError != null) mInbox.Enqueue(new ErrorEventArgs());
                if (mIsConnected) mInbox.Enqueue(new DisConnectEventArgs());
                mIsConnected = false;
            }
            s.Close();
            if (vError != null) Log("SockectClient error: " + vError.Message);
        }

        /// <summary>Frames the message and sends it; a failed send ends the connection.</summary>
        public void SendMsg(byte vMainNo, byte vSubNo, ByteArrayBuffer vMsg, byte vSerialNo)
        {
            Socket s;
            PacketFrame vFrame;
            lock (mLock)
            {
                s = mSocket;
                vFrame = mFrame;
            }
            if (s == null) return;
            byte[] vPacket = vFrame.Pack(vMainNo, vSubNo, vSerialNo, SessionID, vMsg != null ? vMsg.CopyBuff() : new byte[0]);
            try
            {
                lock (s) s.Send(vPacket);
            }
            catch (Exception e)
            {
                Drop(s, e);
                return;
            }
            if (OnSendMsg != null) OnSendMsg(this, new SendMsgEventArgs());
        }

        /// <summary>Raises the queued events and hands each received message to its handler.</summary>
        public void Update_Receive()
        {
            while (true)
            {
                object vItem;
                lock (mLock)
                {
                    if (mIsDisposed || mInbox.Count == 0) return;
                    vItem = mInbox.Dequeue();
                }
                if (vItem is NETMSG) Dispatch((NETMSG)vItem);
                else if (vItem is ConnectEventArgs) Raise(OnConnect, (EventArgs)vItem);
                else if (vItem is DisConnectEventArgs) Raise(OnDisConnect, (EventArgs)vItem);
                else Raise(OnError, (EventArgs)vItem);
            }
        }

        private void Dispatch(NETMSG vMsg)
        {
            Raise(OnReceive, new ReceiveEventArgs());
            Raise(OnProtocolAnalyzer, new ProtocolAnalyzerEventArgs { mainno = vMsg.MainNo, subno = vMsg.SubNo });
            TNetMessageProc vProc;
            if (!mEvents.TryGetValue(vMsg.MainNo << 8 | vMsg.SubNo, out vProc))
            {
                Log("SockectClient: no handler for " + vMsg.MainNo + "-" + vMsg.SubNo);
                return;
            }
            try
            {
                vProc(vMsg.Command);
            }
            catch (Exception e)
            {
                Log("SockectClient: handler " + vMsg.MainNo + "-" + vMsg.SubNo + " failed: " + e);
            }
        }

        private void Raise(NetEvent vEvent, EventArgs e)
        {
            if (vEvent != null) vEvent(this, e);
        }

        private void Log(string vText)
        {
            if (mLog != null) mLog(vText);
        }

        /// <summary>Ends the connection (OnDisConnect follows if it was established).</summary>
        public void Close()
        {
            Socket s;
            lock (mLock) s = mSocket;
            Drop(s, null);
        }

        public void Dispose()
        {
            Close();
            lock (mLock)
            {
                mIsDisposed = true;
                mInbox.Clear();
            }
            mEvents.Clear();
        }
    }
}
