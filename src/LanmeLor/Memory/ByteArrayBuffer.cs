using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace LanmeLor.Memory
{
    /// <summary>
    /// A message body. Values are added at the end and read from the read position, in one form
    /// for writer and reader alike: numbers little-endian, bool one byte, float/double IEEE,
    /// DateTime an OLE date (double), text UTF-16LE with lengths counted in characters.
    /// </summary>
    public class ByteArrayBuffer
    {
        private static readonly Encoding TEXT = Encoding.Unicode;

        private byte[] mBuf = new byte[64];
        /// <summary>寫入的長度</summary>
        private int mLen;
        /// <summary>讀取的位置</summary>
        private int mPos;
        /// <summary>內容仍是壓縮的(Decompress 才解開)</summary>
        private bool mCompressed;

        public ByteArrayBuffer()
        {
        }

        /// <summary>
        /// A received body; compressed tells that it is still deflated and waits for Decompress.
        /// </summary>
        public ByteArrayBuffer(byte[] data, bool compressed)
        {
            Write(data);
            mCompressed = compressed;
        }

        /// <summary>Bytes left to read.</summary>
        public int Available { get { return mLen - mPos; } }

        public void Clear()
        {
            mLen = 0;
            mPos = 0;
            mCompressed = false;
        }

        /// <summary>A copy of everything written.</summary>
        public byte[] CopyBuff()
        {
            byte[] vData = new byte[mLen];
            Buffer.BlockCopy(mBuf, 0, vData, 0, mLen);
            return vData;
        }

        /// <summary>
        /// Inflates the unread rest of a compressed body (deflate, as PacketFrame packs it) and reads
        /// on from its start; a body that is not compressed (or already inflated) stays as it is.
        /// </summary>
        public void Decompress()
        {
            if (!mCompressed) return;
            using (MemoryStream vSrc = new MemoryStream(mBuf, mPos, mLen - mPos))
            using (DeflateStream vZip = new DeflateStream(vSrc, CompressionMode.Decompress))
            using (MemoryStream vDst = new MemoryStream())
            {
                vZip.CopyTo(vDst);
                mBuf = vDst.ToArray();
            }
            mLen = mBuf.Length;
            mPos = 0;
            mCompressed = false;
        }

        #region Write

        public void Write(byte[] vData)
        {
            Reserve(vData.Length);
            Buffer.BlockCopy(vData, 0, mBuf, mLen, vData.Length);
            mLen += vData.Length;
        }

        public void WriteByte(byte v) { Put(v, 1); }

        public void WriteShort(short v) { Put((ulong)v, 2); }

        public void WriteUShort(ushort v) { Put(v, 2); }

        public void WriteInt(int v) { Put((ulong)v, 4); }

        /// <summary>A byte holding the character count (at most 255), then the characters.</summary>
        public void WriteStringByByte(string v)
        {
            v = Cut(v, byte.MaxValue);
            WriteByte((byte)v.Length);
            Write(TEXT.GetBytes(v));
        }

        /// <summary>A ushort holding the character count (at most 65535), then the characters.</summary>
        public void WriteStringByUShort(string v)
        {
            v = Cut(v, ushort.MaxValue);
            WriteUShort((ushort)v.Length);
            Write(TEXT.GetBytes(v));
        }

        /// <summary>The object as JSON text, filling the rest of the body (ReadBufToJSON reads it).</summary>
        public void WriteJson(object v)
        {
            Write(TEXT.GetBytes(JsonConvert.SerializeObject(v)));
        }

        private static string Cut(string v, int max)
        {
            if (v == null) return string.Empty;
            return v.Length > max ? v.Substring(0, max) : v;
        }

        private void Reserve(int n)
        {
            if (mLen + n <= mBuf.Length) return;
            Array.Resize(ref mBuf, Math.Max(mBuf.Length * 2, mLen + n));
        }

        private void Put(ulong v, int n)
        {
            Reserve(n);
            for (int i = 0; i < n; i++) mBuf[mLen++] = (byte)(v >> (8 * i));
        }

        #endregion

        #region Read

        private ulong Take(int n)
        {
            if (n > Available) throw new EndOfStreamException("ByteArrayBuffer: " + n + " bytes wanted, " + Available + " left");
            ulong v = 0;
            for (int i = 0; i < n; i++) v |= (ulong)mBuf[mPos++] << (8 * i);
            return v;
        }

        public byte ReadByte() { return (byte)Take(1); }

        public bool ReadBool() { return Take(1) != 0; }

        public short ReadShort() { return (short)Take(2); }

        public ushort ReadUShort() { return (ushort)Take(2); }

        public int ReadInt() { return (int)Take(4); }

        public uint ReadUInt() { return (uint)Take(4); }

        public long ReadLong() { return (long)Take(8); }

        public ulong ReadULong() { return Take(8); }

        public double ReadDouble() { return BitConverter.Int64BitsToDouble((long)Take(8)); }

        public DateTime ReadDateTime() { return DateTime.FromOADate(ReadDouble()); }

        /// <summary>Reads vCount characters; the NUL padding of a fixed-width field is dropped.</summary>
        public string ReadString(int vCount)
        {
            int n = vCount * 2;
            if (n > Available) throw new EndOfStreamException("ByteArrayBuffer: " + n + " bytes wanted, " + Available + " left");
            string v = TEXT.GetString(mBuf, mPos, n);
            mPos += n;
            return v.TrimEnd('\0');
        }

        public string ReadStringByByte() { return ReadString(ReadByte()); }

        public string ReadStringByUShort() { return ReadString(ReadUShort()); }

        /// <summary>
        /// Reads the rest of the body as JSON (as WriteJson wrote it) into vData; false, with vData
        /// untouched, when it does not parse.
        /// </summary>
        public bool ReadBufToJSON<T>(ref T vData)
        {
            string vJson = ReadString(Available / 2);
            try
            {
                vData = JsonConvert.DeserializeObject<T>(vJson);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        public T ReadObject<T>()
        {
            return ReadObject<T>(default(T));
        }

        /// <summary>
        /// Fills vData and returns it (a struct comes back as a filled copy). An IByteArraySerialize
        /// reads itself; any other record is read field by field, base class first, in declaration
        /// order: numbers, bool, char, enums and DateTime as above, nested records in turn, arrays
        /// element by element at the length they already have. A null array takes the count that ends
        /// its record's name (WideChar32.Text: 32 characters), else stays null.
        /// </summary>
        public T ReadObject<T>(T vData)
        {
            object vObj = vData;
            return (T)ReadRecord(vObj ?? Activator.CreateInstance(typeof(T)));
        }

        private object ReadRecord(object vObj)
        {
            IByteArraySerialize vSelf = vObj as IByteArraySerialize;
            if (vSelf != null)
            {
                vSelf.Deserialize(this);
                return vSelf;
            }
            foreach (FieldInfo f in Fields(vObj.GetType()))
            {
                f.SetValue(vObj, ReadValue(f.FieldType, f.GetValue(vObj), f.DeclaringType));
            }
            return vObj;
        }

        private static List<FieldInfo> Fields(Type t)
        {
            List<FieldInfo> vList = (t.BaseType == null || t.BaseType == typeof(object) || t.BaseType == typeof(ValueType))
                ? new List<FieldInfo>() : Fields(t.BaseType);
            vList.AddRange(t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).OrderBy(f => f.MetadataToken));
            return vList;
        }

        private object ReadValue(Type t, object vCur, Type vOwner)
        {
            if (t.IsEnum) return Enum.ToObject(t, ReadValue(Enum.GetUnderlyingType(t), null, vOwner));
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: return ReadBool();
                case TypeCode.Byte: return ReadByte();
                case TypeCode.SByte: return (sbyte)ReadByte();
                case TypeCode.Char: return (char)ReadUShort();
                case TypeCode.Int16: return ReadShort();
                case TypeCode.UInt16: return ReadUShort();
                case TypeCode.Int32: return ReadInt();
                case TypeCode.UInt32: return ReadUInt();
                case TypeCode.Int64: return ReadLong();
                case TypeCode.UInt64: return ReadULong();
                case TypeCode.Single: return BitConverter.Int32BitsToSingle(ReadInt());
                case TypeCode.Double: return ReadDouble();
                case TypeCode.DateTime: return ReadDateTime();
            }
            if (t.IsArray)
            {
                Array vArray = vCur as Array;
                if (vArray == null)
                {
                    string vDigits = new string(vOwner.Name.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
                    if (vDigits.Length == 0) return null;
                    vArray = Array.CreateInstance(t.GetElementType(), int.Parse(vDigits));
                }
                for (int i = 0; i < vArray.Length; i++)
                {
                    vArray.SetValue(ReadValue(t.GetElementType(), vArray.GetValue(i), vOwner), i);
                }
                return vArray;
            }
            return ReadRecord(vCur ?? Activator.CreateInstance(t));
        }

        #endregion
    }
}
