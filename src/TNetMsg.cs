/*
 * Reusable message slot holding header bytes, an IsUsed flag and a payload buffer. Clear resets it
 * for reuse and keeps the buffer. Dispose empties the buffer and sets Msg to null, so Clear must
 * not follow Dispose.
 */
using System;
using LanmeLor.Memory;


public class TNetMsg : IDisposable
{
    public bool IsUsed;
    public byte MainNo;
    public byte SubNo;
    public byte SerialNo;
    public ByteArrayBuffer Msg;

    public TNetMsg()
    {
        IsUsed = false;
        MainNo = 0;
        SubNo = 0;
        SerialNo = 0;
        Msg = new ByteArrayBuffer();
    }

    public void Dispose()
    {
        if (Msg != null)
        {
            Msg.Clear();
            Msg = null;
        }
    }

    public void Clear()
    {
        this.IsUsed = false;
        this.MainNo = 0;
        this.SubNo = 0;
        this.SerialNo = 0;
        this.Msg.Clear();
    }

}
