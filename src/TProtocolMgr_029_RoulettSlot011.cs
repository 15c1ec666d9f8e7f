/*
 * Logs each ushort ID in the reply until the buffer has no bytes left.
 */
using UnityEngine;
using LanmeLor.Memory;

public partial class TProtocolMgr
{
    //历届传说

    public void Rcv_029_001(ByteArrayBuffer vMsg)
    {
        while (vMsg.Available > 0)
        {
            ushort id = vMsg.ReadUShort();

            Debug.Log("ActNo:" + id);
        }
    }
    
}
