// Stand-in for the game's server: a plain TCP server on 127.0.0.1 that speaks the client's framing
// (PACKAGEHEAD + ByteArrayBuffer bodies, through the project's own LanmeLor code) and answers each
// request (main, sub) with the messages that a reply file lists for it. It rebuilds no game rule and
// computes nothing from a request: every reply is written out in the file by whoever runs it.
//
// Start:  dotnet run --project stubs/GameServer -- PORT REPLYFILE [--head-code 29112] [--compress-size 1000]
//   PORT 16888 is the client's default; 0 takes a free port. The server prints
//   "listening on 127.0.0.1:PORT" once it accepts connections, then logs each request it gets
//   (main, sub, body length, body bytes in hex) and each reply it sends. A request that the file
//   doesn't name is logged as unanswered. The head code and compress size default to the client's
//   (TNetMgr: new SockectClient(29112, 1000, ...)).
//
// Reply file (JSON): keys are requests "main,sub"; each value is the list of messages sent back, in
// order, each time that request comes:
//   { "1,1": [ { "main": 1, "sub": 10, "note": "session id", "fields": [ ["uint", 1] ] },
//              { "main": 254, "sub": 1, "fields": [ ["ushort", 5], ["ustring", "Tester"] ] } ] }
// A key "main,sub#N" answers only the N-th time that request comes (counted from the server's start),
// in place of "main,sub". "note" is optional and only logged; "delay" (seconds, optional) waits
// before that message is sent, as a server's later step of a round would come; from there on the
// reply is sent in the background, so the connection goes on answering (the client's pings).
// Each field is [kind, value], written in order as the client's ByteArrayBuffer reads it (little-endian; text UTF-16LE, lengths in characters):
//   byte, bool, short, ushort, int, uint, long, ulong, float, double
//   date      a date-time text (e.g. "2024-01-02T03:04:05"), as an OLE date double (ReadDateTime)
//   bstring   a byte count, then the characters (ReadStringByByte)
//   ustring   a ushort count, then the characters (ReadStringByUShort)
//   wcharN    exactly N characters, cut or padded with NUL (ReadString(N); the WideCharN records)
//   json      any JSON value, as its JSON text filling the rest of the body (ReadBufToJSON)
//   hex       raw bytes written as hex digits, e.g. "01ff"
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanmeLor.Memory;
using LanmeLor.SocketTool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>One message to send back: its command pair and its finished body.</summary>
    class Reply
    {
        public byte MainNo;
        public byte SubNo;
        public string Note;
        public byte[] Body;
        public double Delay;
    }

    static class Program
    {
        static readonly object LogLock = new object();
        static Dictionary<string, List<Reply>> sReplies;
        static readonly Dictionary<string, int> sAsked = new Dictionary<string, int>();
        static ushort sHeadCode = 29112;
        static int sCompressSize = 1000;
        static int sConnCount;

        static int Main(string[] args)
        {
            List<string> vPos = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--head-code" && i + 1 < args.Length) sHeadCode = ushort.Parse(args[++i]);
                else if (args[i] == "--compress-size" && i + 1 < args.Length) sCompressSize = int.Parse(args[++i]);
                else vPos.Add(args[i]);
            }
            if (vPos.Count != 2)
            {
                Console.Error.WriteLine("usage: GameServer PORT REPLYFILE [--head-code 29112] [--compress-size 1000]");
                return 2;
            }
            try
            {
                sReplies = Load(vPos[1]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("reply file " + vPos[1] + ": " + e.Message);
                return 2;
            }

            TcpListener vListener = new TcpListener(IPAddress.Loopback, int.Parse(vPos[0]));
            vListener.Start();
            Log("listening on 127.0.0.1:" + ((IPEndPoint)vListener.LocalEndpoint).Port + " (head code " + sHeadCode + ", compress size " + sCompressSize + ", replies for " + sReplies.Count + " requests)");
            // A line on standard input comes back in the log as "mark: LINE": whoever reads the log then has every line before it.
            new Thread(() => { string vLine; while ((vLine = Console.ReadLine()) != null) Log("mark: " + vLine); }) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient vClient = vListener.AcceptTcpClient();
                int vId = Interlocked.Increment(ref sConnCount);
                Task.Run(() => Serve(vClient, vId));
            }
        }

        /// <summary>Reads the reply file and builds every body now, so that a wrong field fails at start.</summary>
        static Dictionary<string, List<Reply>> Load(string vPath)
        {
            Dictionary<string, List<Reply>> vMap = new Dictionary<string, List<Reply>>();
            JObject vRoot = JObject.Parse(File.ReadAllText(vPath));
            foreach (JProperty vReq in vRoot.Properties())
            {
                string[] vTime = vReq.Name.Split('#');
                string[] vPair = vTime[0].Split(',');
                if (vPair.Length != 2 || vTime.Length > 2) throw new FormatException("key \"" + vReq.Name + "\" is not \"main,sub\" or \"main,sub#N\"");
                string vKey = byte.Parse(vPair[0].Trim()) + "," + byte.Parse(vPair[1].Trim()) + (vTime.Length == 2 ? "#" + int.Parse(vTime[1].Trim()) : "");
                List<Reply> vList = new List<Reply>();
                foreach (JObject vMsg in (JArray)vReq.Value)
                {
                    ByteArrayBuffer vBody = new ByteArrayBuffer();
                    JArray vFields = (JArray)vMsg["fields"] ?? new JArray();
                    foreach (JArray f in vFields)
                    {
                        try
                        {
                            WriteField(vBody, (string)f[0], f[1]);
                        }
                        catch (Exception e)
                        {
                            throw new FormatException("\"" + vReq.Name + "\": field " + f.ToString(Formatting.None) + ": " + e.Message);
                        }
                    }
                    vList.Add(new Reply { MainNo = (byte)vMsg["main"], SubNo = (byte)vMsg["sub"], Note = (string)vMsg["note"], Body = vBody.CopyBuff(), Delay = (double?)vMsg["delay"] ?? 0 });
                }
                vMap[vKey] = vList;
            }
            return vMap;
        }

        static void WriteField(ByteArrayBuffer b, string vKind, JToken v)
        {
            byte[] n;
            switch (vKind)
            {
                case "byte": b.WriteByte((byte)v); return;
                case "bool": b.WriteByte((bool)v ? (byte)1 : (byte)0); return;
                case "short": b.WriteShort((short)v); return;
                case "ushort": b.WriteUShort((ushort)v); return;
                case "int": b.WriteInt((int)v); return;
                case "uint": n = new byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(n, (uint)v); break;
                case "long": n = new byte[8]; BinaryPrimitives.WriteInt64LittleEndian(n, (long)v); break;
                case "ulong": n = new byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(n, (ulong)v); break;
                case "float": n = new byte[4]; BinaryPrimitives.WriteSingleLittleEndian(n, (float)v); break;
                case "double": n = new byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(n, (double)v); break;
                case "date": n = new byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(n, ((DateTime)v).ToOADate()); break;
                case "bstring": b.WriteStringByByte((string)v); return;
                case "ustring": b.WriteStringByUShort((string)v); return;
                case "json": n = Encoding.Unicode.GetBytes(v.ToString(Formatting.None)); break;
                case "hex": n = Convert.FromHexString((string)v); break;
                default:
                    int vCount;
                    if (vKind == null || !vKind.StartsWith("wchar") || !int.TryParse(vKind.Substring(5), out vCount))
                    {
                        throw new FormatException("unknown kind \"" + vKind + "\"");
                    }
                    string s = (string)v ?? string.Empty;
                    n = Encoding.Unicode.GetBytes((s.Length > vCount ? s.Substring(0, vCount) : s).PadRight(vCount, '\0'));
                    break;
            }
            b.Write(n);
        }

        static void Serve(TcpClient vClient, int vId)
        {
            PacketFrame vFrame = new PacketFrame(sHeadCode, sCompressSize);
            Log("#" + vId + " connected");
            try
            {
                using (vClient)
                using (NetworkStream s = vClient.GetStream())
                {
                    byte[] vBuf = new byte[4096];
                    int vRead;
                    while ((vRead = s.Read(vBuf, 0, vBuf.Length)) > 0)
                    {
                        vFrame.Append(vBuf, 0, vRead);
                        PACKAGEHEAD vHead;
                        ByteArrayBuffer vBody;
                        while (vFrame.TryUnpack(out vHead, out vBody))
                        {
                            byte[] vData = vBody.CopyBuff();
                            Log("#" + vId + " <- (" + vHead.MainNo + "," + vHead.SubNo + ") serial " + vHead.SerialID + " session " + vHead.SectionID + ", " + vData.Length + " bytes: " + Convert.ToHexString(vData));
                            List<Reply> vList;
                            string vKey = vHead.MainNo + "," + vHead.SubNo;
                            int vTime;
                            lock (sAsked) sAsked[vKey] = vTime = sAsked.GetValueOrDefault(vKey) + 1;
                            if (!sReplies.TryGetValue(vKey + "#" + vTime, out vList) && !sReplies.TryGetValue(vKey, out vList))
                            {
                                Log("#" + vId + "    (" + vHead.MainNo + "," + vHead.SubNo + ") is not in the reply file: no answer");
                                continue;
                            }
                            int vFirstDelay = vList.FindIndex(r => r.Delay > 0);
                            Action<List<Reply>> vSend = l =>
                            {
                                foreach (Reply r in l)
                                {
                                    if (r.Delay > 0) Thread.Sleep(TimeSpan.FromSeconds(r.Delay));
                                    lock (vFrame)
                                    {
                                        byte[] vPacket = vFrame.Pack(r.MainNo, r.SubNo, 0, 0, r.Body);
                                        s.Write(vPacket, 0, vPacket.Length);
                                    }
                                    Log("#" + vId + " -> (" + r.MainNo + "," + r.SubNo + ")" + (r.Note != null ? " [" + r.Note + "]" : "") + ", " + r.Body.Length + " bytes: " + Convert.ToHexString(r.Body));
                                }
                            };
                            if (vFirstDelay < 0) { vSend(vList); continue; }
                            vSend(vList.GetRange(0, vFirstDelay));
                            List<Reply> vLater = vList.GetRange(vFirstDelay, vList.Count - vFirstDelay);
                            System.Threading.Tasks.Task.Run(() => { try { vSend(vLater); } catch (Exception e) when (e is IOException || e is ObjectDisposedException) { } });
                        }
                    }
                }
                Log("#" + vId + " closed by the client");
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is InvalidDataException || e is ObjectDisposedException)
            {
                Log("#" + vId + " dropped: " + e.Message);
            }
        }

        static void Log(string vText)
        {
            lock (LogLock) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + vText);
        }
    }
}
