/// <summary>
/// Returns the first rActivity, in index order, whose ActNum matches, or a newly constructed
/// rActivity when none does.
/// </summary>
public class Data_Activity : TLoader<rActivity>
{
    private rActivity vData;

    #region ●初始相關
    public Data_Activity() { }
    #endregion

    #region ●利用活動ID取得資料
    public rActivity GetDataByActNum(int vActNum)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            
            if (vData.ActNum == vActNum)
            {
                return vData;
            }
        }

        return new rActivity();
    }
    #endregion
}
