/// <summary>
/// Looks up exchange records by scanning in index order, either by Serial or by ItemID, and returns
/// the first match or default(rExchange).
/// </summary>
public class Data_Exchange : TLoader<rExchange>
{
    private rExchange vData;

    #region ●初始相關
    public Data_Exchange() { }
    #endregion

    #region ●利用流水號取得物品資料
    /// <summary>
    /// 利用流水號取得物品資料
    /// </summary>
    public rExchange GetDataBySerialID(int vSerialID)
    {
        // On a miss this returns an empty record.
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);

            if (vData.Serial == vSerialID)
            {
                return vData;
            }
        }

        return default(rExchange);
    }

    /// <summary>
    /// 利用道具ID取得物品資料
    /// </summary>
    public rExchange GetDataByItemID(int vItemID)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);

            // If several records share an ItemID, only the first by index is returned.
            if (vData.ItemID == vItemID)
            {
                return vData;
            }
        }

        return default(rExchange);
    }
    #endregion
}
