/*
 * Makes each new instance the global GameInfo.ProtocolMgr, keeps the given MonoBehaviour and runs
 * Init; Free clears both references again.
 */
using System.Net.Sockets;

using UnityEngine;


public partial class TProtocolMgr
{
    //******************OnUIClickEvent****************************
    private static OnUIClickEvent clickEvent1;
    private static OnUIClickEvent clickEvent2;
    private static OnUIClickEvent clickEvent3;
    private static OnUIClickEvent clickEvent4;
    private static OnUIClickEvent clickEvent5;
    private static OnUIClickEvent clickEvent6;
    private static OnUIClickEvent clickEvent7;
    private static OnUIClickEvent clickEvent8;



    public TProtocolMgr(MonoBehaviour vMono) 
    {
        GameInfo.ProtocolMgr = this;
        mMono = vMono;
        Init();
    }

    /// <summary>
    /// The static click-event fields are left as they are, since they belong to the class rather
    /// than to this instance.
    /// </summary>
    public void Free()
    {
        GameInfo.ProtocolMgr = null;
        mMono = null;
    }
}
