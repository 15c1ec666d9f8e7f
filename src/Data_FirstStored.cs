/*
 * Picks a record for a pay kind and point amount. GetData scans in index order for the first
 * record with the requested PayKind and Points whose time window contains the server time and for
 * which Tools.Get_ArrayMark over the role's FirstStoredMark returns 0, or whose MarkID is -1. When
 * nothing qualifies it returns a zeroed record with MarkID -1. GetNewBieMarkID returns the MarkID
 * of the first record with Points 30 and PayKind 2.
 */
using System;

public struct rFirstStored
{
    public UInt16 ID;
    public byte PayKind;
    public UInt16 Points;
    public double StartTime;
    public double EndTime;
    public Int32 MarkID;
    public Int32 GiftID;
    public string Detail;
    public byte Rate;

    public rFirstStored(bool bSet)
    {
        ID = 0;
        PayKind = 0;
        Points = 0;
        StartTime = 0;
        EndTime = 0;
        // A MarkID of -1 lets GetData accept the record whatever Get_ArrayMark returns.
        MarkID = -1;
        GiftID = 0;
        Detail = string.Empty;
        Rate = 0;
    }
}

public class Data_FirstStored : TLoader<rFirstStored>
{
    #region ●初始相關
    public Data_FirstStored() { }
    #endregion

    #region ●取得資料
    public rFirstStored GetData(int iKind, int iNum)
    {
        rFirstStored tData = new rFirstStored(true);

        int tConut = GetCount();

        for (int i = 0; i < tConut; i++)
        {
            rFirstStored tInfo = GetDataByIndex(i);

            if (tInfo.PayKind == iKind && tInfo.Points == iNum)
            {
                // ToOADate expresses server time as days in a double, the scale StartTime and
                // EndTime are compared on. Both bounds are inclusive.
                if (GameInfo.GameMgr.ServerTime.ToOADate() >= tInfo.StartTime)
                {
                    if (GameInfo.GameMgr.ServerTime.ToOADate() <= tInfo.EndTime)
                    {
                        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, tInfo.MarkID) == 0 || tInfo.MarkID == -1)
                        { 
                            // 尚無達成此Mark
                            tData = tInfo;
                            // Stops at the first qualifying record by index.
                            break;
                        }
                    }
                }
            }
        }

        return tData;
    }

    /// <summary>
    /// 取得新手獎勵ID
    /// </summary>
    /// <returns></returns>
    public int GetNewBieMarkID()
    {
        int tConut = GetCount();

        int tMarkID = 0;
        for (int i = 0; i < tConut; i++)
        {
            rFirstStored tInfo = GetDataByIndex(i);

            if (tInfo.Points == 30 && tInfo.PayKind == 2)
            {
                tMarkID = tInfo.MarkID;
                break;
            }
        }
        // Returns 0 when no record has Points 30 and PayKind 2, not the -1 that GetData's empty
        // record carries.
        return tMarkID;
    }
    #endregion
}
