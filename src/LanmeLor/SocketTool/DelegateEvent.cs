using System;
using System.Net.Sockets;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    //當收到封包時
    public delegate void NetEvent(object sender, EventArgs e);
    //處理封包訊息
    public delegate void TNetMessageProc(ByteArrayBuffer msg);
    //Event for write log.
    public delegate void LogEvent(string text);
}
