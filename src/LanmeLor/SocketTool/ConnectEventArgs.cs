/*
 * Declares the EventArgs types for socket events. Only ProtocolAnalyzerEventArgs carries data: two
 * public bytes, mainno and subno.
 */
using System;

namespace LanmeLor.SocketTool 
{
    #region Socket事件
    public class ConnectEventArgs:EventArgs
    {
    }
    public class DisConnectEventArgs:EventArgs
    {
    }
    public class ReceiveEventArgs:EventArgs
    {
    }
    public class SendMsgEventArgs:EventArgs
    {
    }
    public class ErrorEventArgs : EventArgs 
    {
    }

    public class ProtocolAnalyzerEventArgs : EventArgs
    {
        public byte mainno;

        public byte subno;

    }
    #endregion
}
