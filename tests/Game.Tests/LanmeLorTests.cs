/*
 * Runs the client connection against a raw socket peer on loopback. Open connects the client to a
 * listener and wraps the accepted socket in a PacketFrame with the same head code and compression
 * threshold. PeerReceive reads what the client sent by feeding socket bytes into that frame until
 * a packet unpacks. Pump drives traffic the other way by calling Update_Receive until a condition
 * holds or five seconds pass. Open must run first in each test, since the other helpers use the
 * client and peer it sets up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LanmeLor.Memory;
using LanmeLor.SocketTool;
using Xunit;

// The game's connection (LanmeLor.SocketTool.SockectClient) against a peer on loopback that speaks
// the same framing through PacketFrame, as the server stand-in does.
public class LanmeLorTests : IDisposable
{
    /// <summary>
    /// Both ends are built with this head code, and the peer checks it against the header's
    /// Version.
    /// </summary>
    const ushort HeadCode = 29112;

    public struct Text4 { public char[] Text; }
    /// <summary>
    /// The split-message test writes its body to match these fields in order: a ushort, three mark
    /// bytes, UTF-16 text and a double.
    /// </summary>
    public struct Rec { public ushort Id; public byte[] Marks; public Text4 Name; public double Time; }

    /// <summary>
    /// Port 0 lets the system pick a free port, which Open reads back from LocalEndpoint.
    /// </summary>
    readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
    readonly List<string> mLog = new List<string>();
    SockectClient mClient;
    Socket mPeer;
    PacketFrame mPeerFrame;

    void Open(ushort vCompressSize)
    {
        mListener.Start();
        // The log callback collects the client's messages so that a Pump timeout can print them.
        mClient = new SockectClient(HeadCode, vCompressSize, t => mLog.Add(t));
        bool vConnected = false;
        mClient.OnConnect += (s, e) => vConnected = true;
        mClient.Connect("127.0.0.1", ((IPEndPoint)mListener.LocalEndpoint).Port);
        mPeer = mListener.AcceptSocket();
        mPeerFrame = new PacketFrame(HeadCode, vCompressSize);
        // The connect is only confirmed once OnConnect has fired during pumping.
        Pump(() => vConnected);
        Assert.True(mClient.Connected);
    }

    void Pump(Func<bool> vDone)
    {
        Stopwatch w = Stopwatch.StartNew();
        while (!vDone())
        {
            // The five-second ceiling fails the test with the client's log instead of hanging it.
            Assert.True(w.ElapsedMilliseconds < 5000, "timed out; log: " + string.Join("\n", mLog));
            mClient.Update_Receive();
            Thread.Sleep(5);
        }
    }

    // Reads from the peer's socket until one whole packet has come.
    (PACKAGEHEAD, ByteArrayBuffer) PeerReceive()
    {
        byte[] b = new byte[512];
        PACKAGEHEAD h;
        ByteArrayBuffer body;
        // Receive throws after five seconds if the packet never completes.
        mPeer.ReceiveTimeout = 5000;
        while (!mPeerFrame.TryUnpack(out h, out body)) mPeerFrame.Append(b, 0, mPeer.Receive(b));
        return (h, body);
    }

    public void Dispose()
    {
        mClient?.Dispose();
        mPeer?.Close();
        mListener.Stop();
    }

    [Fact]
    public void ClientMessageReachesPeerWithHeaderAndFieldsInOrder()
    {
        Open(1000);
        mClient.SessionID = 77;
        ByteArrayBuffer m = new ByteArrayBuffer();
        m.WriteByte(200); m.WriteShort(-3); m.WriteUShort(65000); m.WriteInt(-123456);
        m.WriteStringByByte("帳號abc"); m.WriteStringByUShort("pw");
        mClient.SendMsg(1, 1, m, 9);

        var (h, b) = PeerReceive();
        Assert.Equal(HeadCode, h.Version);
        Assert.Equal((byte)1, h.MainNo);
        Assert.Equal((byte)1, h.SubNo);
        Assert.Equal((byte)9, h.SerialID);
        Assert.Equal(77u, h.SectionID);
        Assert.False(h.PackCompress);
        // With a threshold of 1000 this body stays raw, so DataLen is HeadSize plus the body's
        // bytes.
        Assert.Equal(PacketFrame.HeadSize + m.CopyBuff().Length, (int)h.DataLen);
        Assert.Equal(200, b.ReadByte());
        Assert.Equal(-3, b.ReadShort());
        Assert.Equal(65000, b.ReadUShort());
        Assert.Equal(-123456, b.ReadInt());
        Assert.Equal("帳號abc", b.ReadStringByByte());
        Assert.Equal("pw", b.ReadStringByUShort());
        Assert.Equal(0, b.Available);
    }

    [Fact]
    public void LongBodiesAreCompressedBothWays()
    {
        // With a threshold of 100, 500 ints (2000 bytes) are compressed; the repeating i % 7
        // pattern shrinks them below 2000.
        Open(100);
        ByteArrayBuffer m = new ByteArrayBuffer();
        for (int i = 0; i < 500; i++) m.WriteInt(i % 7);
        mClient.SendMsg(14, 20, m, 1);
        var (h, b) = PeerReceive();
        Assert.True(h.PackCompress);
        Assert.True(h.DataLen < 2000);
        Assert.Equal(m.CopyBuff(), b.CopyBuff());

        // and back: the handler reads the inflated body; its own Decompress call changes nothing
        int[] vGot = null;
        mClient.AddEvent(14, 20, msg => { msg.Decompress(); vGot = Enumerable.Range(0, 500).Select(_ => msg.ReadInt()).ToArray(); });
        // The peer packs the raw body, so its own frame compresses it on the way to the client.
        mPeer.Send(mPeerFrame.Pack(14, 20, 0, 0, m.CopyBuff()));
        Pump(() => vGot != null);
        Assert.Equal(Enumerable.Range(0, 500).Select(i => i % 7), vGot);
    }

    [Fact]
    public void MessageSplitAcrossReadsIsHandedOnWhole()
    {
        Open(1000);
        ByteArrayBuffer m = new ByteArrayBuffer();
        m.WriteUShort(42); m.Write(new byte[] { 1, 2, 3 }); m.Write(System.Text.Encoding.Unicode.GetBytes("AB\0\0"));
        // The double fills the record's Time; the two -1 ints are then read back together as one
        // long -1.
        m.Write(BitConverter.GetBytes(45000.5)); m.WriteInt(-1); m.WriteInt(-1);
        byte[] p = mPeerFrame.Pack(2, 21, 0, 0, m.CopyBuff());
        byte[] second = mPeerFrame.Pack(2, 23, 0, 0, new byte[] { 1 });

        var vSeen = new List<string>();
        Rec vRec = new Rec { Marks = new byte[3] };
        // Each message's main-sub entry is logged before its handler's entry, which gives the
        // expected order.
        mClient.OnProtocolAnalyzer += (s, e) => vSeen.Add(((ProtocolAnalyzerEventArgs)e).mainno + "-" + ((ProtocolAnalyzerEventArgs)e).subno);
        mClient.AddEvent(2, 21, msg => { vRec = msg.ReadObject(vRec); vSeen.Add("long " + msg.ReadLong()); });
        mClient.AddEvent(2, 23, msg => vSeen.Add("bool " + msg.ReadBool()));

        // One Update_Receive after each partial send must hand nothing on while the packet is
        // incomplete.
        foreach (var (vFrom, vTo) in new[] { (0, 5), (5, 20) })    // part of the header, then of the body
        {
            mPeer.Send(p, vFrom, vTo - vFrom, SocketFlags.None);
            Thread.Sleep(50);
            mClient.Update_Receive();
            Assert.Empty(vSeen);
        }
        // Both packets arriving in one read must come out whole and in order.
        mPeer.Send(p.Skip(20).Concat(second).ToArray());    // the rest, and a second message behind it
        Pump(() => vSeen.Count == 4);

        Assert.Equal(new[] { "2-21", "long -1", "2-23", "bool True" }, vSeen);
        Assert.Equal(42, vRec.Id);
        Assert.Equal(new byte[] { 1, 2, 3 }, vRec.Marks);
        Assert.Equal("AB\0\0", new string(vRec.Name.Text));
        Assert.Equal(45000.5, vRec.Time);
    }
}
