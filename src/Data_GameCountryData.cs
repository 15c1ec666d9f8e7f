/*
 * Looks up per-game country records. It either fetches by key through GetDataByKey or scans in
 * index order for the first record whose GameKind matches. The scanning lookups each return a
 * fallback on a miss: 0 for the level, a newly constructed record, or the NEW icon kind.
 */
using System;

public class Data_GameCountryData : TLoader<rGameCountryData>
{
    #region ●初始相關
    public Data_GameCountryData() { }
    #endregion

    #region ●
    
    /// <summary>
    /// 依ID取得解鎖等級
    /// </summary>
    /// <param name="iID"></param>
    /// <returns></returns>
    public byte GetLevelLimiteByID(UInt16 iID)
    {
        // DownLoad is the field both level lookups return as the unlock level.
        return GetDataByKey(iID).DownLoad;
    }

    /// <summary>
    /// 依GameKind取得解鎖等級
    /// </summary>
    /// <param name="vGameID"></param>
    /// <returns></returns>
    public byte GetLevelLimiteByGameKind(byte vGameID)
    {
        rGameCountryData eldaRaCountryData;

        for (int i = 0; i < Count; i++)
        {
            eldaRaCountryData = GetDataByIndex(i);
            if (eldaRaCountryData.GameKind == vGameID)
            {
                return eldaRaCountryData.DownLoad;
            }
        }

        // No record with this GameKind yields level 0.
        return 0;
    }

    /// <summary>
    /// 依GameKind取得GameCountryData
    /// </summary>
    /// <param name="vGameID"></param>
    /// <returns></returns>
    public rGameCountryData GetDataByGameKind(byte vGameID)
    {
        rGameCountryData eldaRaCountryData;

        for (int i = 0; i < Count; i++)
        {
            eldaRaCountryData = GetDataByIndex(i);
            if (eldaRaCountryData.GameKind == vGameID)
            {
                return eldaRaCountryData;
            }
        }

        return new rGameCountryData();
    }

    /// <summary>
    ///  依GameKind取得遊戲圖示種類(IconKind)
    /// </summary>
    /// <param name="vGameID"></param>
    /// <returns></returns>
    public byte GetIconKindByGameKind(int vGameID)
    {
        rGameCountryData eldaRaCountryData;

        for (int i = 0; i < Count; i++)
        {
            eldaRaCountryData = GetDataByIndex(i);
            // vGameID is an int here, so a value above 255 never equals a byte GameKind and falls
            // through to the NEW default.
            if (eldaRaCountryData.GameKind == vGameID)
            {
                return eldaRaCountryData.IconKind;
            }
        }

        // 預設情況
        return (byte)eIconKind.NEW;
    }
    #endregion
}
