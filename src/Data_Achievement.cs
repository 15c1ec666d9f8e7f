/*
 * Looks up achievement records from the TLoader base. One method scans every record of a main kind
 * for the largest SubKind, and the other returns the first record whose Effort_Mark matches. Both
 * walk indices 0 to Count-1 through GetDataByIndex and reuse the vData field as scratch, so that
 * field holds only the last record read.
 */
using System;

/// <summary>
/// 【API前置規劃：成就資料】
/// </summary>
public class Data_Achievement : TLoader<rAchievementData_Load>
{
    private rAchievementData_Load vData;

    #region ●初始相關
    public Data_Achievement() { }
    #endregion

    #region ●取得子類別
    /// <summary>
    /// 取得子類別
    /// </summary>
    public UInt16 GetSubMaxKindByMainKind(byte vMainKind)
    {
        UInt16 tMaxSubKind = 0;

        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);

            //判斷類別
            if (vData.MainKind != vMainKind)
            {
                continue;
            }

            // Keeps the largest SubKind among records of the requested main kind. For example,
            // SubKinds 2, 5 and 3 under kind 1 give 5, and a kind with no records gives 0.
            if (vData.SubKind > tMaxSubKind)
            {
                tMaxSubKind = vData.SubKind;
            }
        }

        return tMaxSubKind;
    }
    #endregion

    #region ●利用成就標記來取得資料
    /// <summary>
    /// 利用成就標記來取得資料
    /// </summary>
    public rAchievementData_Load GetDatabyMark(UInt16 vMark)
    {
        // On a miss this returns an empty record, as GetDataByKey does.
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);

            if (vData.Effort_Mark == vMark)
            {
                return vData;
            }
        }

        return default(rAchievementData_Load);
    }
    #endregion
}
