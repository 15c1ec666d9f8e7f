using System;
using System.IO;
using System.IO.Compression;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// The framing of one connection, for either end. A packet is PACKAGEHEAD (HeadSize bytes,
    /// little-endian, fields in their declared order: Version, DataLen, MainNo, SubNo, PackCompress,
    /// SectionID, SerialID) followed by the body; DataLen counts the header too. A body longer than
    /// the compress size is deflated and flagged with PackCompress.
    /// </summary>
    public class PacketFrame
    {
        public const int HeadSize = 14;

        private readonly ushort mHeadCode;
        private readonly int mCompressSize;

        /// <summary>收到還沒組成整包的資料</summary>
        private byte[] mRecv = new byte[4096];
        private int mRecvLen;

        /// <param name="vHeadCode">the Version of every packet; a packet with another one is refused</param>
        /// <param name="vCompressSize">bodies longer than this are compressed (0: never)</param>
        public PacketFrame(ushort vHeadCode, int vCompressSize)
        {
            mHeadCode = vHeadCode;
            mCompressSize = vCompressSize;
        }

        /// <summary>Builds one whole packet of the body.</summary>
        public byte[] Pack(byte vMainNo, byte vSubNo, byte vSerialID, uint vSectionID, byte[] vBody)
        {
            bool vCompress = mCompressSize > 0 && vBody.Length > mCompressSize;
            if (vCompress)
            {
                using (MemoryStream vDst = new MemoryStream())
                {
                    using (DeflateStream vZip = new DeflateStream(vDst, CompressionMode.Compress)) vZip.Write(vBody, 0, vBody.Length);
                    vBody = vDst.ToArray();
                }
            }
            int vLen = HeadSize + vBody.Length;
            byte[] p = new byte[vLen];
            Put(p, 0, mHeadCode, 2);
            Put(p, 2, (uint)vLen, 4);
            p[6] = vMainNo;
            p[7] = vSubNo;
            p[8] = (byte)(vCompress ? 1 : 0);
            Put(p, 9, vSectionID, 4);
            p[13] = vSerialID;
            Buffer.BlockCopy(vBody, 0, p, HeadSize, vBody.Length);
            return p;
        }

        /// <summary>Adds bytes received from the peer.</summary>
        public void Append(byte[] vData, int vOffset, int vCount)
        {
            if (mRecvLen + vCount > mRecv.Length) Array.Resize(ref mRecv, Math.Max(mRecv.Length * 2, mRecvLen + vCount));
            Buffer.BlockCopy(vData, vOffset, mRecv, mRecvLen, vCount);
            mRecvLen += vCount;
        }

        /// <summary>
        /// Takes the next whole packet off the bytes received; false while none is complete. The body
        /// comes inflated. A header whose Version is not the head code (or whose DataLen is shorter
        /// than the header) throws InvalidDataException: the stream can no longer be followed.
        /// </summary>
        public bool TryUnpack(out PACKAGEHEAD vHead, out ByteArrayBuffer vBody)
        {
            vHead = new PACKAGEHEAD();
            vBody = null;
            if (mRecvLen < HeadSize) return false;
            vHead.Version = (ushort)Get(mRecv, 0, 2);
            vHead.DataLen = Get(mRecv, 2, 4);
            vHead.MainNo = mRecv[6];
            vHead.SubNo = mRecv[7];
            vHead.PackCompress = mRecv[8] != 0;
            vHead.SectionID = Get(mRecv, 9, 4);
            vHead.SerialID = mRecv[13];
            if (vHead.Version != mHeadCode || vHead.DataLen < HeadSize)
            {
                throw new InvalidDataException("PACKAGEHEAD: Version " + vHead.Version + ", DataLen " + vHead.DataLen);
            }
            if (vHead.DataLen > mRecvLen) return false;

            int vLen = (int)vHead.DataLen;
            byte[] vData = new byte[vLen - HeadSize];
            Buffer.BlockCopy(mRecv, HeadSize, vData, 0, vData.Length);
            Buffer.BlockCopy(mRecv, vLen, mRecv, 0, mRecvLen - vLen);
            mRecvLen -= vLen;

            vBody = new ByteArrayBuffer(vData, vHead.PackCompress);
            vBody.Decompress();
            return true;
        }

        private static void Put(byte[] p, int vAt, uint v, int n)
        {
            for (int i = 0; i < n; i++) p[vAt + i] = (byte)(v >> (8 * i));
        }

        private static uint Get(byte[] p, int vAt, int n)
        {
            uint v = 0;
            for (int i = 0; i < n; i++) v |= (uint)p[vAt + i] << (8 * i);
            return v;
        }
    }
}
