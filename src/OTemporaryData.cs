/*
 * Holds six exchange-rate slots, allocated on construction; Free drops the array.
 */
using UnityEngine;

using Newtonsoft.Json;
using LanmeLor.Memory;
public class OTemporaryData
{
    // 交易所 匯率
    public rExchengRateData[] mSlotExRate = null;

    //==================================================
    public OTemporaryData()
    {
        mSlotExRate = new rExchengRateData[6];
    }

    public void Free()
    {
        mSlotExRate = null;
    }
}
