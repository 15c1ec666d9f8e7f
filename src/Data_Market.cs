/*
 * Defines an on/off enum and looks up marketing records. GetDataByData returns the first record in
 * index order matching both object ID and ObjNum, or a new record. ChcekMarketOnOff decides
 * whether a record is active from its StatusKind and, for timed records, from the server clock.
 */
using System;

/// <summary>
/// 开关
/// </summary>
public enum eSwitchKind
{
    OFF = 0,
    ON
}

/// <summary>
/// 【API前置規劃】
/// 行銷系統
/// </summary>
public class Data_Market : TLoader<rMarket>
{
    #region ●初始相關
    public Data_Market() { }
    #endregion

    #region ●取得物件資料
    public rMarket GetDataByData(UInt16 vObjID, byte vTime)
    {
        for (int i = 0; i < GetCount(); i++)
        {
            rMarket tMarket = GetDataByIndex(i);

            //相同物件ID和次數
            if (vObjID == tMarket.ObjID && vTime == tMarket.ObjNum)
            {
                return tMarket;
            }
        }

        return new rMarket();
    }

    /// <summary>
    /// 依現在時間取得行銷資料開關
    /// </summary>
    /// <returns>true開啟, false關閉</returns>
    public bool ChcekMarketOnOff(rMarket vData)
    {
        // StatusKind 0 is off and 1 is on. Kind 2 is on only while server time lies within
        // OpenTime to CloseTime inclusive, and is off when server time is 0 or less. Any other
        // value is off.
        switch (vData.StatusKind)
        {
            case 0:
                return false;

            case 1:
                return true;

            case 2:
                double tSerTime = GameInfo.GameMgr.ServerTime.ToOADate();

                //沒資料回傳 False
                if(tSerTime <= 0)
                {
                    return false;
                }

                if (vData.OpenTime <= tSerTime && vData.CloseTime >= tSerTime)
                {
                    return true;
                }
                break;
        }

        return false;
    }
    #endregion
}
