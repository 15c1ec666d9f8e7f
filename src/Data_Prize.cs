/*
 * Looks up prize rows by CachaponID in two passes, first counting the matches and then copying
 * them in table order into an array of exactly that size.
 */
using UnityEngine;

public class Data_Prize : TLoader<rPrize>
{
    public Data_Prize()
    { }

    /* 查詢幸運轉輪獎項 */
    public rPrize[] GetDataByCachaponID(ushort vCachaponID)
    {
        ushort vCount = 0;
        for (int i = 0; i < GetCount(); i++)
        {
            rPrize vData = GetDataByIndex(i);        
            if (vCachaponID == vData.CachaponID)
            {
                vCount++;               
            }
        }

        // No matching row gives null rather than an empty array, so callers must check for null.
        if (vCount <= 0)
        {
            return null;
        }

        // For example, 3 matches among 10 rows give a 3-element array whose order follows the row
        // indexes.
        rPrize[] rData = new rPrize[vCount];
        int k = 0,j = 0;
        for (; k < GetCount(); k++)
        {
            rPrize vData = GetDataByIndex(k);            
            if (vCachaponID == vData.CachaponID)
            {
                rData[j] = vData;           
                j++;
            }
        }
        return rData;
    }
}
