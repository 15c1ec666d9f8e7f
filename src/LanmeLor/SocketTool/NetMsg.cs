/*
 * Network message with main and sub command numbers and a ByteArrayBuffer payload.
 */
using System;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    [Serializable]
    public struct NETMSG
    {
        public byte MainNo;
        public byte SubNo;
        public ByteArrayBuffer Command;
    }
}
