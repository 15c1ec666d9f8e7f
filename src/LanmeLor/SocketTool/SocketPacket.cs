/*
 * Pairs a socket with its own 1024-byte data buffer, and declares PacketPool as a CacheBufPool of
 * these packets constructed with 1024.
 */
using System.Net.Sockets;
using LanmeLor.Memory;
using System.IO.Compression;


namespace LanmeLor.SocketTool
{
    class SocketPacket
    {
        public System.Net.Sockets.Socket workSocket; 

        public byte[] dataBuffer = new byte[1024]; 

        public SocketPacket() 
        { 

        }
    }

    class PacketPool : CacheBufPool<SocketPacket> 
    {
        public PacketPool() : base(1024) { }
    }
}
