/*
 * Returns the Message text of the record stored under a given key.
 */
using System;

public class Data_Message : TLoader<rMessage>
{
    #region ●初始相關
    public Data_Message() { }
    #endregion

    #region ●取得訊息
    public string GetMessage(Int32 vID)
    {
        return GetDataByKey(vID).Message;
    }
    #endregion
}
